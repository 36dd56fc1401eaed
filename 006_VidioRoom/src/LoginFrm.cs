/*
 * Logs a manager into the application through the ShareService and SysManagerService web services.
 * On load it fetches the sub-purviews of PurviewId as rooms. Picking a room fetches that room's
 * managers. Each combo box keeps its ids in its Tag as a string of ids each followed by '*', in
 * the same order as its items. The ids are recovered later by matching the selected index.
 * FinishLogin resolves the selected room and manager, checks the password with the service and
 * closes the form on success. The public fields then hold the chosen room, manager and entered
 * key, while Cancel ends the thread's message loop instead.
 */
using System.ComponentModel;
using System.Resources;
using System;
using System.Windows.Forms;
using System.Data;


namespace VidioRoom {
    /// <summary>
    /// Summary description for LoginFrm.
    /// </summary>
    public partial class LoginFrm : System.Windows.Forms.Form {
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button SureBtn;
        private System.Windows.Forms.Button CloseBtn;
        private System.Windows.Forms.ComboBox ManagerList;
        private System.Windows.Forms.TextBox Keytxt;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox RoomList;
        /// <summary>
        /// Passed unchanged as the last argument of every service call.
        /// </summary>
        private byte[] PWD;
        private string WebServiceUrl;
        public string CurManagerName;
        public string CurRoomName;
        public string CurManagerKey;
        /// <summary>
        /// Parent purview used by CreateRoomList at load. FinishLogin overwrites it with the
        /// selected room id.
        /// </summary>
        public int PurviewId = 4;
        /// <summary>
        /// Set to 0 on load and written by FinishLogin; stays 0 until the chosen manager name
        /// matches an id in the tag.
        /// </summary>
        public int CurManagerId = 0;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        public LoginFrm(string ServiceUrl, byte[] pwd) {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            this.WebServiceUrl = ServiceUrl;
            this.PWD = pwd;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing) {
                if (components != null) {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The room id is sent as the purview id argument, so the list shows managers of that room.
        /// </summary>
        private void GetManager(int RoomId) {
            this.ManagerList.Items.Clear();
            string tagstr = "";
            VidioRoom.ShareService.ShareService objWebService = new VidioRoom.ShareService.ShareService();
            objWebService.Url = WebServiceUrl + "/ShareService.asmx";
            DataSet MyDataSet = objWebService.GetManagersByPurviewId(RoomId, this.PWD);
            foreach (DataRow MyDataRow in MyDataSet.Tables["sp_select_ManagerByPurviewId"].Rows) {
                if (!(MyDataRow.IsNull(0))) {
                    // The ids are collected in the same order as the names, so item index n
                    // matches the nth non-empty tag entry.
                    tagstr = tagstr + MyDataRow["UserId"].ToString().Trim() + "*";
                    this.ManagerList.Items.Add(MyDataRow["LoginName"].ToString().Trim());
                }
            }
            this.ManagerList.Tag = tagstr;
            if (ManagerList.Items.Count > 0) {
                // Selecting the first manager lets FinishLogin proceed without a manual choice.
                this.ManagerList.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Splitting "12*7*" gives "12", "7" and an empty entry. Empty entries are skipped, so with
        /// SelectedIndex 1 the counter reaches 1 at "7" and the method returns 7. It returns 0 when
        /// nothing is selected (-1) or the index is past the ids.
        /// </summary>
        private int GetManagerIdFromTag() {
            int tempid = 0;
            string[] TempArr = this.ManagerList.Tag.ToString().Split('*');
            int len = -1;
            foreach (string TempStr in TempArr) {
                if (TempStr.Length > 0) {
                    len++;
                    if (len == this.ManagerList.SelectedIndex) {
                        tempid = int.Parse(TempStr.Trim());
                        break;
                    }
                }
            }
            return tempid;
        }

        private void CloseBtn_Click(object sender, System.EventArgs e) {
            // Ends the message loop of the current thread, not just this form.
            Application.ExitThread();
        }

        private void FinishLogin() {
            if (this.ManagerList.Text.Trim().Length == 0) {
                MessageBox.Show("请选择管理员,再登录系统.", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // Read before the manager check, so PurviewId changes even when the login is then
            // refused.
            this.PurviewId = this.GetRoomIdFromTag();
            this.CurManagerName = this.ManagerList.Text.Trim();
            this.CurManagerKey = this.Keytxt.Text.Trim();
            this.CurRoomName = this.RoomList.Text.Trim();
            this.CurManagerId = this.GetManagerIdFromTag();
            // Zero is the not-found result of GetManagerIdFromTag, so a real UserId of 0 would
            // also be refused here.
            if (this.CurManagerId == 0) {
                MessageBox.Show("此管理员不存在,不能登录系统.", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            else {
                // The form is hidden during the service call. It is shown again on a wrong
                // password or a failed call and closed on success.
                this.Hide();
                VidioRoom.ShareService.ShareService objWebService = new VidioRoom.ShareService.ShareService();
                objWebService.Url = WebServiceUrl + "/ShareService.asmx";
                // The key is sent as bytes in the system's default ANSI code page, so non-ASCII
                // keys depend on the machine's locale.
                byte[] mypwd = System.Text.Encoding.Default.GetBytes(this.Keytxt.Text.Trim());
                DataSet MyDataSet;
                try {
                    MyDataSet = objWebService.CheckPwd(this.CurManagerId, mypwd, this.PWD);
                }
                catch {
                    this.Show();
                    throw;
                }
                // An empty result table means the id and key did not match.
                if (MyDataSet.Tables["sp_select_CheckValidate"].Rows.Count == 0) {
                    MessageBox.Show("密码错误,不能登录系统.", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    this.Show();
                    return;
                }
                // Closing with the public fields filled is the success signal to whatever showed
                // the form.
                this.Close();
            }
        }

        private void SureBtn_Click(object sender, System.EventArgs e) {
            this.FinishLogin();
        }

        /// <summary>
        /// Fills RoomList and its Tag in the same way GetManager fills ManagerList, with the
        /// purview ids in item order.
        /// </summary>
        private void CreateRoomList() {
            string tagstr = "";
            VidioRoom.SysManagerService.SysManagerService objWebService = new VidioRoom.SysManagerService.SysManagerService();
            objWebService.Url = WebServiceUrl + "/SysManagerService.asmx";
            DataSet MyDataSet = objWebService.SelectSubPurview(this.PurviewId, this.PWD);
            foreach (DataRow MyDataRow in MyDataSet.Tables["sp_select_SubPurview"].Rows) {
                if (!(MyDataRow.IsNull(0))) {
                    tagstr = tagstr + MyDataRow["PurviewId"].ToString().Trim() + "*";
                    this.RoomList.Items.Add(MyDataRow["Purviewname"].ToString().Trim());
                }
            }
            this.RoomList.Tag = tagstr;
        }

        /// <summary>
        /// Uses the same index matching as GetManagerIdFromTag, on RoomList, and also returns 0
        /// when nothing is selected.
        /// </summary>
        private int GetRoomIdFromTag() {
            int tempid = 0;
            string[] TempArr = RoomList.Tag.ToString().Split('*');
            int len = -1;
            foreach (string TempStr in TempArr) {
                if (TempStr.Length > 0) {
                    len++;
                    if (len == this.RoomList.SelectedIndex) {
                        tempid = int.Parse(TempStr.Trim());
                        break;
                    }
                }
            }
            return tempid;
        }

        private void LoginFrm_Load(object sender, System.EventArgs e) {
            this.CurManagerId = 0;
            this.CreateRoomList();
            // Managers are fetched only when at least one room came back; otherwise ManagerList
            // stays empty and FinishLogin refuses the login.
            if (this.RoomList.Items.Count > 0) {
                this.RoomList.SelectedIndex = 0;
                int tempid = this.GetRoomIdFromTag();
                this.GetManager(tempid);
            }
            this.Keytxt.Focus();
        }

        private void RoomList_SelectedIndexChanged(object sender, System.EventArgs e) {
            int tempid = this.GetRoomIdFromTag();
            this.GetManager(tempid);
        }

        /// <summary>
        /// Enter in the key box submits the same way as the confirm button.
        /// </summary>
        private void Keytxt_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e) {
            if (e.KeyValue == 13)// 13 Enter
            {
                this.FinishLogin();
            }
        }
    }
}

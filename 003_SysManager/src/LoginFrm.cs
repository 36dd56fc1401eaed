/*
 * Lets a manager sign in to one of the rooms under a starting purview. On Load, CreateRoomList
 * fills RoomList from SelectSubPurview and selects the first room, and GetManager then fills
 * ManagerList with that room's managers; choosing another room refills it. Each list keeps the
 * matching numeric ids in its Tag as one '*'-joined string, which is read back by position.
 * FinishLogin, reached from the OK button or from Enter in the key box, checks the typed key with
 * ShareService.CheckPwd. On success it leaves the chosen ids and names in the public fields and
 * clears IsAbort before closing.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace SysManager
{
    public partial class LoginFrm : System.Windows.Forms.Form
    {
        private string WebServiceUrl;
        /// <summary>
        /// Holds the starting purview used to list rooms until FinishLogin overwrites it with the
        /// id of the chosen room.
        /// </summary>
        public int PurviewId;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button SureBtn;
        private System.Windows.Forms.Button CloseBtn;
        private System.Windows.Forms.ComboBox ManagerList;
        public string CurManagerName;
        public string CurRoomName;
        public string CurManagerKey;
        public string ChoosePurviewName;
        private System.Windows.Forms.TextBox Keytxt;
      
        private byte []PWD;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox RoomList;
        public int CurManagerId=0;
        /// <summary>
        /// Stays true unless the password check succeeds, so a caller can tell a closed or
        /// cancelled form from a completed sign-in.
        /// </summary>
        public bool IsAbort=true;
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.Container components = null;

        public LoginFrm(string ServiceUrl,byte []pwd,int CurPurviewId)
        {
            //
            // Windows 窗体设计器支持所必需的
            //
            InitializeComponent();
            WebServiceUrl=ServiceUrl;
            PWD=pwd;
            PurviewId=CurPurviewId;
        }

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        private void GetManager(int RoomId)
        {
            // The list and its Tag are rebuilt together from the same rows, so item positions line
            // up with the ids in the Tag.
            ManagerList.Items.Clear();
            string s="";
            SysManager.ShareService.ShareService LoginService=new SysManager.ShareService.ShareService();
            LoginService.Url=this.WebServiceUrl+"/ShareService.asmx";
            System.Data.DataSet Ds=LoginService.GetManagersByPurviewId(RoomId,PWD);
            foreach(System.Data.DataRow Row1 in Ds.Tables["sp_select_ManagerByPurviewId"].Rows)
            {
                if(!Row1.IsNull(0))
                {
                    // For rows with ids 5 and 9, the Tag becomes "5*9*".
                    s=s+Row1["UserId"].ToString().Trim()+"*";
                    ManagerList.Items.Add(Row1["LoginName"].ToString().Trim());
                }
            }
            ManagerList.Tag=s;
            if(ManagerList.Items.Count>0)
                ManagerList.SelectedIndex=0;
        }

        private int GetManagerIdFromTag()
        {
            int CurManagerId=0;
            string s=ManagerList.Tag.ToString();
            string []Temp;
            char []MySeparator={'*'};
            Temp=s.Split(MySeparator);
            // Splitting "5*9*" gives "5", "9" and a trailing empty piece. Empty pieces are skipped
            // and m counts the rest, so SelectedIndex 1 yields 9. With no selection (-1) or no
            // match, the result stays 0.
            int m=-1;
            foreach(string s1 in Temp)
            {
                if(s1.Length>0)
                {
                    m=m+1;
                    if(m==ManagerList.SelectedIndex)
                    {
                        CurManagerId=int.Parse(s1.Trim());
                        break;
                    }
                }
            }
            return CurManagerId;
        }

        private void CloseBtn_Click(object sender, System.EventArgs e)
        {
            IsAbort=true;
            this.Close();
        }
        private void FinishLogin()
        {
            if(ManagerList.Text.Trim().Length==0)
            {
                MessageBox.Show("请选择管理员,再登录系统.","系统提示",MessageBoxButtons.OK,MessageBoxIcon.Error);
                return;
            }
            PurviewId=GetRoomIdFromTag();
            CurManagerName=ManagerList.Text.Trim();
            CurManagerKey=Keytxt.Text.Trim();
            CurRoomName=RoomList.Text.Trim();
            CurManagerId=GetManagerIdFromTag();
            // 0 is what GetManagerIdFromTag returns when no id matched the selected position, so
            // sign-in stops here.
            if(CurManagerId==0)
            {
                MessageBox.Show("此管理员不存在,不能登录系统.","系统提示",MessageBoxButtons.OK,MessageBoxIcon.Error);
                return;
            }
            SysManager.ShareService.ShareService LoginService=new SysManager.ShareService.ShareService();
            LoginService.Url=this.WebServiceUrl+"/ShareService.asmx";
			
            // The key is sent as bytes in the Encoding.Default code page together with the PWD
            // bytes; any row in the returned table counts as a valid password.
            byte[] CurKey=System.Text.Encoding.Default.GetBytes(Keytxt.Text.Trim());
            System.Data.DataSet Ds=LoginService.CheckPwd(CurManagerId,CurKey,this.PWD);
            if(Ds.Tables["sp_select_CheckValidate"].Rows.Count>0)
            {
                IsAbort=false;
                ChoosePurviewName=this.CurRoomName;
                this.Close();
            }
            else
            {
                MessageBox.Show("密码错误,不能登录系统.","系统提示",MessageBoxButtons.OK,MessageBoxIcon.Error);
            }
  
        }
        private void SureBtn_Click(object sender, System.EventArgs e)
        {
            FinishLogin();
        }
        private void CreateRoomList()
        {
            string s="";
            SysManager.SysManagerService.SysManagerService RoomService=new SysManager.SysManagerService.SysManagerService();
            RoomService.Url=WebServiceUrl+"/SysManagerService.asmx";
            // Uses the PurviewId passed to the constructor, since FinishLogin has not yet replaced
            // it.
            System.Data.DataSet Ds=RoomService.SelectSubPurview(this.PurviewId,this.PWD);
            foreach(System.Data.DataRow Row1 in Ds.Tables["sp_select_SubPurview"].Rows)
            {
                if(!Row1.IsNull(0))
                {
                    s=s+Row1["PurviewId"].ToString().Trim()+"*";
                    RoomList.Items.Add(Row1["Purviewname"].ToString().Trim());
                }
            }
            RoomList.Tag=s;
        }

        private int GetRoomIdFromTag()
        {
            int CurRoomId=0;
            // RoomList.Tag is set by CreateRoomList, so this must not run before it.
            string s=RoomList.Tag.ToString();
            string []Temp;
            char []MySeparator={'*'};
            Temp=s.Split(MySeparator);
            int m=-1;
            foreach(string s1 in Temp)
            {
                if(s1.Length>0)
                {
                    m=m+1;
                    if(m==RoomList.SelectedIndex)
                    {
                        CurRoomId=int.Parse(s1.Trim());
                        break;
                    }
                }
            }
            return CurRoomId;
        }

        private void LoginFrm_Load(object sender, System.EventArgs e)
        {
            CurManagerId=0;
            CreateRoomList();
            // Managers are loaded only when at least one room exists; otherwise ManagerList stays
            // empty and FinishLogin refuses to continue.
            if(RoomList.Items.Count>0)
            {
                RoomList.SelectedIndex=0;			
                int RoomId;
                RoomId=GetRoomIdFromTag();
                GetManager(RoomId);
            }
            Keytxt.Focus();
        }

        private void RoomList_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            int RoomId;
            RoomId=GetRoomIdFromTag();
            GetManager(RoomId);
        }

        private void Keytxt_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Key value 13 is Enter, which submits the same way as the OK button.
            if(e.KeyValue==13)
            {
                FinishLogin();
            }
        }
    }
}

/*
 * Signs in the single Administrator account. Load puts one fixed entry in ManagerList. OK, or
 * Enter in the key box, runs SureBtnClickNow, which sends the typed key to
 * SysManagerService.CheckAdminPwd along with the PWD bytes. On a non-zero result it clears
 * IsAbort, keeps the key bytes in AdminPwd for the caller and closes; otherwise it shows an error
 * and stays open.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace SysManager
{
    public partial class LoginIn : System.Windows.Forms.Form
    {
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox ManagerList;
        /// <summary>
        /// Stays true unless the password was accepted, including when the window is closed by the
        /// Close button.
        /// </summary>
        public bool IsAbort=true;
        private System.Windows.Forms.Button SureBtn;
        private System.Windows.Forms.Button CloseBtn;
        private System.Windows.Forms.Label label3;
        private string WebServiceUrl;
        private System.Windows.Forms.TextBox Keytxt;
        private byte[] PWD;
        /// <summary>
        /// Set only after a successful check, to the trimmed key text encoded with
        /// Encoding.Default.
        /// </summary>
        public byte[] AdminPwd;

        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.Container components = null;

        public LoginIn(string ServiceUrl,byte[] pwd)
        {
            //
            // Windows 窗体设计器支持所必需的
            //
            InitializeComponent();
            WebServiceUrl=ServiceUrl;
            PWD=pwd;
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

        private void CloseBtn_Click(object sender, System.EventArgs e)
        {
            IsAbort=true;
            this.Close();
        }
        private void SureBtnClickNow()
        {
            // Only the key is sent to the service; the selected name is merely required to be
            // non-empty.
            if(ManagerList.Text.Trim().Length==0)
            {
                MessageBox.Show("请选择管理员,再登录系统.","系统提示",MessageBoxButtons.OK,MessageBoxIcon.Error);
                return;
            }
            SysManager.SysManagerService.SysManagerService ValidateService=new SysManager.SysManagerService.SysManagerService();
            ValidateService.Url=this.WebServiceUrl+"/SysManagerService.asmx";
            byte[] CurKey=System.Text.Encoding.Default.GetBytes(Keytxt.Text.Trim());
            int Result=ValidateService.CheckAdminPwd(CurKey,this.PWD);
            // CheckAdminPwd returns 0 for a rejected key; any other value is accepted.
            if(Result!=0)
            {
                IsAbort=false;
                AdminPwd=System.Text.Encoding.Default.GetBytes(Keytxt.Text.Trim());
                this.Close();
            }
            else
            {
                MessageBox.Show("密码错误,不能登录系统.","系统提示",MessageBoxButtons.OK,MessageBoxIcon.Error);
            }
  
        }
        private void SureBtn_Click(object sender, System.EventArgs e)
        {
            SureBtnClickNow();
        }

        private void LoginIn_Load(object sender, System.EventArgs e)
        {
            ManagerList.Items.Clear();
            ManagerList.Items.Add("Administrator");
            // Always true after the Add above, so the single entry is selected.
            if(ManagerList.Items.Count>0)
                ManagerList.SelectedIndex=0;
        }

        private void Keytxt_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Key value 13 is Enter, so pressing it in the key box submits like the OK button.
            if(e.KeyValue==13)
            {
                SureBtnClickNow();
            }
        }
    }
}

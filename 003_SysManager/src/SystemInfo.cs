/*
 * Edits the base address of the web service, which is kept as a WebService element in System.xml
 * under the startup folder. On load the stored address fills the text box and OK is disabled until
 * LockPwdtxt_TextChanged turns it back on. OK rejects a blank address, asks for confirmation, then
 * rewrites the whole file with that one element. The test button calls TestLink on the typed
 * address plus "/SysManagerService.asmx", passing the byte array given to the constructor. Default
 * only fills the box; nothing is saved until OK.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Xml;
using SysManager.SysManagerService;

namespace SysManager
{
	public partial class SystemInfo : System.Windows.Forms.Form
	{
		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.Button SureBtn;
		private System.Windows.Forms.Button CloseBtn;
        private System.Windows.Forms.Button DefaultBtn;
	
		private System.Windows.Forms.TabPage tabPage2;
		private System.Windows.Forms.PictureBox pictureBox2;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.GroupBox groupBox6;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.GroupBox groupBox7;
        private System.Windows.Forms.TextBox WebServicetxt;
        private System.Windows.Forms.Button TestBtn;
        /// <summary>
        /// Kept from the constructor and sent unchanged with every TestLink call; nothing else in
        /// this form reads it.
        /// </summary>
        private byte [] PWD;
        private System.ComponentModel.Container components = null;

		public SystemInfo(byte [] pwd)
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();
            PWD = pwd;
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

        #region 读写XML文件操作
        /// <summary>
        /// 读配置信息函数
        /// </summary>
        private void ReadFormXmlFile()
        {
            string sFile;
            sFile = Application.StartupPath + "\\System.xml";
            FileStream fs;
            // If the file is missing, the text box keeps whatever it already holds.
            if (!File.Exists(sFile))
                return;
            fs = new FileStream(sFile, FileMode.Open);
            XmlTextReader reader = new XmlTextReader(fs);
            // A null resolver keeps the reader from fetching external DTDs or entities that the
            // file might reference.
            reader.XmlResolver = null;
            while (!reader.EOF)
            {
                string strValue = "";
                // MoveToContent skips whitespace and declarations. ReadElementString moves past
                // the element it reads and Read advances over any other node, so each pass makes
                // progress. When several WebService elements exist, the last one wins.
                if (reader.MoveToContent() == XmlNodeType.Element && reader.Name == "WebService")
                {
                    strValue = reader.ReadElementString().Trim();
                    //设置WEB路径
                    this.WebServicetxt.Text = strValue;
                }
                else
                    reader.Read();
            }
            reader.Close();
            fs.Close();
        }

        /// <summary>
        /// 写配置信息函数
        /// </summary>
        /// <param name="ServiceUrl"></param>
        private void WriteToXmlFile(string ServiceUrl)
        {
            string strFile = Application.StartupPath + "\\System.xml";
            //清空文件
            XmlTextWriter writer = new XmlTextWriter(strFile, null);
            writer.Formatting = Formatting.Indented;
            writer.WriteStartDocument();
            // The reader never checks the root name, so only the WebService child matters when the
            // file is read back.
            writer.WriteStartElement("NetRoom");
            writer.WriteElementString("WebService", ServiceUrl);
            writer.WriteEndElement();
            writer.WriteEndDocument();
            writer.Flush();
            writer.Close();
        }

        #endregion

        private void CloseBtn_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        private void SureBtn_Click(object sender, System.EventArgs e)
        {
            //检查输入有效性
            if (this.WebServicetxt.Text.Trim().Length == 0)
            {
                MessageBox.Show("总服务器地址不能为空.", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // Answering No returns with the form still open and nothing written.
            if (MessageBox.Show("确实要保存当前修改吗?","系统提示",MessageBoxButtons.YesNo,MessageBoxIcon.Information,MessageBoxDefaultButton.Button1) == DialogResult.No)
                return;
            //首先写入XML文件
            string strUrl = this.WebServicetxt.Text.Trim();
            WriteToXmlFile(strUrl);
            this.Close();
        }

        private void SystemInfo_Load(object sender, System.EventArgs e)
        {
            ReadFormXmlFile();
            // OK is disabled after reading, so a change event raised by loading the text cannot
            // leave it enabled.
            this.SureBtn.Enabled = false;
        }

        private void DefaultBtn_Click(object sender, System.EventArgs e)
        {
            this.WebServicetxt.Text = "http://127.0.0.1/UnionService";
        }

        private void LockPwdtxt_TextChanged(object sender, System.EventArgs e)
        {
            this.SureBtn.Enabled = true;
        }

        private void TestBtn_Click(object sender, System.EventArgs e)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;
                this.TestBtn.Enabled = false;
                string servicename = this.WebServicetxt.Text.Trim();
                SysManagerService.SysManagerService svr = new SysManagerService.SysManagerService(); 
                svr.Url = servicename + "/SysManagerService.asmx";
                // The link counts as working only when the call returns 3. Any other value, or any
                // exception such as a malformed URL, shows the failure message.
                int nFlag = svr.TestLink(1, 2, this.PWD);
                if (nFlag == 3)
                {
                    MessageBox.Show("连接成功.", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    MessageBox.Show("连接失败.", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            catch
            {
                MessageBox.Show("连接失败.", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // Restored after both the try and the catch, because every exception is caught above.
            this.TestBtn.Enabled = true;
            this.Cursor = Cursors.Default;
        }


	}
}

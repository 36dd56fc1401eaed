using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Xml;
using DataQuery.SysManagerService;

namespace DataQuery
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
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Passed unchanged to TestLink when testing the connection.
		/// </summary>
		private byte[] PWD;
		public SystemInfo(byte[] pwd)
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
				if(components != null)
				{
					components.Dispose();
				}

			}
			base.Dispose( disposing );
		}
		
		/// <summary>
		/// 读取XML文件
		/// </summary>
		private void ReadFormXmlFile()
		{   
			// With no file, the text box keeps its current value.
			string xmlfile = Application.StartupPath + "\\System.xml";
			if(!File.Exists(xmlfile))
			{
				return;
			}

			FileStream fs = new FileStream(xmlfile,FileMode.Open); 
			XmlTextReader r = new XmlTextReader(fs);
			// External entities and DTDs are not fetched while reading.
			r.XmlResolver = null;
			while(!r.EOF) 
			{
				string str = "";
				// Any element named WebService matches, whatever its parent. If there are several,
				// the last one wins.
				if(r.MoveToContent()==XmlNodeType.Element && r.Name=="WebService")
				{
					 // ReadElementString moves past the element, so no extra Read is needed on
					 // this path.
					 str = r.ReadElementString().Trim();
					
					 WebServicetxt.Text = str;
				}
				else
					r.Read(); 
			} 
			r.Close(); 
			fs.Close();
		}

		/// <summary>
		/// 写XML文件
		/// </summary>
		/// <param name="ServiceUrl"></param>
		private void WriteToXmlFile(string ServiceUrl)
		{ 
			string xmlfile = Application.StartupPath + "\\System.xml"; 
			// Replaces the whole file. A null encoding writes UTF-8.
			XmlTextWriter xmlDocument = new XmlTextWriter(xmlfile, null);
			xmlDocument.Formatting = System.Xml.Formatting.Indented;
			xmlDocument.WriteStartDocument();
			xmlDocument.WriteStartElement("NetRoom");
			// This is the element name ReadFormXmlFile looks for.
			xmlDocument.WriteElementString("WebService", ServiceUrl);
			xmlDocument.WriteEndElement();
			xmlDocument.WriteEndDocument();
			xmlDocument.Flush();
			xmlDocument.Close();
		}

		/// <summary>
		/// 窗体关闭事件
		/// </summary>
		private void CloseBtn_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// 保存设置事件
		/// </summary>
		private void SureBtn_Click(object sender, System.EventArgs e)
		{
			if(WebServicetxt.Text.Trim().Length == 0)
			{
                MessageBox.Show("总服务器地址不能为空.","系统提示",MessageBoxButtons.OK,MessageBoxIcon.Error);
				return;
			}

			// No is the default button, so pressing Enter does not save.
			if(MessageBox.Show("确实要保存当前修改吗?","系统提示",MessageBoxButtons.YesNo,MessageBoxIcon.Question,MessageBoxDefaultButton.Button2) == DialogResult.No)
			{
				return;
			}
			string ServiceUrl = WebServicetxt.Text.Trim();
			WriteToXmlFile(ServiceUrl);
			this.Close();	
		}

		/// <summary>
		/// 页面加载事件
		/// </summary>
		private void SystemInfo_Load(object sender, System.EventArgs e)
		{
			ReadFormXmlFile();
			// Disabled after the read, so Save stays off until the text changes.
			SureBtn.Enabled = false;
		}

		/// <summary>
		/// 恢复默认设置
		/// </summary>
		private void DefaultBtn_Click(object sender, System.EventArgs e)
		{
			WebServicetxt.Text = "http://127.0.0.1/UnionService";
		}

		/// <summary>
		/// 文本改变事件
		/// </summary>
		private void LockPwdtxt_TextChanged(object sender, System.EventArgs e)
		{
			SureBtn.Enabled = true;
		}

		private void TestBtn_Click(object sender, System.EventArgs e)
		{
			try
			{
			this.Cursor = Cursors.WaitCursor;
			TestBtn.Enabled = false;
			string WebService = WebServicetxt.Text.Trim();
			SysManagerService.SysManagerService syscenter = new SysManagerService.SysManagerService();
			syscenter.Url = WebService + "/SysManagerService.asmx";
			int errcode = syscenter.TestLink(1,2,PWD);
			// Only a return value of 3 counts as success.
			if(errcode == 3)
			{
				MessageBox.Show("连接成功.","系统提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
			}
			else
			{
				MessageBox.Show("连接失败.","系统提示",MessageBoxButtons.OK,MessageBoxIcon.Error);
			}
			}
			catch
			{
				MessageBox.Show("连接失败.","系统提示",MessageBoxButtons.OK,MessageBoxIcon.Error);
			}
			// Runs after both success and exception, so the button and cursor are always restored.
			TestBtn.Enabled = true;
			this.Cursor = Cursors.Default;
		}

	}
}

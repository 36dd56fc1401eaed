/*
 * Lets the user pick or type a short message and remembers new messages in HelloMsg.txt in the
 * application's startup folder. On load, the file is read into the hidden LoadList box, and each
 * trimmed line becomes an entry in MsgList. On send, text that matches no entry is appended to
 * LoadList, and the box's whole text is written back to the file. ChooseMsg then holds the sent
 * text for the caller to read after the form closes.
 */
namespace ValleZo
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.IO;
	
	/// <summary>
	/// Summary description for HelloMsgFrm.
	/// </summary>
	public class HelloMsgFrm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button SureBtn;
		private System.Windows.Forms.Button CloseBtn;
		private System.Windows.Forms.RichTextBox LoadList;
		private System.Windows.Forms.ComboBox MsgList;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Reset to empty on load, so it stays empty when the form is closed with CloseBtn or
		/// Escape instead of sent.
		/// </summary>
		public string ChooseMsg;

		public HelloMsgFrm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing ) {
				if(components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(HelloMsgFrm));
			this.MsgList = new System.Windows.Forms.ComboBox();
			this.SureBtn = new System.Windows.Forms.Button();
			this.CloseBtn = new System.Windows.Forms.Button();
			this.LoadList = new System.Windows.Forms.RichTextBox();
			this.SuspendLayout();
			// 
			// MsgList
			// 
			this.MsgList.DropDownWidth = 384;
			this.MsgList.Font = new System.Drawing.Font("SimSun", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(134)));
			this.MsgList.Location = new System.Drawing.Point(32, 20);
			this.MsgList.Name = "MsgList";
			this.MsgList.Size = new System.Drawing.Size(384, 21);
			this.MsgList.TabIndex = 5;
			// 
			// SureBtn
			// 
			this.SureBtn.Location = new System.Drawing.Point(137, 53);
			this.SureBtn.Name = "SureBtn";
			this.SureBtn.TabIndex = 2;
			this.SureBtn.Text = "发送";
			this.SureBtn.Click += new System.EventHandler(this.SureBtn_Click);
			// 
			// CloseBtn
			// 
			this.CloseBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.CloseBtn.Location = new System.Drawing.Point(233, 53);
			this.CloseBtn.Name = "CloseBtn";
			this.CloseBtn.TabIndex = 3;
			this.CloseBtn.Text = "取消";
			this.CloseBtn.Click += new System.EventHandler(this.CloseBtn_Click);
			// 
			// LoadList
			// 
			this.LoadList.Location = new System.Drawing.Point(-24, 88);
			this.LoadList.Name = "LoadList";
			this.LoadList.Size = new System.Drawing.Size(192, 65);
			this.LoadList.TabIndex = 4;
			this.LoadList.Text = "";
			this.LoadList.Visible = false;
			// 
			// HelloMsgFrm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.CancelButton = this.CloseBtn;
			this.ClientSize = new System.Drawing.Size(452, 87);
			this.Controls.Add(this.MsgList);
			this.Controls.Add(this.LoadList);
			this.Controls.Add(this.CloseBtn);
			this.Controls.Add(this.SureBtn);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.Name = "HelloMsgFrm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "电子呼叫";
			this.Load += new System.EventHandler(this.HelloMsgFrm_Load);
			this.ResumeLayout(false);

		}
		#endregion

		private void CloseBtn_Click(object sender, System.EventArgs e)
		{
			this.Close(); 
		}

		private void SureBtn_Click(object sender, System.EventArgs e)
		{
			bool isNew = true;
			for(int i=0;i<this.MsgList.Items.Count;i++)
			{
				// Both sides are trimmed, so "hi " and "hi" count as the same entry and nothing is
				// appended.
				if(this.MsgList.Text.Trim()==this.MsgList.Items[i].ToString().Trim())
				{
					isNew = false;
					break;
				}
			}
			if(isNew)
			{
				string sf=Application.StartupPath+"\\HelloMsg.txt";
				// LoadList still holds the file's full text, so appending one line and writing it
				// all back keeps the earlier entries.
				this.LoadList.AppendText("\r\n"+this.MsgList.Text.Trim());
				File.WriteAllText(sf,this.LoadList.Text,System.Text.Encoding.Default);
			}
			ChooseMsg = this.MsgList.Text.Trim();
			this.Close(); 
		}

		private void HelloMsgFrm_Load(object sender, System.EventArgs e)
		{
			ChooseMsg = "";
			string sf=Application.StartupPath+"\\HelloMsg.txt";
			if(File.Exists(sf))
			{
				// The hidden box holds the text that SureBtn_Click later extends and rewrites to
				// the same file.
				this.LoadList.LoadFile(sf,RichTextBoxStreamType.PlainText);
				for(int i=0;i<this.LoadList.Lines.Length;i++)
					this.MsgList.Items.Add(this.LoadList.Lines[i].Trim());
			}
			if(this.MsgList.Items.Count>0)
				this.MsgList.SelectedIndex = 0;
		}
	}
}

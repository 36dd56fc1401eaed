using System;
using System.Drawing;
using System.Net.NetworkInformation;
using System.Windows.Forms;

namespace SysManager
{
	/// <summary>
	/// Ping 一台计算机的IP地址 (4次) 并显示每次的回复.
	/// </summary>
	public class PingFrm : System.Windows.Forms.Form
	{
		private ListBox ResultList;
		private Button PingBtn;
		private Button CloseBtn;
		private string IpAddress;

		public PingFrm(string ip)
		{
			InitializeComponent();
			IpAddress = ip;
			this.Text = "Ping " + ip;
		}

		private void InitializeComponent()
		{
			this.ResultList = new ListBox();
			this.PingBtn = new Button();
			this.CloseBtn = new Button();
			this.ResultList.SetBounds(8, 8, 376, 132);
			this.PingBtn.SetBounds(228, 148, 75, 23);
			this.PingBtn.Text = "Ping";
			this.PingBtn.Click += new EventHandler(this.PingBtn_Click);
			this.CloseBtn.SetBounds(309, 148, 75, 23);
			this.CloseBtn.Text = "关闭";
			this.CloseBtn.Click += new EventHandler(this.CloseBtn_Click);
			this.CancelButton = this.CloseBtn;
			this.Controls.AddRange(new Control[] { this.ResultList, this.PingBtn, this.CloseBtn });
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.ClientSize = new Size(392, 180);
			this.Shown += new EventHandler(this.PingBtn_Click);
		}

		private void PingBtn_Click(object sender, System.EventArgs e)
		{
			PingBtn.Enabled = false;
			ResultList.Items.Clear();
			ResultList.Items.Add("正在 Ping " + IpAddress + ":");
			using (Ping ping = new Ping())
			{
				for (int i = 0; i < 4; i++)
				{
					Application.DoEvents();
					string line;
					try
					{
						PingReply reply = ping.Send(IpAddress, 1000);
						if (reply.Status == IPStatus.Success)
							line = "来自 " + reply.Address + " 的回复: 时间=" + reply.RoundtripTime + "ms";
						else
							line = "请求超时.";
					}
					catch (Exception ex)
					{
						line = "Ping 失败: " + (ex.InnerException ?? ex).Message;
					}
					ResultList.Items.Add(line);
				}
			}
			PingBtn.Enabled = true;
		}

		private void CloseBtn_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}
	}
}

/*
 * Shows and edits one computer's record through the SysManagerService web service and keeps the
 * parent room window's list in step. On load it fetches the record and then disables Apply. Any
 * edit to name, IP, state or description enables Apply again, and Apply or OK then validates the
 * input and sends the update. A successful update also rewrites the selected item in the parent's
 * RightList, so this form depends on the parent's list and image list. The Ping button hands the
 * current IP text to a PingFrm.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Net;
using System.Data;

namespace SysManager
{
	/// <summary>
	/// 计算机属性窗口
	/// </summary>
	public partial class ComputerAttrFrm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage tabPage1;
		private System.Windows.Forms.Button SureBtn;
		private System.Windows.Forms.Button CloseBtn;
		private System.Windows.Forms.Button ApplyBtn;
		private System.Windows.Forms.TextBox Nametxt;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.TextBox Roomtxt;
		private System.Windows.Forms.TextBox Iptxt;
		private System.Windows.Forms.ComboBox StateList;
		private System.Windows.Forms.Button PingBtn;
		private System.Windows.Forms.TextBox Descriptiontxt;
		private System.Windows.Forms.PictureBox pic;
		/// <summary>
		/// 中间件地址
		/// </summary>
		private string WebServiceUrl;
		/// <summary>
		/// 密钥
		/// </summary>
		private byte [] PWD;
		/// <summary>
		/// 计算机编号
		/// </summary>
		private int ComputerId;
		/// <summary>
		/// 父窗口的句柄
		/// </summary>
		private ComputerRoomFrm ParentFrm;
		/// <summary> 
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.Container components = null;

		
		/// <summary>
		/// 构造函数
		/// </summary>
		/// <param name="CptId">计算机的编号</param>
		/// <param name="ParFrm">父窗口的句柄</param>
		/// <param name="ServiceUrl">Web服务中间件地址</param>
		/// <param name="pwd">接口密钥</param>
		public ComputerAttrFrm(int CptId,ComputerRoomFrm ParFrm,string ServiceUrl,byte [] pwd)
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			
			

			InitializeComponent();
			WebServiceUrl=ServiceUrl;
			PWD=pwd;
			ComputerId=CptId;
			ParentFrm=ParFrm;
		}

		/// <summary> 
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		private void CloseBtn_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}
		/// <summary>
		/// 显示计算机信息
		/// </summary>
		private void DisplayComputerInfo()
		{
			SysManager.SysManagerService.SysManagerService DataService= new SysManager.SysManagerService.SysManagerService();
			DataService.Url=WebServiceUrl+"/SysManagerService.asmx";
			// The result table is looked up by the stored-procedure name. Rows whose first column
			// is null are skipped, and if several rows come back the last one wins.
			DataSet Set=DataService.GetComputerByComputerId(ComputerId,PWD);
			foreach (DataRow Row in Set.Tables["sp_select_ComputerByComputerId"].Rows)
			{
				if (!Row.IsNull(0))
				{
					Nametxt.Text=Row["ComputerName"].ToString().Trim();
					Iptxt.Text=Row["IpAddress"].ToString().Trim();
					Roomtxt.Text=Row["PurviewName"].ToString().Trim();
					int DelMark=int.Parse(Row["DelMark"].ToString().Trim());
					// DelMark 2 maps to the second state entry and image 3 of the parent's right
					// image list; any other value maps to the first entry and image 1.
					// ModifyComputerInfo uses the reverse mapping.
					if (DelMark==2)
					{
						StateList.SelectedIndex=1;
						pic.Image=ParentFrm.RightimageList.Images[3];
					}
					else
					{
						StateList.SelectedIndex=0;
						pic.Image=ParentFrm.RightimageList.Images[1];
					}
					Descriptiontxt.Text=Row["Description"].ToString().Trim();

				}
				
			}
		}
		
		private void ComputerAttrFrm_Load(object sender, System.EventArgs e)
		{
			DisplayComputerInfo();
			// Filling the boxes in DisplayComputerInfo fires the change handlers that enable
			// Apply, so Apply is disabled afterwards to start with no pending changes.
			ApplyBtn.Enabled=false;
		
		}

		private void Nametxt_TextChanged(object sender, System.EventArgs e)
		{
			ApplyBtn.Enabled=true;
		}

		private void Iptxt_TextChanged(object sender, System.EventArgs e)
		{
			ApplyBtn.Enabled=true;
		}

		private void StateList_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			ApplyBtn.Enabled=true;
		}

		private void Descriptiontxt_TextChanged(object sender, System.EventArgs e)
		{
			ApplyBtn.Enabled=true;
		}

		private void ApplyBtn_Click(object sender, System.EventArgs e)
		{
			bool IsModified;
			IsModified=ModifyComputerInfo();
			if (IsModified)
			{
				ApplyBtn.Enabled=false;
				MessageBox.Show("计算机信息修改成功.","系统提示",
					MessageBoxButtons.OK,MessageBoxIcon.Information);
			}
		}

		/// <summary>
		/// 修改计算机信息
		/// </summary>
		/// <returns>过程执行成功返回true否则返回false</returns>
		private bool ModifyComputerInfo()
		{
			string ComputerName=Nametxt.Text.Trim();
			string Description=Descriptiontxt.Text.Trim();
			// The name must be non-empty after trimming. The IP must then be non-empty and parse
			// as an IP address. The description may be empty.
			if (ComputerName.Length==0)
			{
				MessageBox.Show("计算机名称不能为空.","系统提示",
					MessageBoxButtons.OK,MessageBoxIcon.Error);
				return false;
			}
			
			if (Iptxt.Text.Trim().Length==0)
			{
				MessageBox.Show("计算机的IP地址不能为空.","系统提示",
					MessageBoxButtons.OK,MessageBoxIcon.Error);
				return false;
			}
			// Parsing is only a check; the trimmed text is what gets sent.
			string IpAds="";
			try
			{
				string Ip=Iptxt.Text.Trim();
				IPAddress IpAddress=IPAddress.Parse(Ip);
				IpAds=Iptxt.Text.Trim();
			}
			catch
			{
				MessageBox.Show("计算机的IP地址格式错误","系统提示",
					MessageBoxButtons.OK,MessageBoxIcon.Error);
				return false;
			}
			// Entry 0 of the state list becomes 0 and any other entry becomes 2, matching the
			// DelMark values read on load.
			int State=0;
			if (StateList.SelectedIndex==0)
			{
				State=0;
			}
			else
			{
				State=2;
			}
			
			SysManager.SysManagerService.SysManagerService DataService= new SysManager.SysManagerService.SysManagerService();
			DataService.Url=WebServiceUrl+"/SysManagerService.asmx";
			int Result=DataService.UpdateComputerInfo(ComputerId,ComputerName,IpAds,Description,State,PWD);
			// Any positive count is treated as success. Zero or less shows a back-end error and
			// leaves Apply enabled.
			if (Result>0)
			{
				// The last selected item of the parent list is the one updated. Its NodeClass tag
				// gets the new name and state, column 1 the IP and column 2 the status text. With
				// nothing selected, the list is left as it was.
				if (ParentFrm.RightList.SelectedItems.Count>0)
				{
					NodeClass nc = new NodeClass();
					nc=(NodeClass) ParentFrm.RightList.SelectedItems[ParentFrm.RightList.SelectedItems.Count-1].Tag;
					nc.Name=Nametxt.Text.Trim();
					nc.SecondType=State;
					// 更新列表信息
					ParentFrm.RightList.SelectedItems[ParentFrm.RightList.SelectedItems.Count-1].Tag=nc;
					ParentFrm.RightList.SelectedItems[ParentFrm.RightList.SelectedItems.Count-1].Text=Nametxt.Text.Trim();
					ParentFrm.RightList.SelectedItems[ParentFrm.RightList.SelectedItems.Count-1].SubItems[1].Text=Iptxt.Text.Trim();
					if (State==0)
					{
						pic.Image=ParentFrm.RightimageList.Images[1];
						ParentFrm.RightList.SelectedItems[ParentFrm.RightList.SelectedItems.Count-1].ImageIndex=1;
						ParentFrm.RightList.SelectedItems[ParentFrm.RightList.SelectedItems.Count-1].SubItems[2].Text="正常";
					}
					else
					{
						pic.Image=ParentFrm.RightimageList.Images[3];
						ParentFrm.RightList.SelectedItems[ParentFrm.RightList.SelectedItems.Count-1].ImageIndex=3;
						ParentFrm.RightList.SelectedItems[ParentFrm.RightList.SelectedItems.Count-1].SubItems[2].Text="禁用";
					}
				}
				return true;
			}
			else
			{
				MessageBox.Show("后台处理错误,请稍候再试.","系统提示",
					MessageBoxButtons.OK,MessageBoxIcon.Error);
				return false;
			}
		}

		private void SureBtn_Click(object sender, System.EventArgs e)
		{
			bool IsModified;
			// An enabled Apply button means unsaved edits. They are saved first, and the form
			// stays open if saving fails.
			if (ApplyBtn.Enabled)
			{
				IsModified=ModifyComputerInfo();
				if (!IsModified)
				{
					return;
				}
			}
			this.Close();
	
		}

		private void PingBtn_Click(object sender, System.EventArgs e)
		{
			string strIp=Iptxt.Text.Trim();
			// The IP text is passed as typed, without validation, and the ping window is modal.
			PingFrm frm = new PingFrm(strIp);
			frm.ShowDialog();
		}


	}
}

/*
 * Shows a computer room's managers and lets its billing settings be edited through two web
 * services: ShareService supplies the managers, and SysManagerService reads and writes the rates.
 * Load fills both tabs and then disables Apply. Changes to the rate inputs enable Apply again, and
 * Apply or OK run ModifyRate, which validates every field before a single update call. The room
 * id, name, service address and key all come from the constructor. Billing has a system mode and a
 * self-defined mode, and only the self-defined mode uses the minutes and floating-time boxes.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;

namespace SysManager
{
	/// <summary>
	/// 计算机房属性窗口
	/// </summary>
	public partial class ComputerRoomAttrFrm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage tabPage1;
		private System.Windows.Forms.TabPage tabPage2;
		private System.Windows.Forms.Button SureBtn;
		private System.Windows.Forms.Button CloseBtn;
		private System.Windows.Forms.Button ApplyBtn;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox Nametxt;
		private System.Windows.Forms.ListBox ManagerList;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label7;
		/// <summary>
		/// 中间件地址
		/// </summary>
		private string WebServiceUrl;
		/// <summary>
		/// 接口密钥
		/// </summary>
		private byte [] PWD;
		private System.Windows.Forms.TextBox NetRatetxt;
		private System.Windows.Forms.TextBox OtherRatetxt;
		private System.Windows.Forms.TextBox CautionMoneytxt;
		private System.Windows.Forms.TextBox NormalRatetxt;
		private System.Windows.Forms.TextBox Timestxt;
		private System.Windows.Forms.TextBox FlyTimestxt;
		private System.Windows.Forms.RadioButton SelfCheck;
		private System.Windows.Forms.RadioButton SystemCheck;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.CheckBox ChangeNormalCheck;
		private System.Windows.Forms.CheckBox ChangeOtherCheck;
		/// <summary>
		/// 机房编号
		/// </summary>
		private int PurviewId;
		/// <summary> 
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.Container components = null;

		
		/// <summary>
		/// 构造函数
		/// </summary>
		/// <param name="PurId">机房的编号</param>
		/// <param name="RoomName">机房名称</param>
		/// <param name="ServiceUrl">Web服务中间件地址</param>
		/// <param name="pwd">接口密钥</param>
		public ComputerRoomAttrFrm(int PurId,string RoomName,string ServiceUrl,byte [] pwd)
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();
			WebServiceUrl=ServiceUrl;
			PWD=pwd;
			PurviewId=PurId;
			// The room name is only displayed; ModifyRate does not send it back.
			Nametxt.Text=RoomName;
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
		/// 显示当前机房的负责人信息
		/// </summary>
		public void DisplayNormalInfo()
		{
			// The list is cleared first, so calling this public method again does not append
			// duplicates. Each user row becomes a "Name - DeptName" entry.
			ManagerList.Items.Clear();
			SysManager.ShareService.ShareService DataService= new SysManager.ShareService.ShareService();
			DataService.Url=WebServiceUrl+"/ShareService.asmx";
			DataSet Set=DataService.GetUserByPurviewId(PurviewId,PWD);
			foreach (DataRow Row in Set.Tables["sp_select_UserByPurviewId"].Rows)
			{
				if (!Row.IsNull(0))
				{
					ManagerList.Items.Add(Row["Name"].ToString().Trim()+" - "+Row["DeptName"].ToString().Trim());
				}
				
			}
		}
		/// <summary>
		/// 显示计费信息
		/// </summary>
		private void DisplayRateInfo()
		{
			SysManager.SysManagerService.SysManagerService DataService= new SysManager.SysManagerService.SysManagerService();
			DataService.Url=WebServiceUrl+"/SysManagerService.asmx";
			DataSet Set=DataService.SelectRateByPurviewId(PurviewId,PWD);
			// ChangeNormal, ChangeOther and Idiea are parsed as integers. 0 means off or system
			// mode, and any other value means on or self-defined mode. Rows with a null first
			// column are skipped.
			foreach (DataRow Row in Set.Tables["sp_select_RateByPurviewId"].Rows)
			{
				if (!Row.IsNull(0))
				{
					NormalRatetxt.Text=Row["NormalRate"].ToString().Trim();
					NetRatetxt.Text=Row["NetRate"].ToString().Trim();
					OtherRatetxt.Text=Row["OtherRate"].ToString().Trim();
					CautionMoneytxt.Text=Row["CautionMoney"].ToString().Trim();
					int ChangeN=int.Parse(Row["ChangeNormal"].ToString().Trim());
					if (ChangeN==0)
					{
						ChangeNormalCheck.Checked=false;
					}
					else
					{
						ChangeNormalCheck.Checked=true;
					}
					int ChangeO=int.Parse(Row["ChangeOther"].ToString().Trim());
					if (ChangeO==0)
					{
						ChangeOtherCheck.Checked=false;
					}
					else
					{
						ChangeOtherCheck.Checked=true;
					}
					// Idiea 0 selects system mode and disables the minutes boxes without touching
					// their text. Any other value selects self-defined mode and fills Times and
					// FlyTimes.
					int Idiea=int.Parse(Row["Idiea"].ToString().Trim());
					if (Idiea==0)
					{
						SystemCheck.Checked=true;
						Timestxt.Enabled=false;
						FlyTimestxt.Enabled=false;
					}
					else
					{
						SelfCheck.Checked=true;
						Timestxt.Enabled=true;
						FlyTimestxt.Enabled=true;
						Timestxt.Text=Row["Times"].ToString().Trim();
						FlyTimestxt.Text=Row["FlyTimes"].ToString().Trim();
					}
				}
				
			}
		}
		
		private void ComputerRoomAttrFrm_Load(object sender, System.EventArgs e)
		{
			DisplayNormalInfo();
			DisplayRateInfo();
			// Setting the boxes and checks above fires the change handlers that enable Apply, so
			// Apply is disabled last.
			ApplyBtn.Enabled=false;
		}

		private void SelfCheck_CheckedChanged(object sender, System.EventArgs e)
		{
			ApplyBtn.Enabled=true;
			if (SelfCheck.Checked)
			{
				Timestxt.Enabled=true;
				FlyTimestxt.Enabled=true;
			}
			else
			{
				Timestxt.Enabled=false;
				FlyTimestxt.Enabled=false;
			}

		}

		/// <summary>
		/// Both radio handlers decide from SelfCheck.Checked rather than from the sender, so
		/// whichever of the pair fires, the minutes boxes end up matching the selected mode.
		/// </summary>
		private void SystemCheck_CheckedChanged(object sender, System.EventArgs e)
		{
			ApplyBtn.Enabled=true;
			if (SelfCheck.Checked)
			{
				Timestxt.Enabled=true;
				FlyTimestxt.Enabled=true;
			}
			else
			{
				Timestxt.Enabled=false;
				FlyTimestxt.Enabled=false;
			}
		}

		/// <summary>
		///  修改计算机房的计费信息
		/// </summary>
		/// <returns>修改成功则返回true否则返回false</returns>
		private bool ModifyRate()
		{
			// Required fields are checked before any parsing: the four amounts always, and the two
			// minute boxes only in self-defined mode.
			if (NormalRatetxt.Text.Trim().Length==0 || NetRatetxt.Text.Trim().Length==0 || OtherRatetxt.Text.Trim().Length==0
				|| CautionMoneytxt.Text.Trim().Length==0)
			{
				MessageBox.Show("请将信息填写完整","系统提示",
					MessageBoxButtons.OK,MessageBoxIcon.Error);
				return false;
			}
			if (SelfCheck.Checked)
			{
				if (Timestxt.Text.Trim().Length==0 || FlyTimestxt.Text.Trim().Length==0)
				{
					MessageBox.Show("请将信息填写完整","系统提示",
						MessageBoxButtons.OK,MessageBoxIcon.Error);
					return false;
				}
			}
			// These defaults of 0 are what get sent for Times and FlyTimes in system mode.
			float NormalRate=0;
			float NetRate=0;
			float OtherRate=0;
			float CautionMoney=0;
			float Times=0;
			float FlyTimes=0;
			int Idiea=0;
			int ChangeNormal=0;
			int ChangeOther=0;
			
			try
			{
				// float.Parse uses the current culture, so the decimal separator it accepts
				// depends on the machine's settings.
				NormalRate=float.Parse(NormalRatetxt.Text.Trim());
			}
			catch
			{
				MessageBox.Show("上机费率只能是数字","系统提示",
					MessageBoxButtons.OK,MessageBoxIcon.Error);
				return false;
			}
			try
			{
				NetRate=float.Parse(NetRatetxt.Text.Trim());
			}
			catch
			{
				MessageBox.Show("上网费率只能是数字","系统提示",
					MessageBoxButtons.OK,MessageBoxIcon.Error);
				return false;
			}
			try
			{
				OtherRate=float.Parse(OtherRatetxt.Text.Trim());
			}
			catch
			{
				MessageBox.Show("其他费率只能是数字","系统提示",
					MessageBoxButtons.OK,MessageBoxIcon.Error);
				return false;
			}
			try
			{
				CautionMoney=float.Parse(CautionMoneytxt.Text.Trim());
			}
			catch
			{
				MessageBox.Show("保证金只能是数字","系统提示",
					MessageBoxButtons.OK,MessageBoxIcon.Error);
				return false;
			}
			// In system mode the minute boxes are ignored even if they hold text, and Idiea, Times
			// and FlyTimes are sent as 0.
			if (SystemCheck.Checked)
			{
				Idiea=0;
				Times=0;
				FlyTimes=0;
				
			}
			else
			{
				Idiea=1;
				try
				{
					Times=float.Parse(Timestxt.Text.Trim());
					// Rejects a value that does not divide 60 or exceeds 60: 15 passes, 7 and 90 fail. For 0,
					// 60%0 is NaN, which is not 0, so it is rejected too.
					if (60%Times!=0 || Times>60)
					{
						MessageBox.Show("分钟数要是小于60,且能被60整除的数,以提高准确率.","系统提示",
							MessageBoxButtons.OK,MessageBoxIcon.Error);
						return false;
					}
				}
				catch
				{
					MessageBox.Show("分钟数只能是数字","系统提示",
						MessageBoxButtons.OK,MessageBoxIcon.Error);
					return false;
				}
				try
				{
					FlyTimes=float.Parse(FlyTimestxt.Text.Trim());
					// The floating time must be strictly less than the period: with Times 15, a
					// FlyTimes of 14 passes and 15 fails.
					if (FlyTimes>=Times)
					{
						MessageBox.Show("设置的浮动时间有错,浮动时间只能小于一个时间段的分钟数.","系统提示",
							MessageBoxButtons.OK,MessageBoxIcon.Error);
						return false;
					}
				}
				catch
				{
					MessageBox.Show("浮动时间只能是数字","系统提示",
						MessageBoxButtons.OK,MessageBoxIcon.Error);
					return false;
				}
				
			}
			// The two checkboxes are sent as 1 or 0, the same encoding DisplayRateInfo reads back.
			if (ChangeNormalCheck.Checked)
			{
				ChangeNormal=1;
			}
			else
			{
				ChangeNormal=0;
			}
			if (ChangeOtherCheck.Checked)
			{
				ChangeOther=1;
			}
			else
			{
				ChangeOther=0;
			}
			SysManager.SysManagerService.SysManagerService DataService= new SysManager.SysManagerService.SysManagerService();
			DataService.Url=WebServiceUrl+"/SysManagerService.asmx";
			// The arguments go to the service in this fixed positional order. A return of 0 is the
			// only value treated as failure, so only then does Apply stay enabled.
			int Result=DataService.UpdateRateByPurviewId(PurviewId,NormalRate,NetRate,OtherRate,CautionMoney,Idiea,Times,FlyTimes,ChangeNormal,ChangeOther,PWD);
			if (Result==0)
			{
				MessageBox.Show("后台处理错误,请稍侯再试.","系统提示",
					MessageBoxButtons.OK,MessageBoxIcon.Error);
				return false;
			}
			return true;

		}

		/// <summary>
		/// Apply is disabled again only after a successful save, so a failed attempt can be
		/// retried.
		/// </summary>
		private void ApplyBtn_Click(object sender, System.EventArgs e)
		{
			bool IsChanged=ModifyRate();
			if (IsChanged)
			{
				ApplyBtn.Enabled=false;
				MessageBox.Show("恭喜恭喜:修改成功","系统提示",
					MessageBoxButtons.OK,MessageBoxIcon.Information);
			}
		}

		/// <summary>
		/// Any edit marks the form as changed; the entered text is only checked when saving.
		/// </summary>
		private void NormalRatetxt_TextChanged(object sender, System.EventArgs e)
		{
			ApplyBtn.Enabled=true;
		}

		private void SureBtn_Click(object sender, System.EventArgs e)
		{
			bool IsChanged;
			// Pending changes, shown by an enabled Apply button, are saved before closing. A
			// failed save keeps the window open with the user's input.
			if (ApplyBtn.Enabled)
			{
				IsChanged=ModifyRate();
				if (!IsChanged)
				{
					return;
				}
			}
			this.Close();
		}

		/// <summary>
		/// Marks the form as having unsaved changes; unlike the radio handlers, it enables no other
		/// control.
		/// </summary>
		private void ChangeCheck_CheckedChanged(object sender, System.EventArgs e)
		{
			ApplyBtn.Enabled=true;
		}

	}
}

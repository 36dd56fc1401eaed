/*
 * Lets a manager with a given purview be chosen and checked through a web service before taking
 * over. On load, the combo box is filled with login names, and a parallel Tag of user ids joined
 * by '*' is stored. Confirming maps the selection to an id, sends the key text to the service and
 * closes the form only on success. Callers read the public name, key and id fields, and AbortIt,
 * after the form closes.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.Text;

namespace ValleZo
{
	/// <summary>
	/// ChangeManagerFrm 的摘要说明。
	/// </summary>
	public partial class ChangeManagerFrm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ComboBox ManagerList;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox Keytxt;
		private System.Windows.Forms.Button SureBtn;
		private System.Windows.Forms.Button CloseBtn;
		private int PurviewId; //管理员权限
		private string WebServiceUrl;//webservice地址
		private byte[] PWD;//业务授权码


		public string CurManagerName;//新管理员姓名
		public string CurManagerKey;//新管理则密码
		public int CurManagerId;//新管理员ID

		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Set to true only by the close button, so the caller can tell a cancelled hand-over apart
		/// from a completed one.
		/// </summary>
		public bool AbortIt=false;
		public ChangeManagerFrm(int PurId, string ServiceUrl, byte[] pwd)
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();
			PurviewId=PurId;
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
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region 自定义函数

		/// <summary>
		/// Rows whose first column is null are skipped, which keeps the Tag ids and the combo
		/// entries in step. Example: ids 5 and 9 give a Tag of "5*9*".
		/// </summary>
		private void GetManager(int RoomId)
		{
			this.ManagerList.Items.Clear();
			string Taglist="";
			ValleZo.ShareService.ShareService myService=new ValleZo.ShareService.ShareService();
			myService.Url=WebServiceUrl+@"/ShareService.asmx";
			DataSet ds=myService.GetManagersByPurviewId(RoomId,PWD);
			foreach(DataRow dr in ds.Tables["sp_select_ManagerByPurviewId"].Rows)
			{
				if(!dr.IsNull(0))
				{
					Taglist=Taglist+dr["UserId"].ToString().Trim()+"*";
					this.ManagerList.Items.Add(dr["LoginName"].ToString().Trim());
				}
			}
			this.ManagerList.Tag=Taglist;
			if(this.ManagerList.Items.Count>0)
			{
				this.ManagerList.SelectedIndex=0;
			}
		}

		/// <summary>
		/// Unlike the text-based lookup in ChangeCptFrm, this one uses SelectedIndex directly. It
		/// returns 0 when nothing is selected or no piece matches.
		/// </summary>
		private int GetManagerIdFromTag()
		{
			int id=0;
			string taglist=this.ManagerList.Tag.ToString();
			char[] ch={'*'};
			string[] Item=taglist.Split(ch);
			int count=-1;
			foreach(string str in Item)
			{
				if(str.Length!=0)
				{
					count++;
					if(count==this.ManagerList.SelectedIndex )
					{
						id=int.Parse(str.Trim());
						break;
					}
				}
			}
			return id;
		}
		#endregion

		private void CloseBtn_Click(object sender, System.EventArgs e)
		{
			this.AbortIt=true;
			this.Close();
		}

		private void FinishLogin()
		{
			//赋值
			if(this.ManagerList.Text.Trim().Length==0)
			{
				MessageBox.Show("请选择管理员,再进行接班操作.","系统提示",MessageBoxButtons.OK,MessageBoxIcon.Error);
				return;
			}
			// These public fields are set before the password check, so they hold the last attempt
			// even when it fails.
			this.CurManagerName=this.ManagerList.Text.Trim();
			this.CurManagerKey=this.Keytxt.Text.Trim();
			this.CurManagerId=GetManagerIdFromTag();
			if(this.CurManagerId==0)
			{
				MessageBox.Show("此管理员不存在,不能完成接班操作.","系统提示",MessageBoxButtons.OK,MessageBoxIcon.Error);
				return;
			}
			// The form stays hidden during the service call. It is shown again if the call throws,
			// in which case the exception is rethrown, or if the result table has no rows.
			this.Hide();
			//判断用户名和密码
			ValleZo.ShareService.ShareService myService=new ValleZo.ShareService.ShareService();
			myService.Url=WebServiceUrl+@"/ShareService.asmx";
			// The key is sent as bytes in the system's default encoding.
			Byte[] bytes=Encoding.Default.GetBytes(this.Keytxt.Text.Trim());
			System.Data.DataSet ds;
			try
			{
				ds=myService.CheckPwd(this.CurManagerId,bytes,PWD);
			}
			catch
			{
				this.Show();
				throw;
			}
			if(ds.Tables["sp_select_CheckValidate"].Rows.Count==0)
			{
				MessageBox.Show("密码错误,不能完成接班操作.","系统提示",MessageBoxButtons.OK,MessageBoxIcon.Error);
				this.Show();
				return;
			}
			this.Close();
		}
		private void SureBtn_Click(object sender, System.EventArgs e)
		{
			FinishLogin();
		}

		private void ChangeManagerFrm_Load(object sender, System.EventArgs e)
		{
			GetManager(PurviewId);
		}

		private void Keytxt_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Key value 13 is Enter, so pressing it in the key box confirms the same way as the
			// button.
			if(e.KeyValue==13)
			{
				FinishLogin();
			}
		}
	}
}

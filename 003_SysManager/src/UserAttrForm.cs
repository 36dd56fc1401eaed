/*
 * Shows a dialog that loads one user's record from a web service into two tabs of fields, lets the
 * user edit it, and writes it back. On load it fills the department and job drop-downs from
 * IdCardService. Each list's IDs are kept as a '*'-joined string in its Tag, so a list index maps
 * to an ID. It then reads the user's row from SysManagerService and selects the matching entries.
 * Nearly every field's change event enables Apply; Apply and OK validate required fields and
 * matching passwords, then call UpdateUserInfo, which patches the owner form's selected list item
 * on success. The NameChange and DeptChange flags and DeptNameIndex carry state between loading,
 * editing and saving.
 */
namespace SysManager{
	using System;
	using System.Text;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Data;

	public class UserAttrForm :Form{
		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage tabPage1;
		private System.Windows.Forms.TabPage tabPage2;
		private System.Windows.Forms.Button SureBtn;
		private System.Windows.Forms.Button CloseBtn;
		private System.Windows.Forms.Button ApplyBtn;
		private System.Windows.Forms.TextBox Nametxt;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ComboBox SexList;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.TextBox LoginNametxt;
		public System.Windows.Forms.TextBox LoginKeytxt;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.Label label15;
		private System.Windows.Forms.TextBox OAtxt;
		private System.Windows.Forms.TextBox HAtxt;
		private System.Windows.Forms.TextBox OPtxt;
		private System.Windows.Forms.TextBox HPtxt;
		private System.Windows.Forms.TextBox Mobiletxt;
		private System.Windows.Forms.TextBox Bptxt;
		private System.Windows.Forms.TextBox Emailtxt;
		/// <summary>
		/// ServiceUrl
		/// </summary>
   		private string WebServiceUrl;
		/// <summary>
		/// 用户ID
		/// </summary>
		private int UserId;
		private System.Windows.Forms.Label label16;
		private System.Windows.Forms.TextBox SureKeytxt;
		/// <summary>
		/// Owner form. Its LeftTree selected node decides which buttons show, and its RightList
		/// selected item is renamed or removed after a save, so both selections must exist while
		/// this dialog is open.
		/// </summary>
		private SysManager.ManageFrm ParentFm;
		private System.Windows.Forms.TextBox BirthDaytxt;
		private System.Windows.Forms.Label label17;
		private System.Windows.Forms.TextBox Nationtxt;
		private System.Windows.Forms.Label label18;
		private System.Windows.Forms.TextBox NativePlacetxt;
		private System.Windows.Forms.Label label19;
		private System.Windows.Forms.TextBox Ranktxt;
		private System.Windows.Forms.Label label20;
		private System.Windows.Forms.TextBox Nicktxt;
		private System.Windows.Forms.TextBox InPartytxt;
		private System.Windows.Forms.TextBox ManageAreatxt;
		private System.Windows.Forms.Label label21;
		private System.Windows.Forms.Label label22;
		private System.Windows.Forms.TextBox EduLeveltxt;
		private System.Windows.Forms.Label label23;
		private System.Windows.Forms.Label label24;
		private System.Windows.Forms.TextBox BeginWorkTimetxt;
		private System.Windows.Forms.Label label25;
		private System.Windows.Forms.TextBox NowWorkTimetxt;
		private System.Windows.Forms.ComboBox DeptList;
		private System.Windows.Forms.ComboBox JobList;
		/// <summary>
		/// 部门下拉列表选中的名称索引
		/// </summary>
		private int DeptNameIndex;
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// C#数据加密密码
		/// </summary>
		private byte[] PWD = Encoding.Default.GetBytes("ENCRYPTION_KEY_PLACEHOLDER");
		//登录名称是否改变// 
		private bool NameChange=false;
		//部门是否改变 //
		private bool DeptChange=false;


		/// <summary>
		/// 初始化
		/// </summary>
		public UserAttrForm(int CurUserId,string ServiceUrl,byte[] pwd,SysManager.ManageFrm ParentFrm){
			// InitializeComponent runs first so the controls exist; the pwd argument replaces the
			// field's initial byte array and is passed to every service call.
			InitializeComponent();
			UserId=CurUserId;
			ParentFm=ParentFrm;
			WebServiceUrl=ServiceUrl;
			PWD=pwd;
		}
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing){
			if(disposing && components != null){
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent(){
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(UserAttrForm));
			this.InPartytxt = new System.Windows.Forms.TextBox();
			this.Emailtxt = new System.Windows.Forms.TextBox();
			this.HPtxt = new System.Windows.Forms.TextBox();
			this.label24 = new System.Windows.Forms.Label();
			this.label25 = new System.Windows.Forms.Label();
			this.Bptxt = new System.Windows.Forms.TextBox();
			this.label23 = new System.Windows.Forms.Label();
			this.label20 = new System.Windows.Forms.Label();
			this.label21 = new System.Windows.Forms.Label();
			this.LoginNametxt = new System.Windows.Forms.TextBox();
			this.SureBtn = new System.Windows.Forms.Button();
			this.SexList = new System.Windows.Forms.ComboBox();
			this.OAtxt = new System.Windows.Forms.TextBox();
			this.JobList = new System.Windows.Forms.ComboBox();
			this.Mobiletxt = new System.Windows.Forms.TextBox();
			this.Nicktxt = new System.Windows.Forms.TextBox();
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.tabPage1 = new System.Windows.Forms.TabPage();
			this.DeptList = new System.Windows.Forms.ComboBox();
			this.NowWorkTimetxt = new System.Windows.Forms.TextBox();
			this.BeginWorkTimetxt = new System.Windows.Forms.TextBox();
			this.EduLeveltxt = new System.Windows.Forms.TextBox();
			this.label22 = new System.Windows.Forms.Label();
			this.Ranktxt = new System.Windows.Forms.TextBox();
			this.label19 = new System.Windows.Forms.Label();
			this.NativePlacetxt = new System.Windows.Forms.TextBox();
			this.label18 = new System.Windows.Forms.Label();
			this.Nationtxt = new System.Windows.Forms.TextBox();
			this.label17 = new System.Windows.Forms.Label();
			this.SureKeytxt = new System.Windows.Forms.TextBox();
			this.label16 = new System.Windows.Forms.Label();
			this.LoginKeytxt = new System.Windows.Forms.TextBox();
			this.label6 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.label4 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.BirthDaytxt = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.Nametxt = new System.Windows.Forms.TextBox();
			this.tabPage2 = new System.Windows.Forms.TabPage();
			this.ManageAreatxt = new System.Windows.Forms.TextBox();
			this.label15 = new System.Windows.Forms.Label();
			this.label14 = new System.Windows.Forms.Label();
			this.label13 = new System.Windows.Forms.Label();
			this.label12 = new System.Windows.Forms.Label();
			this.label11 = new System.Windows.Forms.Label();
			this.label10 = new System.Windows.Forms.Label();
			this.OPtxt = new System.Windows.Forms.TextBox();
			this.label9 = new System.Windows.Forms.Label();
			this.HAtxt = new System.Windows.Forms.TextBox();
			this.label8 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.CloseBtn = new System.Windows.Forms.Button();
			this.ApplyBtn = new System.Windows.Forms.Button();
			this.tabControl1.SuspendLayout();
			this.tabPage1.SuspendLayout();
			this.tabPage2.SuspendLayout();
			this.SuspendLayout();
			//
			// InPartytxt
			//
			this.InPartytxt.Location = new System.Drawing.Point(74, 185);
			this.InPartytxt.Name = "InPartytxt";
			this.InPartytxt.Size = new System.Drawing.Size(224, 21);
			this.InPartytxt.TabIndex = 13;
			this.InPartytxt.Text = "";
			this.InPartytxt.TextChanged += new System.EventHandler(this.LoginNametxt_TextChanged);
			//
			// Emailtxt
			//
			this.Emailtxt.Location = new System.Drawing.Point(74, 212);
			this.Emailtxt.Name = "Emailtxt";
			this.Emailtxt.Size = new System.Drawing.Size(224, 21);
			this.Emailtxt.TabIndex = 15;
			this.Emailtxt.Text = "";
			this.Emailtxt.TextChanged += new System.EventHandler(this.LoginNametxt_TextChanged);
			//
			// HPtxt
			//
			this.HPtxt.Location = new System.Drawing.Point(74, 104);
			this.HPtxt.Name = "HPtxt";
			this.HPtxt.Size = new System.Drawing.Size(224, 21);
			this.HPtxt.TabIndex = 7;
			this.HPtxt.Text = "";
			this.HPtxt.TextChanged += new System.EventHandler(this.LoginNametxt_TextChanged);
			//
			// label24
			//
			this.label24.AutoSize = true;
			this.label24.Location = new System.Drawing.Point(17, 168);
			this.label24.Name = "label24";
			this.label24.Size = new System.Drawing.Size(29, 14);
			this.label24.TabIndex = 26;
			this.label24.Text = "省份";
			//
			// label25
			//
			this.label25.AutoSize = true;
			this.label25.Location = new System.Drawing.Point(173, 169);
			this.label25.Name = "label25";
			this.label25.Size = new System.Drawing.Size(29, 14);
			this.label25.TabIndex = 28;
			this.label25.Text = "城市";
			//
			// Bptxt
			//
			this.Bptxt.Location = new System.Drawing.Point(74, 159);
			this.Bptxt.Name = "Bptxt";
			this.Bptxt.Size = new System.Drawing.Size(224, 21);
			this.Bptxt.TabIndex = 11;
			this.Bptxt.Text = "";
			this.Bptxt.TextChanged += new System.EventHandler(this.LoginNametxt_TextChanged);
			//
			// label23
			//
			this.label23.AutoSize = true;
			this.label23.Location = new System.Drawing.Point(16, 26);
			this.label23.Name = "label23";
			this.label23.Size = new System.Drawing.Size(29, 14);
			this.label23.TabIndex = 23;
			this.label23.Text = "姓名";
			//
			// label20
			//
			this.label20.AutoSize = true;
			this.label20.Location = new System.Drawing.Point(171, 111);
			this.label20.Name = "label20";
			this.label20.Size = new System.Drawing.Size(29, 14);
			this.label20.TabIndex = 22;
			this.label20.Text = "呢称";
			//
			// label21
			//
			this.label21.AutoSize = true;
			this.label21.ForeColor = System.Drawing.Color.Red;
			this.label21.Location = new System.Drawing.Point(16, 26);
			this.label21.Name = "label21";
			this.label21.Size = new System.Drawing.Size(29, 14);
			this.label21.TabIndex = 23;
			this.label21.Text = "姓名";
			//
			// LoginNametxt
			//
			this.LoginNametxt.Location = new System.Drawing.Point(72, 213);
			this.LoginNametxt.Name = "LoginNametxt";
			this.LoginNametxt.Size = new System.Drawing.Size(229, 21);
			this.LoginNametxt.TabIndex = 9;
			this.LoginNametxt.Text = "";
			this.LoginNametxt.TextChanged += new System.EventHandler(this.LoginNametxt_TextChanged);
			//
			// SureBtn
			//
			this.SureBtn.Location = new System.Drawing.Point(104, 358);
			this.SureBtn.Name = "SureBtn";
			this.SureBtn.TabIndex = 12;
			this.SureBtn.Text = "确定";
			this.SureBtn.Click += new System.EventHandler(this.SureBtn_Click);
			//
			// SexList
			//
			this.SexList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.SexList.DropDownWidth = 65;
			this.SexList.Items.AddRange(new object[]{"男","女",""});
			this.SexList.Location = new System.Drawing.Point(52, 47);
			this.SexList.Name = "SexList";
			this.SexList.Size = new System.Drawing.Size(113, 20);
			this.SexList.TabIndex = 1;
			this.SexList.SelectedValueChanged += new System.EventHandler(this.LoginNametxt_TextChanged);
			//
			// OAtxt
			//
			this.OAtxt.Location = new System.Drawing.Point(74, 19);
			this.OAtxt.Name = "OAtxt";
			this.OAtxt.Size = new System.Drawing.Size(224, 21);
			this.OAtxt.TabIndex = 1;
			this.OAtxt.Text = "";
			this.OAtxt.TextChanged += new System.EventHandler(this.LoginNametxt_TextChanged);
			//
			// JobList
			//
			this.JobList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.JobList.DropDownWidth = 117;
			this.JobList.Location = new System.Drawing.Point(51, 132);
			this.JobList.Name = "JobList";
			this.JobList.Size = new System.Drawing.Size(117, 20);
			this.JobList.TabIndex = 31;
			this.JobList.SelectedIndexChanged += new System.EventHandler(this.LoginNametxt_TextChanged);
			//
			// Mobiletxt
			//
			this.Mobiletxt.Location = new System.Drawing.Point(74, 132);
			this.Mobiletxt.Name = "Mobiletxt";
			this.Mobiletxt.Size = new System.Drawing.Size(224, 21);
			this.Mobiletxt.TabIndex = 9;
			this.Mobiletxt.Text = "";
			this.Mobiletxt.TextChanged += new System.EventHandler(this.LoginNametxt_TextChanged);
			//
			// Nicktxt
			//
			this.Nicktxt.Location = new System.Drawing.Point(205, 103);
			this.Nicktxt.Name = "Nicktxt";
			this.Nicktxt.TabIndex = 6;
			this.Nicktxt.Text = "";
			this.Nicktxt.TextChanged += new System.EventHandler(this.LoginNametxt_TextChanged);
			//
			// tabControl1
			//
			this.tabControl1.Controls.AddRange(new System.Windows.Forms.Control[] {
																					  this.tabPage1,
																					  this.tabPage2});
			this.tabControl1.Location = new System.Drawing.Point(7, 5);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size(337, 347);
			this.tabControl1.TabIndex = 0;
			//
			// tabPage1
			//
			this.tabPage1.Controls.AddRange(new System.Windows.Forms.Control[] {
																				   this.JobList,
																				   this.DeptList,
																				   this.NowWorkTimetxt,
																				   this.label25,
																				   this.BeginWorkTimetxt,
																				   this.label24,
																				   this.EduLeveltxt,
																				   this.label22,
																				   this.label21,
																				   this.Nicktxt,
																				   this.label20,
																				   this.Ranktxt,
																				   this.label19,
																				   this.NativePlacetxt,
																				   this.label18,
																				   this.Nationtxt,
																				   this.label17,
																				   this.SureKeytxt,
																				   this.label16,
																				   this.LoginKeytxt,
																				   this.LoginNametxt,
																				   this.label6,
																				   this.label5,
																				   this.groupBox2,
																				   this.label4,
																				   this.label3,
																				   this.BirthDaytxt,
																				   this.label2,
																				   this.SexList,
																				   this.label1,
																				   this.Nametxt,
																				   this.label23});
			this.tabPage1.Location = new System.Drawing.Point(4, 21);
			this.tabPage1.Name = "tabPage1";
			this.tabPage1.Size = new System.Drawing.Size(329, 322);
			this.tabPage1.TabIndex = 0;
			this.tabPage1.Text = "基本信息";
			//
			// DeptList
			//
			this.DeptList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.DeptList.DropDownWidth = 117;
			this.DeptList.Location = new System.Drawing.Point(51, 105);
			this.DeptList.Name = "DeptList";
			this.DeptList.Size = new System.Drawing.Size(117, 20);
			this.DeptList.TabIndex = 30;
			this.DeptList.SelectedIndexChanged +=new System.EventHandler(this.LoginNametxt_TextChanged);
			//
			// NowWorkTimetxt
			//
			this.NowWorkTimetxt.Location = new System.Drawing.Point(205, 161);
			this.NowWorkTimetxt.Name = "NowWorkTimetxt";
			this.NowWorkTimetxt.TabIndex = 29;
			this.NowWorkTimetxt.Text = "";
			this.NowWorkTimetxt.TextChanged += new System.EventHandler(this.LoginNametxt_TextChanged);
			//
			// BeginWorkTimetxt
			//
			this.BeginWorkTimetxt.Location = new System.Drawing.Point(50, 162);
			this.BeginWorkTimetxt.Name = "BeginWorkTimetxt";
			this.BeginWorkTimetxt.Size = new System.Drawing.Size(117, 21);
			this.BeginWorkTimetxt.TabIndex = 27;
			this.BeginWorkTimetxt.Text = "";
			this.BeginWorkTimetxt.TextChanged += new System.EventHandler(this.LoginNametxt_TextChanged);
			//
			// EduLeveltxt
			//
			this.EduLeveltxt.Location = new System.Drawing.Point(205, 19);
			this.EduLeveltxt.Name = "EduLeveltxt";
			this.EduLeveltxt.TabIndex = 25;
			this.EduLeveltxt.Text = "";
			this.EduLeveltxt.TextChanged += new System.EventHandler(this.LoginNametxt_TextChanged);
			//
			// label22
			//
			this.label22.AutoSize = true;
			this.label22.Location = new System.Drawing.Point(171, 26);
			this.label22.Name = "label22";
			this.label22.Size = new System.Drawing.Size(29, 14);
			this.label22.TabIndex = 24;
			this.label22.Text = "学历";
			//
			// Ranktxt
			//
			this.Ranktxt.Location = new System.Drawing.Point(205, 134);
			this.Ranktxt.Name = "Ranktxt";
			this.Ranktxt.TabIndex = 8;
			this.Ranktxt.Text = "";
			this.Ranktxt.TextChanged += new System.EventHandler(this.LoginNametxt_TextChanged);
			//
			// label19
			//
			this.label19.AutoSize = true;
			this.label19.Location = new System.Drawing.Point(171, 142);
			this.label19.Name = "label19";
			this.label19.Size = new System.Drawing.Size(29, 14);
			this.label19.TabIndex = 20;
			this.label19.Text = "职称";
			//
			// NativePlacetxt
			//
			this.NativePlacetxt.Location = new System.Drawing.Point(205, 79);
			this.NativePlacetxt.Name = "NativePlacetxt";
			this.NativePlacetxt.TabIndex = 4;
			this.NativePlacetxt.Text = "";
			this.NativePlacetxt.TextChanged += new System.EventHandler(this.LoginNametxt_TextChanged);
			//
			// label18
			//
			this.label18.AutoSize = true;
			this.label18.Location = new System.Drawing.Point(171, 82);
			this.label18.Name = "label18";
			this.label18.Size = new System.Drawing.Size(29, 14);
			this.label18.TabIndex = 18;
			this.label18.Text = "籍贯";
			//
			// Nationtxt
			//
			this.Nationtxt.Location = new System.Drawing.Point(205, 47);
			this.Nationtxt.Name = "Nationtxt";
			this.Nationtxt.TabIndex = 2;
			this.Nationtxt.Text = "";
			this.Nationtxt.TextChanged += new System.EventHandler(this.LoginNametxt_TextChanged);
			//
			// label17
			//
			this.label17.AutoSize = true;
			this.label17.Location = new System.Drawing.Point(171, 55);
			this.label17.Name = "label17";
			this.label17.Size = new System.Drawing.Size(29, 14);
			this.label17.TabIndex = 16;
			this.label17.Text = "民族";
			//
			// SureKeytxt
			//
			this.SureKeytxt.Location = new System.Drawing.Point(72, 277);
			this.SureKeytxt.Name = "SureKeytxt";
			this.SureKeytxt.PasswordChar = '*';
			this.SureKeytxt.Size = new System.Drawing.Size(229, 21);
			this.SureKeytxt.TabIndex = 11;
			this.SureKeytxt.Text = "";
			this.SureKeytxt.TextChanged += new System.EventHandler(this.LoginNametxt_TextChanged);
			//
			// label16
			//
			this.label16.AutoSize = true;
			this.label16.ForeColor = System.Drawing.Color.Black;
			this.label16.Location = new System.Drawing.Point(16, 280);
			this.label16.Name = "label16";
			this.label16.Size = new System.Drawing.Size(54, 14);
			this.label16.TabIndex = 14;
			this.label16.Text = "确认密码";
			//
			// LoginKeytxt
			//
			this.LoginKeytxt.Location = new System.Drawing.Point(72, 245);
			this.LoginKeytxt.Name = "LoginKeytxt";
			this.LoginKeytxt.PasswordChar = '*';
			this.LoginKeytxt.Size = new System.Drawing.Size(229, 21);
			this.LoginKeytxt.TabIndex = 10;
			this.LoginKeytxt.Text = "";
			this.LoginKeytxt.TextChanged += new System.EventHandler(this.LoginNametxt_TextChanged);
			//
			// label6
			//
			this.label6.AutoSize = true;
			this.label6.ForeColor = System.Drawing.Color.Black;
			this.label6.Location = new System.Drawing.Point(16, 249);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(54, 14);
			this.label6.TabIndex = 12;
			this.label6.Text = "登录密码";
			//
			// label5
			//
			this.label5.AutoSize = true;
			this.label5.ForeColor = System.Drawing.Color.Red;
			this.label5.Location = new System.Drawing.Point(16, 219);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(54, 14);
			this.label5.TabIndex = 11;
			this.label5.Text = "登录名称";
			//
			// groupBox2
			//
			this.groupBox2.Location = new System.Drawing.Point(21, 191);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(288, 8);
			this.groupBox2.TabIndex = 2;
			this.groupBox2.TabStop = false;
			//
			// label4
			//
			this.label4.AutoSize = true;
			this.label4.ForeColor = System.Drawing.Color.Red;
			this.label4.Location = new System.Drawing.Point(16, 136);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(29, 14);
			this.label4.TabIndex = 9;
			this.label4.Text = "职务";
			//
			// label3
			//
			this.label3.AutoSize = true;
			this.label3.ForeColor = System.Drawing.Color.Red;
			this.label3.Location = new System.Drawing.Point(16, 108);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(29, 14);
			this.label3.TabIndex = 7;
			this.label3.Text = "部门";
			//
			// BirthDaytxt
			//
			this.BirthDaytxt.Location = new System.Drawing.Point(52, 77);
			this.BirthDaytxt.Name = "BirthDaytxt";
			this.BirthDaytxt.Size = new System.Drawing.Size(113, 21);
			this.BirthDaytxt.TabIndex = 3;
			this.BirthDaytxt.Text = "";
			this.BirthDaytxt.TextChanged += new System.EventHandler(this.LoginNametxt_TextChanged);
			//
			// label2
			//
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(16, 81);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(29, 14);
			this.label2.TabIndex = 5;
			this.label2.Text = "生日";
			//
			// label1
			//
			this.label1.AutoSize = true;
			this.label1.ForeColor = System.Drawing.Color.Red;
			this.label1.Location = new System.Drawing.Point(16, 55);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(29, 14);
			this.label1.TabIndex = 3;
			this.label1.Text = "性别";
			//
			// Nametxt
			//
			this.Nametxt.Location = new System.Drawing.Point(52, 19);
			this.Nametxt.Name = "Nametxt";
			this.Nametxt.Size = new System.Drawing.Size(113, 21);
			this.Nametxt.TabIndex = 0;
			this.Nametxt.Text = "";
			this.Nametxt.TextChanged += new System.EventHandler(this.Nametxt_TextChanged);
			//
			// tabPage2
			//
			this.tabPage2.Controls.AddRange(new System.Windows.Forms.Control[] {
																				   this.ManageAreatxt,
																				   this.label15,
																				   this.Emailtxt,
																				   this.label14,
																				   this.InPartytxt,
																				   this.label13,
																				   this.Bptxt,
																				   this.label12,
																				   this.Mobiletxt,
																				   this.label11,
																				   this.HPtxt,
																				   this.label10,
																				   this.OPtxt,
																				   this.label9,
																				   this.HAtxt,
																				   this.label8,
																				   this.OAtxt,
																				   this.label7});
			this.tabPage2.Location = new System.Drawing.Point(4, 21);
			this.tabPage2.Name = "tabPage2";
			this.tabPage2.Size = new System.Drawing.Size(329, 322);
			this.tabPage2.TabIndex = 1;
			this.tabPage2.Text = "联系办法";
			//
			// ManageAreatxt
			//
			this.ManageAreatxt.Location = new System.Drawing.Point(74, 239);
			this.ManageAreatxt.Multiline = true;
			this.ManageAreatxt.Name = "ManageAreatxt";
			this.ManageAreatxt.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.ManageAreatxt.Size = new System.Drawing.Size(224, 60);
			this.ManageAreatxt.TabIndex = 17;
			this.ManageAreatxt.Text = "";
			this.ManageAreatxt.TextChanged += new System.EventHandler(this.LoginNametxt_TextChanged);
			//
			// label15
			//
			this.label15.AutoSize = true;
			this.label15.Location = new System.Drawing.Point(18, 239);
			this.label15.Name = "label15";
			this.label15.Size = new System.Drawing.Size(54, 14);
			this.label15.TabIndex = 16;
			this.label15.Text = "工作范围";
			//
			// label14
			//
			this.label14.AutoSize = true;
			this.label14.Location = new System.Drawing.Point(18, 219);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(54, 14);
			this.label14.TabIndex = 14;
			this.label14.Text = "电子邮件";
			//
			// label13
			//
			this.label13.AutoSize = true;
			this.label13.Location = new System.Drawing.Point(18, 192);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(54, 14);
			this.label13.TabIndex = 12;
			this.label13.Text = "个人主页";
			//
			// label12
			//
			this.label12.AutoSize = true;
			this.label12.Location = new System.Drawing.Point(43, 166);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(29, 14);
			this.label12.TabIndex = 10;
			this.label12.Text = "传呼";
			//
			// label11
			//
			this.label11.AutoSize = true;
			this.label11.Location = new System.Drawing.Point(43, 139);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(29, 14);
			this.label11.TabIndex = 8;
			this.label11.Text = "手机";
			//
			// label10
			//
			this.label10.AutoSize = true;
			this.label10.Location = new System.Drawing.Point(18, 111);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(54, 14);
			this.label10.TabIndex = 6;
			this.label10.Text = "家庭电话";
			//
			// OPtxt
			//
			this.OPtxt.Location = new System.Drawing.Point(74, 76);
			this.OPtxt.Name = "OPtxt";
			this.OPtxt.Size = new System.Drawing.Size(224, 21);
			this.OPtxt.TabIndex = 5;
			this.OPtxt.Text = "";
			this.OPtxt.TextChanged += new System.EventHandler(this.LoginNametxt_TextChanged);
			//
			// label9
			//
			this.label9.AutoSize = true;
			this.label9.Location = new System.Drawing.Point(18, 83);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(54, 14);
			this.label9.TabIndex = 4;
			this.label9.Text = "办公电话";
			//
			// HAtxt
			//
			this.HAtxt.Location = new System.Drawing.Point(73, 47);
			this.HAtxt.Name = "HAtxt";
			this.HAtxt.Size = new System.Drawing.Size(225, 21);
			this.HAtxt.TabIndex = 3;
			this.HAtxt.Text = "";
			this.HAtxt.TextChanged += new System.EventHandler(this.LoginNametxt_TextChanged);
			//
			// label8
			//
			this.label8.AutoSize = true;
			this.label8.Location = new System.Drawing.Point(18, 54);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(54, 14);
			this.label8.TabIndex = 2;
			this.label8.Text = "家庭地址";
			//
			// label7
			//
			this.label7.AutoSize = true;
			this.label7.Location = new System.Drawing.Point(18, 26);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(54, 14);
			this.label7.TabIndex = 0;
			this.label7.Text = "办公地址";
			//
			// CloseBtn
			//
			this.CloseBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.CloseBtn.Location = new System.Drawing.Point(184, 358);
			this.CloseBtn.Name = "CloseBtn";
			this.CloseBtn.TabIndex = 13;
			this.CloseBtn.Text="取消";
			this.CloseBtn.Click += new System.EventHandler(this.CloseBtn_Click);
			//
			// ApplyBtn
			//
			this.ApplyBtn.Enabled = false;
			this.ApplyBtn.Location = new System.Drawing.Point(264, 358);
			this.ApplyBtn.Name = "ApplyBtn";
			this.ApplyBtn.TabIndex = 14;
			this.ApplyBtn.Text = "应用(&A)";
			this.ApplyBtn.Click += new System.EventHandler(this.ApplyBtn_Click);
			//
			// UserAttrForm
			//
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.CancelButton = this.CloseBtn;
			this.ClientSize = new System.Drawing.Size(351, 388);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.ApplyBtn,
																		  this.CloseBtn,
																		  this.SureBtn,
																		  this.tabControl1});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.Name = "UserAttrForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "人员属性";
			this.Load += new System.EventHandler(this.UserAttrForm_Load);
			this.tabControl1.ResumeLayout(false);
			this.tabPage1.ResumeLayout(false);
			this.tabPage2.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		/// <summary>
		/// 创建部门下拉列表
		/// </summary>
		private void CreateDeptList(){
			// Items and Tag are built in step: the nth kept row adds the nth combo item and the
			// nth ID in Tag, e.g. rows with IDs 3 and 8 give Tag "3*8*" and items at indexes 0 and
			// 1.
			string DeptIdTag="";//部门ID的标记
			SysManager.IdCardService.IdCardService XS=new SysManager.IdCardService.IdCardService();
			XS.Url=WebServiceUrl +"/IdCardService.asmx";
			DataSet Xds=XS.SelectDeptInfo(0,-1,PWD);
			foreach (DataRow Xrow in Xds.Tables["sp_select_DeptInfo"].Rows){
   				// Rows whose first column is null add neither an item nor an ID, so the index
   				// pairing stays aligned.
   				if (!(Xrow.IsNull(0))){
 					DeptIdTag=DeptIdTag.Trim() + Xrow["DeptId"].ToString().Trim() + "*";
 					DeptList.Items.Add(Xrow["DeptName"].ToString().Trim());
				}
			}
			//set tag
			DeptList.Tag=DeptIdTag;
		}
		/// <summary>
		/// 创建职位下拉列表
		/// </summary>
		private void CreateJobList(){
			// Same scheme as CreateDeptList, building JobList items and its Tag.
			string JobIdTag="";//职位ID的标记
			SysManager.IdCardService.IdCardService JS=new SysManager.IdCardService.IdCardService();
			JS.Url=WebServiceUrl +"/IdCardService.asmx";
			DataSet Jds=JS.SelectJobInfo(0,-1,PWD);
			foreach (DataRow Jrow in Jds.Tables["sp_select_JobInfo"].Rows){
				if (!(Jrow.IsNull(0))){
					JobIdTag=JobIdTag.Trim() + Jrow["JobId"].ToString().Trim() + "*";
					JobList.Items.Add(Jrow["JobName"].ToString().Trim());
				}
			}
			//set tag
			JobList.Tag=JobIdTag;
		}

		/// <summary>
		/// 返回DeptId下标
		/// </summary>
		private int GetDeptIndex(string DeptIdStr){
			// The default of 0 means an ID not found in Tag selects the first department instead
			// of leaving the list unselected.
			int DeptIndex=0;
			int i=-1;
			string[] strTag;
			string strtag=DeptList.Tag.ToString().Trim();

			// Splitting "3*8*" gives "3", "8", ""; i counts piece positions, so searching for "8"
			// returns 1, the index of the matching combo item, and the empty trailing piece is
			// skipped.
			strTag =strtag.Split('*');
			foreach (string Forstr in strTag){
				i++;
				if (!(Forstr.Trim().Length==0)){
					if (Forstr.Trim() == DeptIdStr.Trim()){
						DeptIndex=i;
						break;
					}
				}
			}
			return(DeptIndex);
		}
		/// <summary>
		/// 返回JobId下标
		/// </summary>
		private int GetJobIndex(string JobIdStr){
			// Same lookup as GetDeptIndex against JobList.Tag; an unknown JobId also gives 0.
			int JobIndex=0;
			int j=-1;
			string[] strTag;
			string strtag=JobList.Tag.ToString().Trim();

			strTag =strtag.Split('*');
			foreach (string Forstr in strTag){
				j++;
				if (!(Forstr.Trim().Length==0)){
					if (Forstr.Trim() == JobIdStr.Trim()){
						JobIndex=j;
						break;
					}
				}

			}
			return(JobIndex);
		}

		/// <summary>
		/// 读取属性详细信息
		/// </summary>
		private void ReadUserInfo(){
			// Setting Text and SelectedIndex here fires the change handlers, which is why
			// UserAttrForm_Load resets Apply and the flags afterwards.
			SysManager.SysManagerService.SysManagerService XS=new SysManager.SysManagerService.SysManagerService();
			XS.Url=WebServiceUrl + "/SysManagerService.asmx";
			DataSet ds=XS.SelectUserAllInfoByUserId(UserId,PWD);
			foreach (DataRow row in ds.Tables["sp_select_UserAllInfoByUserId"].Rows){
				if (!(row.IsNull(0))){
					Nametxt.Text=row["Name"].ToString().Trim();
					string Sex=row["Sex"].ToString().Trim();
					// Any text other than the first two items selects the blank third item at
					// index 2, which fails the required-field check on save.
					if (Sex.Trim()=="男"){
						SexList.SelectedIndex=0;
					}
					else{
						if (Sex.Trim()=="女"){
							SexList.SelectedIndex=1;

						}
						else{
							SexList.SelectedIndex=2;
						}
					}
					EduLeveltxt.Text=row["EduLevel"].ToString().Trim();
					Nationtxt.Text=row["Nation"].ToString().Trim();
					NativePlacetxt.Text=row["NativePlace"].ToString().Trim();
					Nicktxt.Text=row["Nick"].ToString().Trim();
					Ranktxt.Text=row["Rank"].ToString().Trim();
					BeginWorkTimetxt.Text=row["BeginWorkTime"].ToString().Trim();
					NowWorkTimetxt.Text=row["NowWorkTime"].ToString().Trim();
					InPartytxt.Text=row["InParty"].ToString().Trim();
					BirthDaytxt.Text=row["BirthDay"].ToString().Trim();
					ManageAreatxt.Text=row["ManageArea"].ToString().Trim();
					// Depends on CreateDeptList and CreateJobList having run, since the indexes
					// come from the lists' Tag strings.
					DeptList.SelectedIndex=GetDeptIndex(row["DeptId"].ToString().Trim());
					JobList.SelectedIndex=GetJobIndex(row["JobId"].ToString().Trim());
					OAtxt.Text=row["OfficeAddress"].ToString().Trim();
					OPtxt.Text=row["OfficePhone"].ToString().Trim();
					HAtxt.Text=row["HomeAddress"].ToString().Trim();
					HPtxt.Text=row["HomePhone"].ToString().Trim();
					Mobiletxt.Text=row["Mobile"].ToString().Trim();
					Bptxt.Text=row["Bp"].ToString().Trim();
					Emailtxt.Text=row["Email"].ToString().Trim();

					LoginNametxt.Text=row["LoginName"].ToString().Trim();
					// The key is stored as bytes and decoded with the system default code page,
					// the same encoding UpdateUserInfo uses when writing it back.
					LoginKeytxt.Text=Encoding.Default.GetString((byte[])row["LoginKey"]).Trim();
					// Copying the key into the confirm box keeps the password match check passing
					// until one of the two boxes is edited.
					SureKeytxt.Text=LoginKeytxt.Text;
					//记录部门改变之前的部门
					DeptNameIndex=DeptList.SelectedIndex;
				}
			}
		}

		private void CloseBtn_Click(object sender, System.EventArgs e){
			this.Close();
		}

		private void UserAttrForm_Load(object sender, System.EventArgs e){

			// The lists are filled before ReadUserInfo because it selects entries by index from
			// their Tag strings.
			CreateDeptList();
			CreateJobList();
			//读取属性详细信息
			ReadUserInfo();
			this.Cursor=Cursors.Default;
			// Loading the fields enabled Apply through the change handlers, so Apply and the flags
			// are reset only after ReadUserInfo.
			ApplyBtn.Enabled=false;
			DeptChange=false;
			//--由于destroy的时候触发textchange 所以安排在最后--//
			NameChange=false;
			//准备参数
			SysManager.NodeClass n=new SysManager.NodeClass();
			// Reads the NodeClass stored on the owner's selected tree node; when its Type is not 7
			// the form is view-only: OK and Apply are hidden and Cancel moves to Apply's position.
			n=(SysManager.NodeClass)(ParentFm.LeftTree.SelectedNode.Tag);
			if (!(n.Type==7)){
				//参数,控件      
				SureBtn.Visible=false;
				ApplyBtn.Visible=false;
				CloseBtn.Left=ApplyBtn.Left;
				CloseBtn.Top=ApplyBtn.Top;
			}
		}

		/// <summary>
		/// Only the name box sets NameChange, which tells UpdateUserInfo to rename the owner's list
		/// item.
		/// </summary>
		private void Nametxt_TextChanged(object sender, System.EventArgs e){
			NameChange=true;
			ApplyBtn.Enabled=true;
		}

		/// <summary>
		/// Shared handler wired to nearly every other field, including both drop-downs' selection
		/// changes; it only enables Apply.
		/// </summary>
		private void LoginNametxt_TextChanged(object sender, System.EventArgs e){
			ApplyBtn.Enabled=true;
		}

		private void ApplyBtn_Click(object sender, System.EventArgs e){
			//必填项为空 密码与确认密码不符 修改后系统提示更新成功 如果部门改变则关闭子窗口
			if (Nametxt.Text.Trim().Length==0 || SexList.Text.Trim().Length==0 || DeptList.Text.Trim().Length==0 || JobList.Text.Trim().Length==0 || LoginNametxt.Text.Trim().Length==0){
				MessageBox.Show("红色显示处为必填项,不能为空.","系统提示",MessageBoxButtons.OK,MessageBoxIcon.Stop);
				return;
			}
			if (LoginKeytxt.Text.Trim() != SureKeytxt.Text.Trim()){
				MessageBox.Show("两次输入的密码不一致,修改失败.","系统提示",MessageBoxButtons.OK,MessageBoxIcon.Stop);
				return;
			}
			// UpdateUserInfo returns the service's result: -1 means the login name is taken, 0 a
			// server-side failure, and any other value is treated as success.
			switch (UpdateUserInfo()){
					//登录名称不可用
				case -1 :MessageBox.Show("该登录名称已经有人使用，请换一个登录名称.","系统提示",MessageBoxButtons.OK,MessageBoxIcon.Stop);
					return;
					//后台处理错误
				case 0: MessageBox.Show("后台处理错误,请稍候再试.","系统提示",MessageBoxButtons.OK,MessageBoxIcon.Stop);
					return;
					//修改成功
				default:ApplyBtn.Enabled=false;
					MessageBox.Show("恭喜恭喜:用户信息修改成功.","系统提示",MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
					//如果部门改变则关闭子窗口
					if (DeptChange){
						this.Close();
					}
					break;
			}
		}

		/// <summary>
		/// 从Tag中获取部门ID
		/// </summary>
		private int GetDeptIdFromTag(){
			// Maps the selected index back to an ID by walking the same split Tag; with nothing
			// selected (index -1) no piece matches and 0 is returned, and int.Parse throws if a
			// stored ID is not an integer.
			int DeptId=0;
			int i=-1;
			string[] strTag;
			string strtag=DeptList.Tag.ToString();
			strTag =strtag.Split('*');
			foreach (string Forstr in strTag){
				i++;
				if (!(Forstr.Trim().Length==0)){
					if (i==DeptList.SelectedIndex){
						DeptId=int.Parse(Forstr.Trim());
						break;
					}
				}

			}
			return(DeptId);
		}
		/// <summary>
		/// 从Tag中获取职位ID
		/// </summary>
		private int GetJobIdFromTag(){
			// Same lookup as GetDeptIdFromTag, reading JobList and its Tag.
			int JobId=0;
			int j=-1;
			string[] strTag;
			string strtag=JobList.Tag.ToString();
			strTag =strtag.Split('*');
			foreach (string Forstr in strTag){
				j++;
				if (!(Forstr.Trim().Length==0)){
					if (j==JobList.SelectedIndex){
						JobId=int.Parse(Forstr.Trim());
						break;
					}
				}

			}
			return(JobId);
		}
		/// <summary>
		/// 修改属性详细信息
		/// </summary>
		private int UpdateUserInfo(){
			SysManager.SysManagerService.UserInfo UI=new SysManager.SysManagerService.UserInfo();
			UI.UserId=UserId;
			UI.Name=Nametxt.Text.Trim();
			// Reads the item at SelectedIndex, so a sex must be selected; the callers'
			// required-field check ensures a non-blank one.
			UI.Sex=SexList.Items[SexList.SelectedIndex].ToString().Trim();
			UI.BirthDay=BirthDaytxt.Text.Trim();
			UI.DeptId=GetDeptIdFromTag();
			UI.JobId=GetJobIdFromTag();
			UI.OfficeAddress=OAtxt.Text.Trim();
			UI.OfficePhone=OPtxt.Text.Trim();
			UI.HomeAddress=HAtxt.Text.Trim();
			UI.HomePhone=HPtxt.Text.Trim();
			UI.Mobile=Mobiletxt.Text.Trim();
			UI.Bp=Bptxt.Text.Trim();
			UI.InParty=InPartytxt.Text.Trim();
			UI.Email=Emailtxt.Text.Trim();
			UI.Rank=Ranktxt.Text.Trim();
			UI.BeginWorkTime=BeginWorkTimetxt.Text.Trim();
			UI.NowWorkTime=NowWorkTimetxt.Text.Trim();
			UI.EduLevel=EduLeveltxt.Text.Trim();
			UI.Nick=Nicktxt.Text.Trim();
			UI.Nation=Nationtxt.Text.Trim().Trim();
			UI.ManageArea=ManageAreatxt.Text.Trim();
			UI.NativePlace=NativePlacetxt.Text.Trim();
			UI.LoginName=LoginNametxt.Text.Trim();
			// Encoded with the same default code page ReadUserInfo uses to decode the stored key.
			UI.LoginKey=Encoding.Default.GetBytes(LoginKeytxt.Text.Trim());
			SysManager.SysManagerService.SysManagerService XS=new SysManager.SysManagerService.SysManagerService();
			XS.Url=WebServiceUrl + "/SysManagerService.asmx";
			int result=XS.UpdateUserInfo(UI,PWD);
			// Only a positive result touches the owner form, so a failed save leaves its list as
			// it was.
			if (result>0){
				//Name改变
				if (NameChange){
					// Works on RightList.SelectedItems[0] and also writes the new name into the
					// NodeClass held in that item's Tag.
					ParentFm.RightList.SelectedItems[0].Text=Nametxt.Text.Trim();
					SysManager.NodeClass df=new SysManager.NodeClass();
					df=(SysManager.NodeClass)(ParentFm.RightList.SelectedItems[0].Tag);
					df.Name=Nametxt.Text.Trim();
					ParentFm.RightList.SelectedItems[0].Tag=df;
				}
				//部门改变,需要删除
				int selectDeptIndex=DeptList.SelectedIndex;
				// Compares the current index with the one recorded after loading, e.g. loaded at 2
				// and now 4 sets DeptChange to true.
				if (DeptNameIndex==selectDeptIndex){
					DeptChange=false;
				}
				else{
					DeptChange=true;
				}
				if (DeptChange){
					// Removes the user's item from the owner's list; ApplyBtn_Click then closes
					// the dialog, and SureBtn_Click closes it anyway.
					ParentFm.RightList.SelectedItems[0].Remove();
				}
			}
			return(result);
		}

		/// <summary>
		/// OK saves only when Apply is enabled, meaning something changed since loading or the last
		/// save. A failed save returns and keeps the dialog open, and any other result falls
		/// through to Close.
		/// </summary>
		private void SureBtn_Click(object sender, System.EventArgs e){
			//--如果修改过数据，则需要一定的处理过程
			if (ApplyBtn.Enabled){
				//必填项为空 密码与确认密码不符
				if (Nametxt.Text.Trim().Length==0 || SexList.Text.Trim().Length==0 || DeptList.Text.Trim().Length==0 || JobList.Text.Trim().Length==0 || LoginNametxt.Text.Trim().Length==0){
					MessageBox.Show("红色显示处为必填项,不能为空.","系统提示",MessageBoxButtons.OK,MessageBoxIcon.Stop);
					return;
				}
				if (LoginKeytxt.Text.Trim() != SureKeytxt.Text.Trim()){
					MessageBox.Show("两次输入的密码不一致,修改失败.","系统提示",MessageBoxButtons.OK,MessageBoxIcon.Stop);
					return;
				}
				switch (UpdateUserInfo()){
						//登录名称不可用
    					case -1 :MessageBox.Show("该登录名称已经有人使用，请换一个登录名称.","系统提示",MessageBoxButtons.OK,MessageBoxIcon.Stop);
						return;
						//后台处理错误
    					case 0: MessageBox.Show("后台处理错误,请稍候再试.","系统提示",MessageBoxButtons.OK,MessageBoxIcon.Stop);
						return;
					}
			}
			this.Close();
		}

		private void DeptList_SelectedValueChanged(object sender, System.EventArgs e){
		}

		private void DeptList_SelectedIndexChanged(object sender, System.EventArgs e){
			DeptChange=true;
			ApplyBtn.Enabled=true;
		}

	}
}

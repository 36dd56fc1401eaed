using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using VidioRoom.SysManagerService;
using VidioRoom.IdCardService;
using System.Runtime.InteropServices;
using System.Data;
using System.Xml;
using SysManager;

namespace VidioRoom
{
	/// <summary>
	/// MainForm 的摘要说明。
	/// </summary>
	public partial class MainForm : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.StatusBar bar;
		private System.Windows.Forms.StatusBarPanel statusBarPanel1;
		private System.Windows.Forms.StatusBarPanel statusBarPanel2;
		private System.Windows.Forms.StatusBarPanel statusBarPanel3;
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.MenuItem menuItem1;
		private System.Windows.Forms.MenuItem menuItem2;
		private System.Windows.Forms.MenuItem menuItem3;
		private System.Windows.Forms.MenuItem menuItem4;
		private System.Windows.Forms.MenuItem menuItem5;
		private System.Windows.Forms.MenuItem menuItem6;
		private System.Windows.Forms.MenuItem menuItem7;
		private System.Windows.Forms.MenuItem menuItem8;
		private int PurviewId=0;
		private int CurManagerId=0;
		private string CurManagerKey;

		private string WebServiceUrl;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.PictureBox pictureBox2;
		private System.Windows.Forms.PictureBox pictureBox3;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.TextBox StuNumtxt;
		private System.Windows.Forms.TextBox StuNametxt;
		private System.Windows.Forms.TextBox Balancetxt;
		private System.Windows.Forms.Button ChooseBtn;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.TextBox Depttxt;
		private System.Windows.Forms.TextBox Jobtxt;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.TextBox Sextxt;
		private System.Windows.Forms.Splitter splitter1;
		private System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.ComboBox SeatBox;
		private System.Windows.Forms.ColumnHeader columnHeader7;
		private System.Windows.Forms.ColumnHeader columnHeader8;
		private System.Windows.Forms.ColumnHeader columnHeader9;
		private System.Windows.Forms.ImageList imageList2;
		private System.Windows.Forms.ListView BorrowList;
		private System.Windows.Forms.ContextMenu contextMenu1;
		private System.Windows.Forms.MenuItem menuItem10;
		private System.Windows.Forms.MenuItem menuItem11;
		private System.Windows.Forms.MenuItem menuItem12;
		private System.Windows.Forms.MenuItem menuItem13;
		private System.Windows.Forms.MenuItem AttrItem;
		private System.Windows.Forms.MenuItem ViewItem;
		private System.Windows.Forms.ImageList imageList3;
		private System.Windows.Forms.Button OutBtn;
		private System.Windows.Forms.Button InBtn;
		private System.Windows.Forms.ContextMenu contextMenu2;
		private System.Windows.Forms.MenuItem DelTmpItem;
		private System.Windows.Forms.ListView SeatList;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader6;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		private System.Windows.Forms.ColumnHeader columnHeader3;
		private System.Windows.Forms.ColumnHeader columnHeader4;
		private System.Windows.Forms.ColumnHeader columnHeader5;
        private System.Windows.Forms.MenuItem menuItem9;

        //软件使用次数
        private int UseTimes = 0;
        //口令私钥
        private byte[] PWD = System.Text.Encoding.Default.GetBytes(@"SERVICE-KEY-PLACEHOLDER");


		public MainForm()
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();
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


		[DllImport("shell32.dll")]
		public static extern int ShellExecute(IntPtr hwnd,string lpOperation,string lpFile,string lpParameters,string lpDirectory,long nShowCmd);

		/// <summary>
		/// 应用程序的主入口点。
		/// </summary>
		[STAThread]
		static void Main() 
		{
			Application.Run(new MainForm());
		}


		/// <summary>
		/// Fills SeatList from the service. ImageIndex 0 marks a free seat, 1 an occupied one and 2
		/// a seat marked unusable. Only seats with ImageIndex 0 go into SeatBox.
		/// </summary>
		private void CreateSeatList()
		{
			string WebServiceUrl=this.WebServiceUrl+"/SysManagerService.asmx";
			SysManagerService.SysManagerService id=new SysManagerService.SysManagerService();
			id.Url=WebServiceUrl;
			DataSet ds=id.SelectSpeechSeatInfo(PurviewId,PWD);
			string SpeechIds="";
			int delmark;
			foreach (DataRow row in ds.Tables["sp_select_SpeechSeat"].Rows)
			{	
				if (!row.IsNull(0))
				{				
					ListViewItem item=new ListViewItem();
					item.Tag=row["SpeechId"].ToString().Trim();
					item.Text=row["Name"].ToString().Trim();
					int stuid=int.Parse(row["StuId"].ToString().Trim());
					if (stuid==0)
					{
						delmark=int.Parse(row["DelMark"].ToString().Trim());
						// A free seat with a nonzero DelMark is listed but never offered in
						// SeatBox.
						if (delmark==0)
						{
							item.ImageIndex=0;
							SeatBox.Items.Add(row["Name"].ToString().Trim());
							SpeechIds=SpeechIds+row["SpeechId"].ToString().Trim()+"*";
						}
						else
						{
							item.ImageIndex=2;
						}
						// Five empty columns keep SubItems[1] to [5] present, so check-in can
						// write the holder's details later without adding columns.
						item.SubItems.Add("");
						item.SubItems.Add("");
						item.SubItems.Add("");
						item.SubItems.Add("");
						item.SubItems.Add("");
					}
					else
					{
						// An occupied seat costs one extra service call to fetch its holder.
						DataSet ds1=id.SelectStudentByStuId(stuid,PWD);
						foreach (DataRow row1 in ds1.Tables["sp_select_StudentByStuId"].Rows)
						{
							if (!row1.IsNull(0))
							{
								item.ImageIndex=1;
								item.SubItems.Add(row1["StuNum"].ToString().Trim());
								item.SubItems.Add(row1["StuName"].ToString().Trim());
								item.SubItems.Add(row1["DeptName"].ToString().Trim());							
								item.SubItems.Add(row1["JobName"].ToString().Trim());
								item.SubItems.Add(row["InTime"].ToString().Trim());
							}
						}
					}	
					SeatList.Items.Add(item);
				}
			}
			SeatBox.Tag=SpeechIds;
			if (SeatBox.Items.Count>0)
			{
				SeatBox.SelectedIndex=0;
			}
		}




		/// <summary>
		/// Builds five dash-separated groups from the machine serial multiplied by 1, 2, 5 and 3.
		/// Each group falls back to a fixed digit string when the product's decimal form is too
		/// short. For example, a serial of 12345678901 has 11 digits, so the first group is
		/// Substring(3,4), which is "4567".
		/// </summary>
		private static string CreateSerialNumber()
		{
			string SerialNumber="";

			//初始化封装类
			byte[] PWD=System.Text.Encoding.Default.GetBytes(@"{" +
				"CONTROL-KEY-PLACEHOLDER}");
			CalveDor.SuperControl sc=new CalveDor.SuperControl(PWD);

			//机器系列号
			long MachineID=sc.GetSerialNumber();

			string str1="";
			string str2="";
			string str3="";
			string str4="";
			string str5="";
			long Flag;
			string Result;

			Flag=MachineID;		
			Result=Flag.ToString().Trim();
			if (Result.Length>10)
			{
				str1=Result.Substring(3,4);
			}
			else
			{
				str1="79287";
			}
			
			Flag=MachineID*2;		
			Result=Flag.ToString().Trim();
			if (Result.Length>5)
			{
				str2=Result.Substring(2,3);
			}
			else
			{
				str2="376";
			}

			Flag=MachineID*5;		
			Result=Flag.ToString().Trim();
			if (Result.Length>12)
			{
				str3=Result.Substring(6,4);
			}
			else
			{
				str3="4998";
			}
			
			Flag=MachineID*3;		
			Result=Flag.ToString().Trim();
			if (Result.Length>15)
			{
				str4=Result.Substring(3,6);
			}
			else
			{
				str4="296745";
			}

			Flag=MachineID*3;		
			Result=Flag.ToString().Trim();
			if (Result.Length>9)
			{
				str5=Result.Substring(3,3);
			}
			else
			{
				str5="836";
			}

			SerialNumber=str1+"-"+str2+"-"+str3+"-"+str4+"-"+str5;
			return SerialNumber;
		}


		private static string CreateRegisterKey(string SerialNumber)
		{
			string RegisterKey="";

			// Needs at least five dash-separated parts, otherwise m[4] is out of range. A part
			// that does not parse counts as 3.
			string[] n=SerialNumber.Split(new Char[]{'-'}); 

			long[] m=new long[n.Length];
			for(int i=0;i<n.Length;i++)
			{		
				try
				{
					m[i]=long.Parse(n[i]);
				}
				catch
				{
					m[i]=3;
				}
			}

			long a1;
			long a2;
			long a3;
			long a4;
			long a5;

			a1=m[2]*m[1]-m[3];
			if (a1<0)
			{
				a1=-1*a1;
			}

			a2=m[3]*m[4]+m[2]-m[1];
		
			a3=m[4]-2*m[1]+m[2]-m[3];	
			if (a3<0)
			{
				a3=-1*a3;
			}

			a4=3*m[1]-m[3]+m[4]-m[2];	
			if (a4<0)
			{
				a4=-1*a4;
			}

			a5=4*m[2]-2*m[3]*m[4]+m[1];		
			if (a5<0)
			{
				a5=-1*a5;
			}

			RegisterKey=a1.ToString().Trim()+"-"+a2.ToString().Trim()+"-"+a3.ToString().Trim()+"-"+a4.ToString().Trim()+"-"+a5.ToString().Trim();
			return RegisterKey;
		}

		/// <summary>
		/// Stores "serial/count$date", encrypted, in a file under the system directory. giveNum
		/// parses the count between '/' and '$'.
		/// </summary>
		private static void writepwd(int UseTimes,string curSysTime)
		{
			//初始化封装类
			byte[] PWD1=System.Text.Encoding.Default.GetBytes(@"{" +
				"CONTROL-KEY-PLACEHOLDER}");
			CalveDor.SuperControl sc=new CalveDor.SuperControl(PWD1);
			string[] mySystemDir = sc.GetSystemDir("127.0.0.1");
			string systemdir=mySystemDir[0]+"\\vxdassi.dll";
			string WriteStr="";
			WriteStr=CreateSerialNumber()+"/"+UseTimes.ToString().Trim()+"$"+curSysTime;
			byte[] WriteByte=System.Text.Encoding.Default.GetBytes(WriteStr);
			WriteByte=sc.EncryptTo(WriteByte,sc.CreateKey("SchoolName","BackCode"));

			// Attributes are reset to Normal because File.Create refuses to overwrite a hidden
			// file.
			if (System.IO.File.Exists(systemdir))
			{
				System.IO.File.SetAttributes(systemdir,System.IO.FileAttributes.Normal);
			}

			System.IO.FileStream fsw=System.IO.File.Create(systemdir);
			fsw.Write(WriteByte,0,WriteByte.Length);
			fsw.Close();
			// Both timestamps are set to sc.GetSysTime() rather than the time of writing.
			if (System.IO.File.Exists(systemdir))
			{
				System.DateTime dtime=sc.GetSysTime();
				System.IO.File.SetCreationTime(systemdir,dtime);
				System.IO.File.SetLastWriteTime(systemdir,dtime);
			}
		}

		/// <summary>
		/// Adds one to the launch count on every start and decides whether to show the registration
		/// dialog.
		/// </summary>
		private void giveNum()
		{
			//初始化封装类
			byte[] PWD1=System.Text.Encoding.Default.GetBytes(@"{" +
				"CONTROL-KEY-PLACEHOLDER}");
			CalveDor.SuperControl sc=new CalveDor.SuperControl(PWD1);
			string[] mySystemDir = sc.GetSystemDir("127.0.0.1");
			string systemdir=mySystemDir[0]+"\\vxdassi.dll";		

			string curDate=System.DateTime.Now.Date.ToShortDateString().Trim();					
						
			if (System.IO.File.Exists(systemdir))
			{
				System.IO.File.SetAttributes(systemdir,System.IO.FileAttributes.Hidden);
				System.IO.FileStream fsr=System.IO.File.Open(systemdir,System.IO.FileMode.Open);
				byte[] ReadByte=new byte[fsr.Length];
				fsr.Read(ReadByte,0,ReadByte.Length);
				fsr.Close();
				byte[] PWD=sc.DecryptTo(ReadByte,sc.CreateKey("SchoolName","BackCode")); 

				string ReadStr=System.Text.Encoding.Default.GetString(PWD);
				// Takes the text between the first '/' and the first '$' as the stored count.
				string tempUse=ReadStr.Substring(ReadStr.IndexOf("/")+1,ReadStr.IndexOf("$")-ReadStr.IndexOf("/")-1);
				UseTimes=int.Parse(tempUse);
			}	
			UseTimes++;
			// On the first launch the file is written now, so the unconditional open below finds
			// it.
			if (!System.IO.File.Exists(systemdir))
			{
				writepwd(UseTimes,curDate);
			}

				
			//保密文技术	

			System.IO.FileStream fsr1=System.IO.File.Open(systemdir,System.IO.FileMode.Open);
			byte[] ReadByte1=new byte[fsr1.Length];
			fsr1.Read(ReadByte1,0,ReadByte1.Length);
			fsr1.Close();

			System.IO.File.SetAttributes(systemdir,System.IO.FileAttributes.Hidden);

			byte[] PWDWMW=sc.DecryptTo(ReadByte1,sc.CreateKey("SchoolName","BackCode")); 
			string ReadStrWMW=System.Text.Encoding.Default.GetString(PWDWMW);
			string CheckHW=ReadStrWMW.Substring(ReadStrWMW.IndexOf("$")+1,ReadStrWMW.Length-ReadStrWMW.IndexOf("$")-1);
			// The text after '$' is compared as a whole. Only this exact value disables
			// registration without showing the dialog.
			if (CheckHW.CompareTo("mrCsharp's FinalFile")==0)
			{
				menuItem9.Enabled=false;
			}
			else
			{
				// The count is stored again only up to 50. Past that the file keeps 50, so every
				// later launch reads 50 and shows 51. The dialog still opens on every launch.
				if (UseTimes<=50)
				{
					writepwd(UseTimes,curDate);

				}
				string SerialNumber;
				SerialNumber=CreateSerialNumber();
				RegistForm rf=new RegistForm(UseTimes,SerialNumber);
				rf.ShowDialog();
				if (rf.isOk)
				{
					menuItem9.Enabled=false;
				}
				
			}

			if (System.IO.File.Exists(systemdir))
			{
				System.DateTime dtime=sc.GetSysTime();
				System.IO.File.SetCreationTime(systemdir,dtime);
				System.IO.File.SetLastWriteTime(systemdir,dtime);
			}

		}


		/// <summary>
		/// The form stays hidden until configuration and login succeed. The seat list loads before
		/// Show, and the trial check runs after it, so the dialog opens over the visible form.
		/// </summary>
		private void MainForm_Load(object sender, System.EventArgs e)
		{
			Text+=" - 正式版";
			Hide();
			Width=800;
			Height=600;

			FlashFrm ff=new FlashFrm();
			ff.Show();
			bool getServiceOk=GetWebService();
			// Repeats until System.xml yields a reachable service or the user answers No, which
			// ends the program.
			while (!getServiceOk)
			{

				ff.Hide();
				if (MessageBox.Show("配置文件System.Xml设置错误,无法与总服务器建立连接,系统无法正常启动,请完成配置.",
					"系统提示",MessageBoxButtons.YesNo,MessageBoxIcon.Question)==DialogResult.No)
				{
					getServiceOk=true;
					ff.Close();
					Application.ExitThread();
					return;
				}
				else
				{
					SystemInfo si=new SystemInfo(PWD);
					si.ShowDialog();
					getServiceOk=GetWebService();
				}
			}

			ff.Hide();
			LoginFrm lf=new LoginFrm(WebServiceUrl,PWD);
			lf.ShowDialog();
			this.PurviewId=lf.PurviewId;
			this.CurManagerId=lf.CurManagerId;
			bar.Panels[0].Text="当前地点:"+lf.CurRoomName;
			bar.Panels[1].Text="当前管理员:"+lf.CurManagerName;
			bar.Panels[2].Text="图书馆助手系列软件·欢迎使用·http://www.library-helper.example";			
			this.CurManagerKey=lf.CurManagerKey;

			// A CurManagerId of 0 after the login dialog means no manager logged in, so the
			// program exits.
			if (CurManagerId==0)
			{
				Application.ExitThread();
				return;
			}

			CreateSeatList();

			Show();

			giveNum();
		}


		/// <summary>
		/// The link counts as working only when the service answers 3 to the arguments 1 and 2. Any
		/// exception counts as no connection.
		/// </summary>
		private bool TestLink()
		{
			bool isconnect=true;
			try
			{
				string WebServiceUrl=this.WebServiceUrl;
				SysManagerService.SysManagerService id=new SysManagerService.SysManagerService();
				id.Url=WebServiceUrl+"/SysManagerService.asmx";
				int flag=id.TestLink(1,2,PWD);
				if (flag==3)
				{
					isconnect=true;
				}
				else
				{
					isconnect=false;
				}

			}
			catch
			{
				isconnect=false;
			}

			return isconnect;

		}

		/// <summary>
		/// Reads the service base URL from System.xml next to the executable. If several WebService
		/// elements exist, the last one wins. A missing file returns false without testing the
		/// link.
		/// </summary>
		private bool GetWebService()
		{
			bool isok=true;
			try
			{
				string apppath=Application.StartupPath+"\\System.xml";
				if (!System.IO.File.Exists(apppath))
				{
					return false;
				}			
				FileStream fs=new FileStream(apppath,FileMode.Open);
				XmlTextReader xr=new XmlTextReader(fs);
				// With no resolver, the reader does not fetch external entities or DTDs.
				xr.XmlResolver=null;
				while (!xr.EOF)
				{
					string str="";
					// ReadElementString already moves past the element, so only the else branch
					// needs Read to make progress.
					if (xr.MoveToContent()==XmlNodeType.Element && xr.Name=="WebService")
					{
						str=xr.ReadElementString().Trim();
						this.WebServiceUrl=str;
					}
					else
					{
						xr.Read();
					}
				}	
				xr.Close();
				fs.Close();

				isok=TestLink();
			}
			catch
			{
				isok=false;
			}
			return isok;
		}


		/// <summary>
		/// Fills the holder fields from the first non-null row. It returns true whenever the result
		/// has rows, even if every row is null.
		/// </summary>
		private bool CheckStuNumValid(string StuNum)
		{
			//查询学生信息是否存在
			string WebServiceUrl=this.WebServiceUrl+"/IdCardService.asmx";
			VidioRoom.IdCardService.IdCardService ids=new VidioRoom.IdCardService.IdCardService();
			ids.Url=WebServiceUrl;
			DataSet ds=ids.SelectStudent(1,StuNum,0,PWD);
			if (ds.Tables["sp_select_Student"].Rows.Count>0)
			{
				foreach (DataRow row in ds.Tables["sp_select_Student"].Rows)
				{
					if (!row.IsNull(0))
					{
						StuNametxt.Text=row["StuName"].ToString().Trim();
						Sextxt.Text=row["Sex"].ToString().Trim();
						Depttxt.Text=row["DeptName"].ToString().Trim();
						Jobtxt.Text=row["JobName"].ToString().Trim();
						Balancetxt.Text=row["Balance"].ToString().Trim();
						break;
					}
				}
				return true;
			}
			else
			{
				StuNametxt.Text="";
				Sextxt.Text="";
				Depttxt.Text="";
				Jobtxt.Text="";
				Balancetxt.Text="";

				MessageBox.Show("没有此证件信息,不能完成登记.","系统提示",MessageBoxButtons.OK,MessageBoxIcon.Error);
				return false;
			}
		}
	
		/// <summary>
		/// Column 1 of SeatList holds the card number of the seat's current holder.
		/// </summary>
		private bool CheckIsInRoom(string StuNum)
		{			
			bool isexist=false;
			for (int i=0;i<SeatList.Items.Count;i++)
			{
				if (StuNum==SeatList.Items[i].SubItems[1].Text.Trim())
				{
					isexist=true;
					break;
				}
			}
			return isexist;
		}

		private void StuNumtxt_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// 13 is the Enter key.
			if (e.KeyValue==13)
			{
				// Fields are cleared before the lookup, so a failed lookup leaves no earlier
				// holder's details on screen.
				StuNametxt.Text="";
				Sextxt.Text="";
				Depttxt.Text="";
				Jobtxt.Text="";
				Balancetxt.Text="";

				BorrowList.Items.Clear();
				
				//检查证件号
				string StuNum=StuNumtxt.Text.Trim(); 
				if (StuNum.Length==0)
				{
					MessageBox.Show("请先输入证件号.","系统提示",MessageBoxButtons.OK,MessageBoxIcon.Error);
					StuNumtxt.Text="";
					StuNumtxt.Focus();
					return;
				}
				
				bool isvalid=CheckStuNumValid(StuNum);
				if (!isvalid)
				{
					StuNumtxt.Text="";
					StuNumtxt.Focus();
					return;
				}

				//检查是否入室
				isvalid=CheckIsInRoom(StuNum);
				// A holder already seated may only check out. Otherwise they may pick materials
				// and check in.
				if (isvalid)
				{
					this.DisplayBorrowInfo(StuNum);
					OutBtn.Enabled=true;
					InBtn.Enabled=false;
					ChooseBtn.Enabled=false;
					OutBtn.Focus();
				}
				else
				{
					OutBtn.Enabled=false;
					InBtn.Enabled=true;
					ChooseBtn.Enabled=true;
					ChooseBtn.Focus();
				}


			}

		}

		private void ChooseBtn_Click(object sender, System.EventArgs e)
		{
			DocForm df=new DocForm(WebServiceUrl,PWD,PurviewId);
			df.ShowDialog();
			if (df.IsAbort)
			{
				return;
			}

			int num=df.ChooseDocId.Length;
			int[] br=new int[num];
			br=df.ChooseDocId;
			for (int i=0;i<num;i++)
			{
				bool needadd=true;
				ListViewItem item=new ListViewItem();

				string WebServiceUrl=this.WebServiceUrl+"/SysManagerService.asmx";
				SysManagerService.SysManagerService id=new SysManagerService.SysManagerService();
				id.Url=WebServiceUrl;
				DataSet ds=id.SelectSpeechDocByDocId(br[i],PWD);
				foreach (DataRow row in ds.Tables["sp_select_SpeechDocByDocId"].Rows)
				{
					if (!row.IsNull(0))
					{
						item.ImageIndex=0;
						item.Text=row["DocNum"].ToString().Trim();
						item.SubItems.Add(row["DocName"].ToString().Trim());
						item.SubItems.Add(row["Pos"].ToString().Trim());
						item.Tag=row["DocId"].ToString().Trim();

						// Materials are de-duplicated by DocNum against those already listed.
						for (int j=0;j<this.BorrowList.Items.Count;j++)
						{
							if (this.BorrowList.Items[j].Text.Trim()==item.Text.Trim())
							{
								needadd=false;
								break;
							}
						}
						break;
					}
				}
				if (needadd)
				{
					this.BorrowList.Items.Add(item);
				}
			}
		}

		private void menuItem8_Click(object sender, System.EventArgs e)
		{
			AboutForm af=new AboutForm();
			af.ShowDialog();
		}

		private void menuItem5_Click(object sender, System.EventArgs e)
		{
			ShellExecute(Handle,"open",Application.StartupPath+"\\SuperHelp.CHM","",Application.StartupPath,3);		
		}

		private void menuItem6_Click(object sender, System.EventArgs e)
		{
            System.Diagnostics.Process.Start(@"http://www.library-helper.example");				
		}

		private void menuItem3_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		private void menuItem2_Click(object sender, System.EventArgs e)
		{
			SystemInfo si=new SystemInfo(PWD);
			si.ShowDialog();
		}

		private void contextMenu1_Popup(object sender, System.EventArgs e)
		{
			if (this.SeatList.SelectedItems.Count>0)
			{
				this.ViewItem.Enabled=false;
				this.AttrItem.Enabled=true;
			}
			else
			{
				this.ViewItem.Enabled=true;
				this.AttrItem.Enabled=false;
			}
		}

		private void menuItem10_Click(object sender, System.EventArgs e)
		{
			this.SeatList.View=View.LargeIcon;
		}

		private void menuItem11_Click(object sender, System.EventArgs e)
		{
			this.SeatList.View=View.List;
		}

		private void menuItem12_Click(object sender, System.EventArgs e)
		{
			this.SeatList.View=View.SmallIcon;
		}

		private void menuItem13_Click(object sender, System.EventArgs e)
		{
			this.SeatList.View=View.Details;
		}

		private void contextMenu2_Popup(object sender, System.EventArgs e)
		{
			if (this.BorrowList.SelectedItems.Count>0)
			{
				this.DelTmpItem.Visible=true;
			}
			else
			{
				this.DelTmpItem.Visible=false;
			}
		
		}

		/// <summary>
		/// Tags are copied first because removing items changes SelectedItems while it is being
		/// read.
		/// </summary>
		private void DelTmpItem_Click(object sender, System.EventArgs e)
		{
			int num=this.BorrowList.SelectedItems.Count;

			if (num<1)
			{
				return;
			}
			int[] ss=new int[num];
			for (int i=0;i<num;i++)
			{
				ss[i]=int.Parse(this.BorrowList.SelectedItems[i].Tag.ToString().Trim());
			}//选中的已经存储在临时数组ss了

			for (int i=0;i<num;i++)
			{
				for (int j=0;j<this.BorrowList.Items.Count;j++)
				{
					int tag=int.Parse(this.BorrowList.Items[j].Tag.ToString().Trim());
					if (tag==ss[i])
					{
						this.BorrowList.Items[j].Remove();
						break;
					}
				}
			}
		}

		private void InSpeechRoomNow()
		{			
			if (StuNametxt.Text.Trim().Length==0)
			{
				MessageBox.Show("请先输入证件号.","系统提示",MessageBoxButtons.OK,MessageBoxIcon.Error);
				return;
			}

			//如果没有选资料
			if (this.BorrowList.Items.Count==0)
			{
				if (MessageBox.Show("没有提取任何资料,要继续入室登记吗？","系统提示",
					MessageBoxButtons.YesNo,MessageBoxIcon.Question,
					MessageBoxDefaultButton.Button2)==DialogResult.No)
				{
					return;
				}
			}

			//调用Web-Service完成功能
			string WebServiceUrl=this.WebServiceUrl+"/SysManagerService.asmx";
			SysManagerService.SysManagerService id=new SysManagerService.SysManagerService();
			id.Url=WebServiceUrl;
			//查找座位Id
			int row=-1;
			for (int i=0;i<SeatBox.Items.Count;i++)
			{
				if (SeatBox.Text.Trim()==SeatBox.Items[i].ToString().Trim())
				{
					row=i;
					break;
				}
			}

			if (row==-1)
			{
				MessageBox.Show("此座位已经分配出去,或者已经标记为不能使用,或者没有此座位信息,不能入室","系统提示",MessageBoxButtons.OK,MessageBoxIcon.Error);
				return; 
			}
			string[] ids=SeatBox.Tag.ToString().Trim().Split(new Char[] {'*'});
			int speechid=int.Parse(ids[row].Trim());
			string StuNum=StuNumtxt.Text.Trim();
			int[] DocIds=new int[BorrowList.Items.Count];
			for (int i=0;i<this.BorrowList.Items.Count;i++)
			{
				DocIds[i]=int.Parse(this.BorrowList.Items[i].Tag.ToString().Trim());
			}
			// The service returns one flag per DocId. 0 means that material was not recorded.
			int[] flags=id.UpdateSpeechInRoom(speechid,StuNum,DocIds,PWD);
			int errornum=0;
			for (int i=0;i<DocIds.Length;i++)
			{
				if (flags[i]==0)
				{
					errornum++;
				}
			}
			if (errornum>0)
			{
				MessageBox.Show("后台处理错误,有"+errornum.ToString().Trim()+"条资料没有登记.",
					"系统提示",MessageBoxButtons.OK,MessageBoxIcon.Error);						
			}

			//更新此座位在ListView中的显示
			for (int i=0;i<SeatList.Items.Count;i++)
			{
				int seatinfo=int.Parse(SeatList.Items[i].Tag.ToString().Trim());
				if (seatinfo==speechid)
				{
					SeatList.Items[i].ImageIndex=1;
					SeatList.Items[i].SubItems[1].Text=StuNum;
					SeatList.Items[i].SubItems[2].Text=StuNametxt.Text.Trim();
					SeatList.Items[i].SubItems[3].Text=Depttxt.Text.Trim();
					SeatList.Items[i].SubItems[4].Text=Jobtxt.Text.Trim();
					SeatList.Items[i].SubItems[5].Text=System.DateTime.Now.ToString();
				}
			}		
		
			//更新下拉菜单
			SeatBox.Items.Clear();
			string speechids="";
			for (int i=0;i<SeatList.Items.Count;i++)
			{
				if (SeatList.Items[i].ImageIndex==0)
				{
					speechids=speechids+SeatList.Items[i].Tag.ToString().Trim()+"*";
					SeatBox.Items.Add(SeatList.Items[i].Text.Trim());
				}
			}
			SeatBox.Tag=speechids;
			if (SeatBox.Items.Count>0)
			{
				SeatBox.SelectedIndex=0;
			}
						
			ControlOver();
		}


		private void ControlOver()
		{
			StuNumtxt.Text="";
			StuNametxt.Text="";
			Depttxt.Text="";
			Jobtxt.Text="";
			Sextxt.Text="";
			Balancetxt.Text="";

			BorrowList.Items.Clear();
			StuNumtxt.Focus();

			ChooseBtn.Enabled=false;
			OutBtn.Enabled=false;
			InBtn.Enabled=false;
		}
	
		/// <summary>
		/// Lists the materials recorded for the holder's seat. row here holds a SpeechId, not a
		/// list index.
		/// </summary>
		private void DisplayBorrowInfo(string StuNum)
		{		
			//清空临时资料清单
			BorrowList.Items.Clear();

			//查找座位Id
			int row=-1;
			for (int i=0;i<this.SeatList.Items.Count;i++)
			{
				if (StuNum==SeatList.Items[i].SubItems[1].Text.Trim())
				{
					row=int.Parse(SeatList.Items[i].Tag.ToString().Trim());
					break;
				}
			}

			if (row==-1)
			{
				MessageBox.Show("在现有座位中没有找到该证件的登记信息",
					"系统提示",MessageBoxButtons.OK,MessageBoxIcon.Error);
				return;
			}

			// OutSpeechRoomNow reads this SpeechId back, so this method must run before checkout.
			OutBtn.Tag=row.ToString().Trim();


			//调用Web-Service获取某个学员入室后利用了哪些资料

			string WebServiceUrl=this.WebServiceUrl+"/SysManagerService.asmx";
			SysManagerService.SysManagerService id=new SysManagerService.SysManagerService();
			id.Url=WebServiceUrl;
			DataSet ds=id.SelectSpeechBorrowInfo(row,PWD);
			foreach (DataRow row1 in ds.Tables["sp_select_SpeechBorrowInfoBySpeechId"].Rows)
			{
				if (!row1.IsNull(0))
				{
					ListViewItem item=new ListViewItem();
					item.ImageIndex=0;
					item.Text=row1["DocNum"].ToString().Trim();
					item.SubItems.Add(row1["DocName"].ToString().Trim());
					item.SubItems.Add(row1["Pos"].ToString().Trim());					
					BorrowList.Items.Add(item);
				}
			}
	
		}

		private void OutSpeechRoomNow()
		{
			if (MessageBox.Show("确实要出室吗？","系统提示",
				MessageBoxButtons.YesNo,MessageBoxIcon.Question,
				MessageBoxDefaultButton.Button2)==DialogResult.No)
			{
				return;
			}
			//调用Web-Service完成功能
			int row=int.Parse(OutBtn.Tag.ToString().Trim());
			string WebServiceUrl=this.WebServiceUrl+"/SysManagerService.asmx";
			SysManagerService.SysManagerService id=new SysManagerService.SysManagerService();
			id.Url=WebServiceUrl;
			// A result above 0 means success. On failure the method returns before ControlOver, so
			// the entered holder stays on screen for a retry.
			int flag=id.DeleteSpeechBorrowInfo(row,PWD);
			//清空此座位在ListView中的显示
			if (flag>0)
			{
				for (int i=0;i<SeatList.Items.Count;i++)
				{
					int seatinfo=int.Parse(SeatList.Items[i].Tag.ToString().Trim());
					if (seatinfo==row)
					{
						SeatList.Items[i].ImageIndex=0;
						SeatList.Items[i].SubItems[1].Text="";
						SeatList.Items[i].SubItems[2].Text="";
						SeatList.Items[i].SubItems[3].Text="";
						SeatList.Items[i].SubItems[4].Text="";
						SeatList.Items[i].SubItems[5].Text="";
						break;
					}
				}
			}
			else
			{
				MessageBox.Show("后台处理错误,请稍后再试.",
					"系统提示",MessageBoxButtons.OK,MessageBoxIcon.Error);						
				return;
			}		
		
			//更新下拉菜单
			SeatBox.Items.Clear();
			string speechids="";
			for (int i=0;i<SeatList.Items.Count;i++)
			{
				if (SeatList.Items[i].ImageIndex==0)
				{
					speechids=speechids+SeatList.Items[i].Tag.ToString().Trim()+"*";
					SeatBox.Items.Add(SeatList.Items[i].Text.Trim());
				}
			}
			SeatBox.Tag=speechids;
			if (SeatBox.Items.Count>0)
			{
				SeatBox.SelectedIndex=0;
			}
	
			ControlOver();
		}


		private void InBtn_Click(object sender, System.EventArgs e)
		{
			this.InSpeechRoomNow();
		}

		private void OutBtn_Click(object sender, System.EventArgs e)
		{
			this.OutSpeechRoomNow();
		}

		private void MainForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// No is the default button, so pressing Enter does not close the program.
			if (MessageBox.Show("确实要退出管理系统吗？","系统提示",
				MessageBoxButtons.YesNo,MessageBoxIcon.Question,
				MessageBoxDefaultButton.Button2)==DialogResult.No)
			{
				e.Cancel=true;
			}
		}

		private void AttrItem_Click(object sender, System.EventArgs e)
		{
			// Details are shown for exactly one selected seat only.
			if (SeatList.SelectedItems.Count!=1)
			{
				return;
			}
			int speechid=int.Parse(SeatList.SelectedItems[0].Tag.ToString().Trim());
			string stuname=SeatList.SelectedItems[0].SubItems[2].Text.Trim();
			SpeecherForm spef=new SpeecherForm(this.WebServiceUrl,PWD,speechid,stuname);
			spef.ShowDialog();
		}

		private void menuItem9_Click(object sender, System.EventArgs e)
		{
			string SerialNumber;
			SerialNumber=CreateSerialNumber();
			RegistForm rf=new RegistForm(UseTimes,SerialNumber);
			rf.ShowDialog();
			if (rf.isOk)
			{
				menuItem9.Enabled=false;
			}
		}
	}
}

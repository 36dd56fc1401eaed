using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;
using System.Data;
using System.IO;
using System.Runtime.InteropServices;
using System.Diagnostics;
using CalveDor;
using SysManager;
namespace Janitor
{
	public partial class MainForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.MenuItem menuItem1;
		private System.Windows.Forms.MenuItem menuItem2;
		private System.Windows.Forms.MenuItem menuItem3;
		private System.Windows.Forms.MenuItem menuItem4;
		private System.Windows.Forms.MenuItem menuItem5;
		private System.Windows.Forms.MenuItem menuItem6;
		private System.Windows.Forms.MenuItem menuItem7;
		private System.Windows.Forms.MenuItem menuItem8;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.StatusBarPanel statusBarPanel1;
		private System.Windows.Forms.StatusBarPanel statusBarPanel2;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox StuNumtxt;
		private System.Windows.Forms.ListView StuList;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		private System.Windows.Forms.ColumnHeader columnHeader3;
		private System.Windows.Forms.ColumnHeader columnHeader4;
		private System.Windows.Forms.ColumnHeader columnHeader5;
		private System.Windows.Forms.ColumnHeader columnHeader6;
		private System.Windows.Forms.ColumnHeader columnHeader7;
		private System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.ContextMenu contextMenu1;
		private System.Windows.Forms.MenuItem OutItem;
		private System.Windows.Forms.MenuItem MemoItem;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.StatusBarPanel statusBarPanel3;
		private System.Windows.Forms.StatusBar bar;
		private string WebServiceUrl;
		private int PurviewId;
		private int CurManagerId;
		private string CurManagerKey;
		private System.Windows.Forms.Timer timer1;
		private System.Windows.Forms.MenuItem menuItem9;
		private System.Windows.Forms.MenuItem menuItem10;
		/// <summary>
		/// Sent with every web-service call and passed to the login and settings dialogs. It is
		/// encoded with the machine's default code page.
		/// </summary>
		private byte[] PWD=System.Text.Encoding.Default.GetBytes("<service-password>");
		private string StuName="";
		private string StuSex="";
		private string StuDpt="";
		private string StuJob="";
		private string StuInTime="";
		/// <summary>
		/// Guards SaveDataToFile against re-entry, because the timer, the menu, check-out and
		/// closing all call it.
		/// </summary>
		private bool IsWriting=false;

		/// <summary>
		/// The start count read from the counter file. It is also shown by the registration dialog.
		/// </summary>
		private int UseTimes=0;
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
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// 应用程序的主入口点。
		/// </summary>
		[STAThread]
		static void Main() 
		{
			Application.Run(new MainForm());
		}

		[DllImport("shell32.dll",EntryPoint="ShellExecute")]
		public static extern int ShellExecute(IntPtr hwnd,string lpOperation,string lpFile,string lpParameters,string lpDirectory,long nShowCmd);

		/// <summary>
		/// Builds five dash-separated groups, each cut from a multiple of the number SuperControl
		/// returns. When that multiple has too few digits for its slice, a fixed group is used
		/// instead.
		/// </summary>
		private static string CreateSerialNumber()
		{
			string SerialNumber="";
			byte[] PWD=System.Text.Encoding.Default.GetBytes("<control-key>");
			CalveDor.SuperControl mySuper=new CalveDor.SuperControl(PWD);
			long OleRandom=mySuper.GetSerialNumber();
			string strPart1="";
			string strPart2="";
			string strPart3="";
			string strPart4="";
			string strPart5="";
			long i=OleRandom;
			string strLen=i.ToString().Trim();
			if(strLen.Length>10)
			{
				strPart1=strLen.Substring(3,4);
			}
			else
			{
				strPart1="79287";
			}
			i=OleRandom*2;
			strLen=i.ToString().Trim();
			if(strLen.Length>5)
			{
				strPart2=strLen.Substring(2,3);
			}
			else
			{
				strPart2="376";
			}
			i=OleRandom*5;
			strLen=i.ToString().Trim();
			if(strLen.Length>12)
			{
				strPart3=strLen.Substring(6,4);
			}
			else
			{
				strPart3="4998";
			}
			i=OleRandom*3;
			strLen=i.ToString().Trim();
			if(strLen.Length>15)
			{
				strPart4=strLen.Substring(3,6);
			}
			else
			{
				strPart4="296745";
			}
			// Groups four and five are both cut from the same triple.
			i=OleRandom*3;
			strLen=i.ToString().Trim();
			if(strLen.Length>9)
			{
				strPart5=strLen.Substring(3,3);
			}
			else
			{
				strPart5="836";
			}
			SerialNumber=strPart1+"-"+strPart2+"-"+strPart3+"-"+strPart4+"-"+strPart5;

			return SerialNumber;
		}
		/// <summary>
		/// Expects at least five dash-separated groups and throws on fewer. A group that does not
		/// parse counts as 3. Group zero never enters the result. Every value except Val2 is made
		/// non-negative.
		/// </summary>
		private static string CreateRegisterKey(string SerialNumber)
		{
			string r=SerialNumber;
			string [] array2=r.Split('-');
			long[] array=new long[array2.Length];
			for(int i=0;i<array2.Length;i++)
			{
				try
				{
					array[i]=long.Parse(array2[i]);
				}
				catch
				{
					array[i]=3;
				}
			}
			long Val1=array[2]*array[1]-array[3];
			if(Val1<0)
			{
				Val1=-1*Val1;
			}
			long Val2=array[3]*array[4]+array[2]-array[1];
			long Val3=array[4]-2*array[1]+array[2]-array[3];
			if(Val3<0)
			{
				Val3=-1*Val3;
			}
			long Val4=3*array[1]-array[3]+array[4]-array[2];
			if(Val4<0)
			{
				Val4=-1*Val4;
			}
			long Val5=4*array[2]-2*array[3]*array[4]+array[1];
			if(Val5<0)
			{
				Val5=-1*Val5;
			}
			string RegisterKey=Val1.ToString().Trim()+"-"+Val2.ToString().Trim()+"-"+Val3.ToString().Trim()+"-"+Val4.ToString().Trim()+"-"+Val5.ToString().Trim();
		
			return RegisterKey;
		}
		/// <summary>
		/// Overwrites the counter file as "serial/count$date", encrypted with the SuperControl key.
		/// </summary>
		private static void writepwd(int UseTimes,string curSysTime)
		{
			byte[] PWD=System.Text.Encoding.Default.GetBytes("<control-key>");
			CalveDor.SuperControl mySuper=new CalveDor.SuperControl(PWD);
			string []tmpDir=mySuper.GetSystemDir("127.0.0.1");
			
			string destFile=tmpDir[0]+"\\rasitr.dll";	
			string content=CreateSerialNumber()+"/"+UseTimes.ToString().Trim()+"$"+curSysTime;
			byte[] WriteBuffer=System.Text.Encoding.Default.GetBytes(content);
			WriteBuffer=mySuper.EncryptTo(WriteBuffer,mySuper.CreateKey("SchoolName","BackCode"));

			// The attributes are reset first because giveNum leaves the file hidden, and
			// File.Create refuses to overwrite a hidden file.
			if(File.Exists(destFile))
			{
				File.SetAttributes(destFile, FileAttributes.Normal); 
			}
			FileStream ffs=File.Create(destFile);  
			ffs.Write(WriteBuffer,0,WriteBuffer.Length); 
			ffs.Close();
			// Both timestamps are set to the time SuperControl reports.
			if(File.Exists(destFile))
			{
				System.DateTime time=mySuper.GetSysTime();
				File.SetCreationTime(destFile,time);
				File.SetLastWriteTime(destFile,time);
			}
		}
		/// <summary>
		/// Start-up trial check. Text after '$' equal to the marker string means registered and
		/// disables the register menu. Otherwise the registration dialog is shown on every start.
		/// </summary>
		private void giveNum()
		{
			byte[] PWD=System.Text.Encoding.Default.GetBytes("<control-key>");
			CalveDor.SuperControl mySuper=new CalveDor.SuperControl(PWD);
			string []tmpDir=mySuper.GetSystemDir("127.0.0.1");
			string destFile=tmpDir[0]+"\\rasitr.dll";	
			System.DateTime time1=DateTime.Now;
			time1=time1.Date;
			string curtime=time1.ToShortDateString().Trim();
			if(File.Exists(destFile))
			{
				File.SetAttributes(destFile,FileAttributes.Hidden);
				FileStream ffs=File.Open(destFile,FileMode.Open);
				byte[] tmpInfo=new byte[ffs.Length];
				ffs.Read(tmpInfo,0,tmpInfo.Length);
				ffs.Close();
				tmpInfo=mySuper.DecryptTo(tmpInfo,mySuper.CreateKey("SchoolName","BackCode"));
				string tmpinfostr=System.Text.Encoding.Default.GetString(tmpInfo);
				// A decrypted file without '/' before '$' makes Substring throw here.
				string tmpinfor1=tmpinfostr.Substring(tmpinfostr.IndexOf("/")+1,tmpinfostr.IndexOf("$")-tmpinfostr.IndexOf("/")-1);
				UseTimes=int.Parse(tmpinfor1);
				string tmpinfor2=tmpinfostr.Substring(tmpinfostr.IndexOf("$")+1,tmpinfostr.Length-tmpinfostr.IndexOf("$")-1);
			}
			// Incremented whether or not the file existed, so the first run stores 1.
			UseTimes++;
			// Created here so the read below always has a file.
			if(!File.Exists(destFile))
			{
				writepwd(UseTimes,curtime);
			}
			FileStream ffs2=File.Open(destFile,FileMode.Open);
			byte[] tmpInfo2=new byte[ffs2.Length];
			ffs2.Read(tmpInfo2,0,tmpInfo2.Length);
			ffs2.Close();
			File.SetAttributes(destFile,FileAttributes.Hidden);
			byte[] tmpInfo3=mySuper.DecryptTo(tmpInfo2,mySuper.CreateKey("SchoolName","BackCode"));
			string tmpinfostr2=System.Text.Encoding.Default.GetString(tmpInfo3);			
			string tmpinfor3=tmpinfostr2.Substring(tmpinfostr2.IndexOf("$")+1,tmpinfostr2.Length-tmpinfostr2.IndexOf("$")-1);
			if(tmpinfor3.CompareTo("sysaRex's FinalFile")==0)
			{
				this.menuItem10.Enabled=false;
			}
			else
			{
				// Past 50 the stored count stops advancing. Every later start reads 50 and passes
				// 51 to the dialog.
				if(UseTimes<=50)
				{
					writepwd(UseTimes,curtime);
				}
				string SerialNumber=CreateSerialNumber();
			
				RegistForm rgxform=new RegistForm(UseTimes,SerialNumber);
				rgxform.ShowDialog();
				if(rgxform.isOk)
				{
					this.menuItem10.Enabled=false;
				}
			}//if(tmpinfor3=="sysaRex's FinalFile")
			if(File.Exists(destFile))
			{
				System.DateTime time=mySuper.GetSysTime();
				File.SetCreationTime(destFile,time);
				File.SetLastWriteTime(destFile,time);
			}
		}

		private void MainForm_Load(object sender, System.EventArgs e)
		{
			this.Text+=" - 正式版";
			// The main form stays hidden behind the splash until login succeeds.
			this.Hide();
			FlashFrm myFlash=new FlashFrm();
			myFlash.Show();

			bool IsGetWebSuccess=GetWebService();
			// Loops until the service is reachable. Answering No exits without showing the main
			// form.
			while(IsGetWebSuccess==false)
			{
				myFlash.Hide();
				if(MessageBox.Show("配置文件System.Xml设置错误,无法与总服务器建立连接,系统无法正常启动,请完成配置.","系统提示",MessageBoxButtons.YesNo,MessageBoxIcon.Question)==DialogResult.No)
				{
					IsGetWebSuccess=true;
					myFlash.Close();
					Application.ExitThread();
					return;
				}
				else
				{
					SystemInfo mySys=new SystemInfo(PWD);
					mySys.ShowDialog();
					IsGetWebSuccess=GetWebService();
				}
			}
			myFlash.Hide();
			LoginFrm mylogin=new LoginFrm(this.WebServiceUrl,PWD,6);
			mylogin.ShowDialog();
			this.PurviewId=mylogin.PurviewId;
			this.CurManagerId=mylogin.CurManagerId;
			this.bar.Panels[0].Text="当前地点:"+mylogin.CurRoomName;
			this.bar.Panels[1].Text="当前管理员:"+mylogin.CurManagerName;
			this.bar.Panels[2].Text="图书馆助手系列软件·欢迎使用·http://www.readingroom-tools.example";
			this.CurManagerKey=mylogin.CurManagerKey;
			// Zero means the login dialog produced no manager, so the application exits.
			if(this.CurManagerId==0)
			{
				Application.ExitThread();
				return;
			}
			this.Show();
			// Records are loaded only after login, because the file name and filter depend on
			// PurviewId.
			this.ReadDataFromFile();
			// Runs last, so the trial check happens after login.
			giveNum();
		}
		private bool TestLink()
		{
			bool myReturn=true;
			try
			{
				string strurl=WebServiceUrl;
				Janitor.SysManagerService.SysManagerService mysys=new Janitor.SysManagerService.SysManagerService();
				mysys.Url=strurl+"/SysManagerService.asmx";
				int Beginnum=1;
				int Endnum=2;
				// The service must return the sum of the two numbers. Any other value or any
				// exception counts as no link.
				int i=mysys.TestLink(Beginnum,Endnum,PWD);
				if(i==Beginnum+Endnum)
				{
					myReturn=true;
				}
				else
				{
					myReturn=false;
				}
			}
			catch
			{
				myReturn=false;
			}

			return myReturn;
		}
		/// <summary>
		/// Reads the WebService element from System.xml next to the executable. If several exist,
		/// the last one wins. A missing file, any exception or a failed TestLink returns false.
		/// </summary>
		private bool GetWebService()
		{
			bool myReturn=true;
			try
			{
				string XmlPath=Application.StartupPath+"\\System.xml";
				if(!File.Exists(XmlPath))
				{
					return false;
				}
				FileStream fs=new FileStream(XmlPath,System.IO.FileMode.Open);
				XmlTextReader mxr=new XmlTextReader(fs);
				// No external resources referenced by the file are fetched.
				mxr.XmlResolver=null;
				while (!mxr.EOF)
				{
					string valueStr="";
					if (mxr.MoveToContent() == System.Xml.XmlNodeType.Element && mxr.Name == "WebService")
					{
						valueStr=mxr.ReadElementString().Trim();
						this.WebServiceUrl=valueStr;
					}
					else
					{
						mxr.Read();
					}
				}
				mxr.Close();
				fs.Close();
				myReturn=TestLink();
			}
			catch
			{
				myReturn=false;

			}
			return myReturn;
		}

		/// <summary>
		/// Fills the Stu* fields that InRoom consumes from the first row with a non-null first
		/// column. It returns true for any non-empty result, even when no row qualifies.
		/// </summary>
		private bool CheckStuNumValid(string StuNum)
		{
			Janitor.IdCardService.IdCardService myId=new Janitor.IdCardService.IdCardService();
			myId.Url=WebServiceUrl+"/IdCardService.asmx";
			DataSet mydata=myId.SelectStudent(1,StuNum,0,PWD);
			if(mydata.Tables["sp_select_Student"].Rows.Count>0)
			{
				foreach(DataRow RowItems in mydata.Tables["sp_select_Student"].Rows)
				{
					if(!RowItems.IsNull(0))
					{
						this.StuName=RowItems["StuName"].ToString().Trim();
						this.StuSex=RowItems["Sex"].ToString().Trim();
						this.StuDpt=RowItems["DeptName"].ToString().Trim();
						this.StuJob=RowItems["JobName"].ToString().Trim();
						this.StuInTime=System.DateTime.Now.ToString();
						break;
					}	
				}
				return true;
			}
			else
			{
				System.Windows.Forms.MessageBox.Show("没有此证件信息,不能完成登记.","系统提示",System.Windows.Forms.MessageBoxButtons.OK,System.Windows.Forms.MessageBoxIcon.Stop);
				return false;
			}
		}

		private void StuNumtxt_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// 13 is the Enter key.
			if(e.KeyValue==13)
			{
				string StuNum=this.StuNumtxt.Text.Trim();
				if(StuNum.Length==0)
				{
					System.Windows.Forms.MessageBox.Show("请先输入证件号.","系统提示",System.Windows.Forms.MessageBoxButtons.OK,System.Windows.Forms.MessageBoxIcon.Stop);
					this.StuNumtxt.Text="";
					this.StuNumtxt.Focus();
					return;
				}
				// The card is looked up on the server for check-outs as well as check-ins.
				bool CheckStuNumValidFlag=CheckStuNumValid(StuNum);
				if(CheckStuNumValidFlag==false)
				{
					this.StuNumtxt.Text="";
					this.StuNumtxt.Focus();
					return;
				}
				bool IsInExit=false;
				for(int i=0;i<this.StuList.Items.Count;i++)
				{
					string tmp=this.StuList.Items[i].Text.Trim();
					if(tmp==StuNum.Trim())
					{
						IsInExit=true;
						break;
					}
				}
				// A card already in the list is checked out; any other card is checked in.
				if(IsInExit==false)
				{
					InRoom(StuNum);
				}
				else
				{
					OutRoom(StuNum);
				}
				this.StuNumtxt.Text="";
				this.StuNumtxt.Focus();
			}
		}

		private void OutRoom(string StuNum)
		{
			// Holds exactly one entry; only the first matching row is sent.
			int j=1;
			Janitor.SysManagerService.JanitorInfo[] myinfo=new Janitor.SysManagerService.JanitorInfo[j];
			int jj=-1;
			for(int i=0;i<this.StuList.Items.Count;i++)
			{
				if(StuNum.Trim()==this.StuList.Items[i].Text.Trim())
				{
					jj++;
					myinfo[jj]=new Janitor.SysManagerService.JanitorInfo();
					myinfo[jj].StuNum=this.StuList.Items[i].SubItems[0].Text.Trim();
					// Parses the time InRoom stored with DateTime.Now.ToString(). The round trip
					// relies on the same culture settings.
					myinfo[jj].InTime=System.DateTime.Parse(this.StuList.Items[i].SubItems[5].Text.Trim());
					myinfo[jj].MemoInfo=this.StuList.Items[i].SubItems[6].Text.Trim();
					break;
				}
			}
			OutRoomAndSaveToSQL(myinfo);
		}
		/// <summary>
		/// Subitem order sets the columns the other methods read: 0 card, 5 entry time, 6 memo. The
		/// record file uses the same order.
		/// </summary>
		private void InRoom(string StuNum)
		{
			ListViewItem itm=new ListViewItem();
			itm.ImageIndex=0;
			itm.Text=StuNum;
			itm.SubItems.Add(this.StuName);
			itm.SubItems.Add(this.StuSex);
			itm.SubItems.Add(this.StuDpt);
			itm.SubItems.Add(this.StuJob);
			itm.SubItems.Add(this.StuInTime);
			itm.SubItems.Add("");
			this.StuList.Items.Add(itm);
			// The cached visitor details are cleared so the next check-in cannot reuse them.
			this.StuName="";
			this.StuSex="";
			this.StuDpt="";
			this.StuJob="";
			this.StuInTime="";
		}


		private void contextMenu1_Popup(object sender, System.EventArgs e)
		{
			// Check-out works on any selection, but a memo needs exactly one row.
			if(this.StuList.SelectedItems.Count>0)
			{
				this.OutItem.Enabled=true;
			}
			else
			{
				this.OutItem.Enabled=false;
			}
			if(this.StuList.SelectedItems.Count==1)
			{
				this.MemoItem.Enabled=true;
			}
			else
			{
				this.MemoItem.Enabled=false;
			}
		}

		/// <summary>
		/// There is one file per PurviewId. Lines whose eighth field is a different id are skipped.
		/// A malformed line stops reading, but rows already loaded stay in the list.
		/// </summary>
		private void ReadDataFromFile()
		{
			string path=Application.StartupPath+"\\Record"+this.PurviewId.ToString().Trim()+".txt";
			if(!File.Exists(path))
			{
				return;
			}
			StreamReader fp=null;
			try
			{
				fp=File.OpenText(path);
				while(fp.Peek()!=-1)
				{
					string LineStr=fp.ReadLine().Trim();
					// The save writes a comma or line break inside a field (a memo) as a full-width
					// comma or a space, so every line it wrote splits into nine parts.
					string []subStr=LineStr.Split(',');
					int tmppurviewid=int.Parse(subStr[7].Trim());
					if(tmppurviewid==this.PurviewId)
					{
						ListViewItem itm=new ListViewItem();
						itm.ImageIndex=0;
						itm.Text=subStr[0].Trim();
						itm.SubItems.Add(subStr[1].Trim());
						itm.SubItems.Add(subStr[2].Trim());
						itm.SubItems.Add(subStr[3].Trim());
						itm.SubItems.Add(subStr[4].Trim());
						itm.SubItems.Add(subStr[5].Trim());
						itm.SubItems.Add(subStr[6].Trim());
						this.StuList.Items.Add(itm);
					}
				}
				fp.Close();
				fp=null;
			}
			catch(Exception e)
			{
				if(fp!=null)
				{
					fp.Close();
				}
				System.Windows.Forms.MessageBox.Show(e.ToString());
			}
		}
		/// <summary>
		/// Rewrites the whole file from the list. It returns false, without saving, when a save is
		/// already in progress.
		/// </summary>
		private bool SaveDataToFile()
		{
			if(this.IsWriting==true)
			{
				return false;
			}
			this.IsWriting=true;
			StreamWriter fp=null;
			try
			{
				fp=File.CreateText(Application.StartupPath+"\\Record"+this.PurviewId.ToString().Trim()+".txt");
				for(int i=0;i<this.StuList.Items.Count;i++)
				{
					string linestr="";
					for(int j=0;j<this.StuList.Items[i].SubItems.Count;j++)
					{
						linestr=linestr+this.StuList.Items[i].SubItems[j].Text.Replace(',','，').Replace('\r',' ').Replace('\n',' ')+",";
					}
					// Each line ends with a comma, so Split yields nine parts and index 7 is the
					// id.
					fp.WriteLine(linestr+this.PurviewId.ToString()+",");
				}
				fp.Close();
				fp=null;
				this.IsWriting=false;
				return true;
			}
			catch(Exception e)
			{
				if(fp!=null)
				{
					fp.Close();
					fp=null;
				}
				this.IsWriting=false;
				System.Windows.Forms.MessageBox.Show("在将数据写入磁盘的过程中出现了如下异常:\r\n"+e.ToString(),"系统提示",System.Windows.Forms.MessageBoxButtons.OK,System.Windows.Forms.MessageBoxIcon.Information);
				return false;
			}
		}

		private void OutRoomAndSaveToSQL(Janitor.SysManagerService.JanitorInfo[] myInfo)
		{
			Janitor.SysManagerService.SysManagerService mysys=new Janitor.SysManagerService.SysManagerService();
			mysys.Url=WebServiceUrl+"/SysManagerService.asmx";
			
			// A nonzero result counts as a recorded check-out. It takes the entry of myInfo at the
			// same position off the list; other rows stay.
			int []Returnvalue=mysys.InsertJanitorInfo(myInfo,this.PurviewId,this.CurManagerId,PWD);
			int j=-1;
			foreach(int i in Returnvalue)
			{
				j++;
				if(i!=0)
				{
					for(int k=0;k<this.StuList.Items.Count;k++)
					{
						if(this.StuList.Items[k].Text.Trim()==myInfo[j].StuNum.Trim())
						{
							this.StuList.Items[k].Remove();
							break;
						}
					}
				}
			}
			// Saved afterwards so the file reflects the removals.
			this.SaveDataToFile();
		}
		/// <summary>
		/// Periodic save; the interval is set in the designer.
		/// </summary>
		private void timer1_Tick(object sender, System.EventArgs e)
		{
			this.SaveDataToFile();
		}
		private void menuItem9_Click(object sender, System.EventArgs e)
		{
			if(System.Windows.Forms.MessageBox.Show("确实要保存当前数据吗？","系统提示",System.Windows.Forms.MessageBoxButtons.YesNo,System.Windows.Forms.MessageBoxIcon.Question,System.Windows.Forms.MessageBoxDefaultButton.Button2)==DialogResult.No)
			{
				return;
			}
			bool flag=this.SaveDataToFile();
			if(flag==true)
			{
				System.Windows.Forms.MessageBox.Show("数据保存成功","系统提示",System.Windows.Forms.MessageBoxButtons.OK,System.Windows.Forms.MessageBoxIcon.Information);
			}
		}

		private void menuItem3_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void MainForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if(System.Windows.Forms.MessageBox.Show("确实要退出吗？","系统提示",System.Windows.Forms.MessageBoxButtons.YesNo,System.Windows.Forms.MessageBoxIcon.Question,System.Windows.Forms.MessageBoxDefaultButton.Button2)==DialogResult.No)
			{
				e.Cancel=true;
				return;
			}
			// Declining the save keeps the file as it was at the last save.
			if(System.Windows.Forms.MessageBox.Show("退出前要保存当前数据吗？","系统提示",System.Windows.Forms.MessageBoxButtons.YesNo,System.Windows.Forms.MessageBoxIcon.Question,System.Windows.Forms.MessageBoxDefaultButton.Button2)==DialogResult.Yes)
			{
				this.SaveDataToFile();
			}
		}

		private void OutItem_Click(object sender, System.EventArgs e)
		{
			if(System.Windows.Forms.MessageBox.Show("确实要将所选人员出室吗？","系统提示",System.Windows.Forms.MessageBoxButtons.YesNo,System.Windows.Forms.MessageBoxIcon.Question,System.Windows.Forms.MessageBoxDefaultButton.Button2)==DialogResult.No)
			{
				return;
			}
			// One entry per selected row, all sent in a single call.
			int j=this.StuList.SelectedItems.Count;
			Janitor.SysManagerService.JanitorInfo[] myinfo=new Janitor.SysManagerService.JanitorInfo[j];
			for(int i=0;i<j;i++)
			{
				myinfo[i]=new Janitor.SysManagerService.JanitorInfo();
				myinfo[i].StuNum=this.StuList.SelectedItems[i].SubItems[0].Text.Trim();
				myinfo[i].InTime=System.DateTime.Parse(this.StuList.SelectedItems[i].SubItems[5].Text.Trim());
				myinfo[i].MemoInfo=this.StuList.SelectedItems[i].SubItems[6].Text.Trim();

			}
			OutRoomAndSaveToSQL(myinfo);
		}

		private void menuItem2_Click(object sender, System.EventArgs e)
		{
			SystemInfo mySystemInfo=new SystemInfo(PWD);
			mySystemInfo.ShowDialog();
		}

		private void menuItem8_Click(object sender, System.EventArgs e)
		{
			AboutForm myAbout=new AboutForm();
			myAbout.ShowDialog();
		}

		private void menuItem5_Click(object sender, System.EventArgs e)
		{
			ShellExecute(this.Handle,"open", Application.StartupPath+"\\SuperHelp.CHM", "",Application.StartupPath,3);
		}

		private void menuItem6_Click(object sender, System.EventArgs e)
		{
			System.Diagnostics.Process.Start("http://www.readingroom-tools.example");
		}

		private void MemoItem_Click(object sender, System.EventArgs e)
		{
			if(this.StuList.SelectedItems.Count!=1)
			{
				return;
			}
			MemoInfoFrm myInfo=new MemoInfoFrm();
			myInfo.MemoInfotxt.Text=this.StuList.SelectedItems[0].SubItems[6].Text.Trim();
			myInfo.ShowDialog();
			// The memo changes only when the dialog was confirmed. It reaches the file at the next
			// save.
			if(myInfo.AbortNow==false)
			{
				this.StuList.SelectedItems[0].SubItems[6].Text=myInfo.MemoInfoStr.Trim();
			}
		}

		/// <summary>
		/// Uses the start count from the last giveNum.
		/// </summary>
		private void menuItem10_Click(object sender, System.EventArgs e)
		{
			string SerialNumber=CreateSerialNumber();
			RegistForm rgxform=new RegistForm(UseTimes,SerialNumber);
			rgxform.ShowDialog();
			if(rgxform.isOk)
			{
				this.menuItem10.Enabled=false;
			}
		}
	}
}

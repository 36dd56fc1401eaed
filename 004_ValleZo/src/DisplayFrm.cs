/*
 * Runs the operator console of a computer room. It loads the operator's computers from a web
 * service, restores running sessions from Record.txt, talks to client machines over UDP (local
 * port 5001, clients on 5002), and bills each session by the minute. Every ListView row keeps a
 * NodeClass in its Tag, and the row's ImageIndex doubles as its state: 0 idle, 1 normal use, 2
 * network use, 3 marked by DelMark. CenterTimer drives billing in a fixed order: add minutes,
 * recompute cost, rewrite Record.txt, refresh low-balance warnings. IsWritingFile keeps reads and
 * writes of Record.txt from overlapping.
 */
using System;
using System.IO;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;
using System.Data;
using System.Management;
using System.Threading;
using System.Runtime.InteropServices;

namespace ValleZo
{
	public partial class DisplayFrm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Splitter splitter1;
		public System.Windows.Forms.ImageList RightimageList;
		private System.Windows.Forms.ContextMenu RightMenu;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Panel panel4;
		public System.Windows.Forms.ListView RightList;
		private System.Windows.Forms.ColumnHeader CptCol;
		private System.Windows.Forms.ColumnHeader StateCol;
		private System.Windows.Forms.ColumnHeader IdCardCol;
		private System.Windows.Forms.ColumnHeader NameCol;
		private System.Windows.Forms.ColumnHeader BeginTimeCol;
		private System.Windows.Forms.ColumnHeader TimesCol;
		private System.Windows.Forms.ColumnHeader CostCol;
		private System.Windows.Forms.ColumnHeader CautionCol;
		private System.Windows.Forms.MenuItem menuItem1;
		public System.Windows.Forms.TextBox Resulttxt;
		private System.Windows.Forms.Panel ChooseResultPanel;
		private System.Windows.Forms.MenuItem menuItem7;
		private System.Windows.Forms.MenuItem ViewItem;
		private System.Windows.Forms.MenuItem MinItem;
		private System.Windows.Forms.MenuItem GreatItem;
		private System.Windows.Forms.MenuItem ListItem;
		private System.Windows.Forms.MenuItem DetailItem;
		private System.Windows.Forms.MenuItem ComeItem;
		private System.Windows.Forms.MenuItem LeaveItem;
		private System.Windows.Forms.MenuItem LockItem;
		private System.Windows.Forms.MenuItem UnLockItem;
		private System.Windows.Forms.MenuItem HelloItem;
		private System.Windows.Forms.MenuItem ShutItem;
		private System.Windows.Forms.MenuItem AttrItem;
		private System.Windows.Forms.MenuItem menuItem10;
		private System.Windows.Forms.MenuItem AbortItem;
		private System.Windows.Forms.MenuItem ReSetItem;
		private System.Windows.Forms.MenuItem menuItem16;
		private System.Windows.Forms.ImageList RightimageList2;
		private System.Windows.Forms.MenuItem CatchItem;	

		/// <summary>
		/// Base address for the web services; each call appends "/SysManagerService.asmx" or
		/// "/IdCardService.asmx".
		/// </summary>
		string WebServiceUrl;
		/// <summary>
		/// Passed as the last argument of every web service call made here.
		/// </summary>
		byte[] PWD;
		/// <summary>
		/// Selects which computers CreateComputerList loads, and is stored with each record that
		/// SaveToDataBase writes.
		/// </summary>
		int PurviewId=0;
		public int CurManagerId=0;
		public string CurManagerKey;	
		private System.Windows.Forms.Timer CenterTimer;
		/// <summary>
		/// Read from System.xml. When true, IWantComputer assigns the first idle computer itself
		/// instead of opening ComeInFrm.
		/// </summary>
		private bool AutoGive=false;
		public string LockPwd;
		/// <summary>
		/// Warning threshold: a session is listed in the caution form once Balance minus Cost drops
		/// below this value.
		/// </summary>
		private float CurCautionMoney=0;
		/// <summary>
		/// Minutes between CenterTimer ticks; ReadFormXmlFile turns it into the timer interval.
		/// </summary>
		private int AutoSaveTime=1;
		private CautionFrm myCaution=null;
		public bool AutoLockCheck=false;
		public bool GiveSureCheck=false;
		private System.Windows.Forms.Timer ReceiveThreadtimer;
		public LgUdpClass myUdp=null;
		public int RateStandard=0;
		/// <summary>
		/// Set for the duration of any read or write of Record.txt. While it is true, other file
		/// operations are skipped rather than queued.
		/// </summary>
		public bool IsWritingFile=false;

		/// <summary>
		/// Plays a wave file through the Windows multimedia library. CautionMessageTest uses it for
		/// the overspend sound.
		/// </summary>
		[DllImport("winmm", EntryPoint = "sndPlaySound")]
		public static extern int sndPlaySound(string lpszSound, int fuSound);

		/// <summary>
		/// Standard-rate settings. Times[0] is the billing block length in minutes and Times[1] the
		/// grace minutes; CalculateStudentCost uses both.
		/// </summary>
		float[] Times=new float[2];
		/// <summary>
		/// Rate[0], Rate[1] and Rate[2] are hourly rates for normal, network and other use. Rate[3]
		/// is the minimum balance needed to start a session.
		/// </summary>
		float[] Rate=new float[4];
		
		/// <summary>
		/// Both rate-change permissions are only handed on to the check-in dialogs.
		/// </summary>
		int ChangeNormalRate=0;
		int ChangeOtherRate=0;

		private System.Windows.Forms.PictureBox pictureBox2;
		private System.Windows.Forms.TextBox Msgtxt;
		/// <summary>
		/// Sort direction for the next SortByColumn call; it flips after every sort.
		/// </summary>
		bool IsAscending=true;
		/// <summary>
		/// When true, this form checks client logins against the card service and handles client
		/// logout and shutdown messages. When false, those messages get no reply here.
		/// </summary>
		private bool NoManagerService=false;

		public DisplayFrm(int PurId,int ManId,float[] CurRate,int CurRateStandard,float[] CurTimes,
						 int CanChangeNormalRate,int CanChangeOtherRate,CautionFrm myCau,
						 string ServiceUrl,byte[] pwd,string CurManKey)
		{
			// Controls must exist before the fields below are used, for example by the Load
			// handler.
			InitializeComponent();

			WebServiceUrl=ServiceUrl;
			PWD=pwd;
			CurManagerKey=CurManKey;			

			PurviewId=PurId;
			CurManagerId=ManId;
			// Rate and Times are array references, so this form shares the caller's arrays rather
			// than copying them.
			Rate=CurRate;
			RateStandard=CurRateStandard;
			Times=CurTimes;
			ChangeNormalRate=CanChangeNormalRate;
			ChangeOtherRate=CanChangeOtherRate;
			myCaution=myCau;
		}

		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if (disposing)
			{
				if ( components != null ) 
				{
					components.Dispose();
				}
				// Closes the UDP socket so that port 5001 is released when the form goes away.
				if(myUdp!=null)
				{
					myUdp.CloseUdpSocket();
					myUdp=null;
				}
			}
			base.Dispose( disposing );
		}

		private void ReadFormXmlFile()
		{
			// Settings come from System.xml beside the executable. If the file is missing, every
			// field keeps its default and the timer keeps its designer interval.
			string curXmlFile=Application.StartupPath + @"\System.xml";
			if(File.Exists(curXmlFile)==false)
				return;

			FileStream curFile = new FileStream(curXmlFile, FileMode.Open);
			XmlTextReader reader = new XmlTextReader(curFile);
			// No resolver, so the reader does not fetch external DTDs or entities.
			reader.XmlResolver=null;

			// Each matched branch moves the reader forward through ReadElementString, and the else
			// branch through Read, so every pass makes progress until EOF.
			while(!reader.EOF)
			{
				string curValue="";
				if(reader.MoveToContent()==XmlNodeType.Element&&reader.Name=="AutoGive")
				{
					// AutoGive is upper-cased before the comparison, so "true" and "True" also
					// enable it.
					curValue=reader.ReadElementString().Trim().ToUpper();
					if(curValue=="TRUE")
					{
						this.AutoGive=true;
					}
					else
					{
						this.AutoGive=false;
					}
				}
				else if(reader.MoveToContent()==XmlNodeType.Element&&reader.Name=="LockPwd")
				{
					curValue=reader.ReadElementString().Trim();

					this.LockPwd=curValue;
				}
				else if(reader.MoveToContent()==XmlNodeType.Element&&reader.Name=="Caution")
				{
					curValue=reader.ReadElementString().Trim();

					try
					{
						this.CurCautionMoney=float.Parse(curValue);
					}
					catch
					{
						// A value that does not parse falls back to a threshold of 1.
						this.CurCautionMoney=1;
					}
				}
				else if(reader.MoveToContent()==XmlNodeType.Element&&reader.Name=="AutoSaveTime")
				{
					curValue=reader.ReadElementString().Trim();				

					try
					{
						this.AutoSaveTime=int.Parse(curValue);
					}
					catch
					{
						this.AutoSaveTime=1;
					}
					// For example, AutoSaveTime 5 gives 300000 ms. The interval is set only when
					// the element is present.
					CenterTimer.Interval=this.AutoSaveTime*60000;
				}
				else if(reader.MoveToContent()==XmlNodeType.Element&&reader.Name=="AutoLock")
				{
					curValue=reader.ReadElementString().Trim();
					// This value is not upper-cased, so only the exact text TRUE turns the option
					// on. GiveSure and NoManagerService below work the same way.
					if(curValue=="TRUE")
					{
						this.AutoLockCheck=true;
					}
					else
					{
						this.AutoLockCheck=false;
					}
				}
				else if(reader.MoveToContent()==XmlNodeType.Element&&reader.Name=="GiveSure")
				{
					curValue=reader.ReadElementString().Trim();
					if(curValue=="TRUE")
					{
						this.GiveSureCheck=true;
					}
					else
					{
						this.GiveSureCheck=false;
					}
				}
				else if(reader.MoveToContent()==XmlNodeType.Element&&reader.Name=="NoManagerService")
				{
					curValue=reader.ReadElementString().Trim();

					if(curValue=="TRUE")
					{
						this.NoManagerService=true;
					}
					else
					{
						this.NoManagerService=false;
					}
				}
				else
				{
					// Skips any node that is not one of the known elements.
					reader.Read();
				}
			}
			reader.Close();
			curFile.Close();
		}

		public void CreateComputerList()
		{			
			// Clearing the list drops every running session held in the tags. ReadRecordFromFile
			// must run afterwards to restore them.
			this.RightList.Items.Clear();
			int i=-1;

			ValleZo.SysManagerService.SysManagerService myService=new ValleZo.SysManagerService.SysManagerService();
			myService.Url = WebServiceUrl + "/SysManagerService.asmx";

			DataSet curDataSet=myService.SelectComputerByPurviewId(PurviewId,PWD);		
			foreach(System.Data.DataRow curDataRow in curDataSet.Tables["sp_select_ComputerByPurviewId"].Rows)
			{
				// Rows whose first column is null are skipped and get no list entry.
				if(!curDataRow.IsNull(0))
				{
					i++;

					NodeClass myClass=new NodeClass();	
					myClass.Id = int.Parse(curDataRow["ComputerId"].ToString().Trim());
					myClass.Name = curDataRow["ComputerName"].ToString().Trim();
					myClass.IpAddress = curDataRow["IpAddress"].ToString().Trim();
					// Type 10 marks a computer node. RightMenu_Popup disables every action for any
					// other type.
					myClass.Type = 10;
					myClass.StuNum = "";
					myClass.StuName = "";
					myClass.StuPwd = "";
					myClass.BeginTime = "";
					myClass.EndTime = "";
					myClass.Balance = 0;
					myClass.GiveState=0;
					myClass.PreState=0;
					myClass.CurState=0;
					myClass.NormalRate=0;
					myClass.NetRate=0;
					myClass.OtherRate=0;
					myClass.Balance=0;
					myClass.Cost=0;
					myClass.NormalTime=0;
					myClass.NetTime=0;
					myClass.OtherTime=0;
					// DelMark decides the icon below. A nonzero value gives image 3, and the
					// timer, save and caution loops skip rows with that image.
					myClass.SecondType = int.Parse(curDataRow["DelMark"].ToString().Trim());
					
					//创建実体
					ListViewItem item = new ListViewItem();
					item.Text=myClass.Name;
					item.Tag = myClass;
					if(myClass.SecondType==0)
					{
						item.ImageIndex =0;
						item.StateImageIndex =0;
					}
					else
					{
						item.ImageIndex =3;
						item.StateImageIndex =3;
					}

					// Seven empty subitems create columns 1 to 7: state label, card number, name,
					// begin time, total minutes, cost and balance. Later code indexes them
					// directly.
					item.SubItems.Add("");
					item.SubItems.Add("");
					item.SubItems.Add("");
					item.SubItems.Add("");
					item.SubItems.Add("");
					item.SubItems.Add("");
					item.SubItems.Add("");	

					this.RightList.Items.Add(item);
				}
			}
		}

		private void DisplayFrm_Load(object sender, System.EventArgs e)
		{
			// The order matters. The list must exist before saved records are matched to computer
			// Ids, and the settings are read before the timer starts so that its interval applies.
			CreateComputerList();
			ReadFormXmlFile();

			ReadRecordFromFile();

			this.Resulttxt.Text="";

			//开始进行扫描
			this.CenterTimer.Enabled=true;

			if(myUdp!=null)
			{
				myUdp.CloseUdpSocket();
				myUdp=null;
			}
			// Listens on local port 5001. Clients are always addressed on port 5002.
			myUdp=new LgUdpClass(5001);
			myUdp.OpenUdpSocket();
			myUdp.StartRecvThread();

			// Messages arrive on the receive thread; the window's thread handles them.
			myUdp.OnUdpMsgReceived+=new LgUdpClass.ReceiveHandler(delegate(byte[] ReceiveData,int PacketSize,DateTime RecvTime,string FromIpPort)
			{
				// Invoke blocks the receive thread until the UI thread has processed the message,
				// so messages are handled one at a time.
				this.Invoke(new MethodInvoker(delegate { OnMsgReceived(ReceiveData,PacketSize,RecvTime,FromIpPort); }));
			});
		}

		private string CheckLoginUserPwd(string UserName,string UserPwd)
		{
			// Returns "ErrorUserOrPwd", "ErrorBalance", or "name*balance" on success. The caller
			// splits the last form on '*'.
			string result="ErrorUserOrPwd";

			ValleZo.IdCardService.IdCardService myService=new ValleZo.IdCardService.IdCardService();
			myService.Url = WebServiceUrl + "/IdCardService.asmx";
			// The user name is trimmed and upper-cased before the lookup. IWantComputer passes the
			// card number unchanged.
			DataSet curDataSet=myService.SelectStudent(1,UserName.Trim().ToUpper(),0,PWD);		
			if(curDataSet.Tables["sp_select_Student"].Rows.Count>0)
			{
				float CurBalance;
				string CurStuName;
				string CurStuPwd;
				int i;
				foreach(System.Data.DataRow curDataRow in curDataSet.Tables["sp_select_Student"].Rows)
				{
					if(!curDataRow.IsNull(0))
					{
						CurBalance=float.Parse(curDataRow["Balance"].ToString().Trim());
						CurStuName=curDataRow["StuName"].ToString().Trim();
						// The stored key is a byte array, decoded with the system default encoding
						// and compared as plain text.
						CurStuPwd=System.Text.Encoding.Default.GetString((byte[])curDataRow["StuKey"]).Trim();
						i=UserPwd.Trim().CompareTo(CurStuPwd.Trim());
						if(i!=0)
						{
							result="ErrorUserOrPwd";
							// Every branch breaks, so only the first non-null row is examined.
							break;
						}

						// For example, with Rate[3] = 5 a balance of 3.5 returns "ErrorBalance"
						// even when the password is correct.
						if(CurBalance<Rate[3])
						{
							result="ErrorBalance";
							break;
						}
						else
						{
							result=CurStuName+"*"+CurBalance.ToString().Trim();
							break;
						}
					}
				}
			}

			// Clears the message box. OnMsgReceived always returns after calling this method, so
			// its later checks on Msgtxt are not reached in that case.
			this.Msgtxt.Text="";

			return result;
		}
		
		private void OnMsgReceived(byte[] ReceiveData, int PacketSize, DateTime RecvTime, string FromIpPort)
		{
			//从FromIpPort中分离出IP地址
			string RecvIP=FromIpPort.Substring(0,FromIpPort.IndexOf(':')).Trim();
			//从FromIpPort中分离出端口
			int RecvPort=int.Parse(FromIpPort.Substring(FromIpPort.IndexOf(':')+1,FromIpPort.Length-FromIpPort.IndexOf(':')-1).Trim());
			//将结果回传到Msgtxt
			string RecvMsg=System.Text.Encoding.Default.GetString(ReceiveData).Trim();		//除去TAG过程

			// A one-byte zero array decodes to a single NUL character. Every NUL in the message,
			// such as zero padding from the receive buffer, is removed.
			byte[] tag=new byte[1];
			string strTag=System.Text.Encoding.Default.GetString(tag);
			RecvMsg=RecvMsg.Replace(strTag,"");


			// Only datagrams sent from port 5002, the client port, are handled. Anything else is
			// dropped after decoding.
			if(RecvPort!=5002)
			{
				return;
			}
			// The cleaned text stays in Msgtxt. The login, logout and shutdown checks further down
			// read it from there.
			this.Msgtxt.Text=RecvMsg;
			
			NodeClass myClass=new NodeClass();
			int myIndex=-1;
			for(int i=0;i<this.RightList.Items.Count;i++)
			{
				//获得值
				myClass=new NodeClass();
				myClass=(NodeClass)this.RightList.Items[i].Tag;

				// The sender is identified only by IP address. Messages from addresses that are
				// not in the list are ignored.
				if(myClass.IpAddress.Trim()==RecvIP)
				{
					myIndex=i;
					break;
				}
			}

			if(myIndex==-1)
			{
				return;
			}

			// "SJ" and the long form both report normal use. The state changes only from 2 to 1;
			// in any other state the message falls through to the checks below and matches none of
			// them.
			if(RecvMsg.Trim().CompareTo("ClientSys*Normal*Normal")==0||RecvMsg.Trim().ToUpper().CompareTo("SJ")==0)
			{
				//改变机器状态
				if(myClass.CurState==2)
				{							
					// CurState is what CalculateTime reads to move a session's minutes between the
					// normal and network counters.
					myClass.CurState=1;
					this.RightList.Items[myIndex].Tag=myClass;
					this.RightList.Items[myIndex].ImageIndex =1;
					this.RightList.Items[myIndex].StateImageIndex =1;
					this.RightList.Items[myIndex].SubItems[1].Text = "上机";
					
					return;
				}								

			}	
			
			if(RecvMsg.Trim().CompareTo("ClientSys*NetWork*NetWork")==0||RecvMsg.Trim().ToUpper().CompareTo("SW")==0)
			{
				//改变机器状态
				if(myClass.CurState==1)
				{
					myClass.CurState=2;
					this.RightList.Items[myIndex].Tag=myClass;
					this.RightList.Items[myIndex].ImageIndex =2;
					this.RightList.Items[myIndex].StateImageIndex =2;
					this.RightList.Items[myIndex].SubItems[1].Text = "上网";	
					
					return;
				}
			}

			// Takes the first 8 characters as the message type. Shorter messages get an empty type
			// and skip the login branch.
			string RecvType=RecvMsg.Length>=8?RecvMsg.Substring(0,8).Trim():"";
			if(RecvType=="LoginSys")
			{
				// A computer that already has a card number gets "YouPass" straight away, so a
				// client that logs in again resumes its session.
				if(myClass.StuNum.Trim().Length==0)
				{
					string UserLogin=this.Msgtxt.Text;
					//分解传过来的登录消息,分解后的结构为		LoginSys*UserName*UserPwd
					string[] MsgAry=UserLogin.Split('*');

					// This fixed user and password pair makes the client lock its screen with
					// LockPwd instead of starting a session.
					if(MsgAry[1].Trim()=="FirstLogin"&&MsgAry[2].Trim()=="sys#login&")
					{
						myUdp.SendUdpMessage("LockScreen*"+LockPwd.Trim(),myClass.IpAddress.Trim(),5002);
						return;
					}

					// With NoManagerService off, a login to an idle computer gets no reply at all.
					if(this.NoManagerService==true)
					{
						string CheckResult=CheckLoginUserPwd(MsgAry[1].Trim(),MsgAry[2].Trim());

						//进行登录比对
						if(CheckResult=="ErrorBalance")
						{
							myUdp.SendUdpMessage("ErrorBalance",myClass.IpAddress.Trim(),5002);
							return;
						}

						if(CheckResult=="ErrorUserOrPwd")
						{
							myUdp.SendUdpMessage("ErrorUserOrPwd",myClass.IpAddress.Trim(),5002);
							return;
						}										
						//分解出用户名和余额
						string[] StuMsg=CheckResult.Split('*');
						string CurStuName=StuMsg[0].Trim();
						string CurBalance=StuMsg[1].Trim();					

						myClass.StuNum=MsgAry[1].Trim();
						myClass.StuName=CurStuName;
						myClass.Balance=float.Parse(CurBalance);
						myClass.StuPwd=MsgAry[2].Trim();	
						myClass.GiveState=0;
						myClass.PreState=1;
						myClass.CurState=1;
						myClass.NormalRate=Rate[0];
						myClass.NetRate=Rate[1];
						myClass.OtherRate=Rate[2];
						// The start time is the packet's receive time. Column 4 shows the current
						// time instead.
						myClass.BeginTime=RecvTime.ToString();										
						myClass.NormalTime=0;
						myClass.NetTime=0;
						myClass.OtherTime=0;
									
						// Nothing is appended to Record.txt here, unlike GiveHimComputer. The
						// session reaches the file at the next WriteRecordToFile.
						this.RightList.Items[myIndex].Tag=myClass;
						this.RightList.Items[myIndex].ImageIndex =1;
						this.RightList.Items[myIndex].StateImageIndex =1;
						this.RightList.Items[myIndex].SubItems[1].Text = "上机";
						this.RightList.Items[myIndex].SubItems[2].Text = myClass.StuNum;
						this.RightList.Items[myIndex].SubItems[3].Text = myClass.StuName;
						this.RightList.Items[myIndex].SubItems[4].Text = System.DateTime.Now.ToString();
						this.RightList.Items[myIndex].SubItems[5].Text = "0";
						this.RightList.Items[myIndex].SubItems[6].Text = "0";
						this.RightList.Items[myIndex].SubItems[7].Text = CurBalance;
						
						myUdp.SendUdpMessage("YouPass",myClass.IpAddress.Trim(),5002);
						return;
					}
				}
				else
				{
					myUdp.SendUdpMessage("YouPass",myClass.IpAddress.Trim(),5002);
					return;					
				}
			}

			// Logout detection reads the first 9 characters of Msgtxt, which holds the same
			// cleaned message.
			string RecvType2=this.Msgtxt.Text.Trim().Length>=9?this.Msgtxt.Text.Trim().Substring(0,9):"";
			if(RecvType2=="LogoutSys"&&this.NoManagerService==true)
			{
				// Tells the client to lock with LockPwd. A running session is then settled through
				// LeaveComputerNow.
				myUdp.SendUdpMessage("SJDJ,此机锁定,"+LockPwd,myClass.IpAddress,5002);
				if(myClass.StuNum.Trim().Length>0)
					LeaveComputerNow(myClass.StuNum.Trim());
				return;
			}

			// Only the exact text ShutDownAndLogoutSys matches. The client is shut down first,
			// then any session is settled.
			if(this.Msgtxt.Text.Trim()=="ShutDownAndLogoutSys"&&this.NoManagerService==true)
			{
				myUdp.SendUdpMessage("ShutDown*Win",myClass.IpAddress.Trim(),5002);
				if(myClass.StuNum.Trim().Length>0)
					LeaveComputerNow(myClass.StuNum.Trim());
				return;
			}
		}
		
		public void CreateResultText(NodeClass myClass)
		{
			string CurGiveType="";
			// GiveState 0 to 3 map to auto, normal, network and other. Any other value leaves the
			// label empty.
			switch(myClass.GiveState)
			{
				case 0:
					CurGiveType="自动";
					break;
				case 1:
					CurGiveType="上机";
					break;
				case 2:
					CurGiveType="上网";
					break;
				case 3:
					CurGiveType="其他";
					break;
			}
						
			string Msg="      计算机名:"+myClass.Name+"\r\n";
			Msg=Msg+"      IP 地 址:"+myClass.IpAddress.Trim()+"\r\n";			
			Msg=Msg+"      给定状态:"+CurGiveType+"\r\n";

			Msg=Msg+"      上机费率:"+myClass.NormalRate.ToString().Trim()+"\r\n";
			Msg=Msg+"      上网费率:"+myClass.NetRate.ToString().Trim()+"\r\n";
			Msg=Msg+"      其他费率:"+myClass.OtherRate.ToString().Trim()+"\r\n";
			
			Msg=Msg+"\r\n";

			Msg=Msg+"      登记时间:"+myClass.BeginTime.Trim()+"\r\n";
			Msg=Msg+"      下机时间:"+myClass.EndTime.Trim()+"\r\n";
			Msg=Msg+"      证 件 号:"+myClass.StuNum+"\r\n";
			Msg=Msg+"      姓    名:"+myClass.StuName+"\r\n";

			Msg=Msg+"      上机耗时:"+myClass.NormalTime.ToString().Trim()+"\r\n";
			Msg=Msg+"      上网耗时:"+myClass.NetTime.ToString().Trim()+"\r\n";
			Msg=Msg+"      其他耗时:"+myClass.OtherTime.ToString().Trim()+"\r\n";
			Msg=Msg+"      开    销:"+myClass.Cost.ToString().Trim()+"\r\n";			
			Msg=Msg+"      余    额:"+myClass.Balance.ToString().Trim();

			// Replaces the detail box. Callers may then prepend a header line, as IWantComputer
			// and LeaveComputerNow do.
			this.Resulttxt.Text=Msg;
		}

		/// <summary>
		/// ComeOrLeave false checks the card in and true checks it out. Check-out goes straight to
		/// LeaveComputerNow after the lookup.
		/// </summary>
		public void IWantComputer(string StuNum, bool ComeOrLeave)
		{
			string StuName="";
			string StuPwd="";
			float StuBalance=0.0f;

			ValleZo.IdCardService.IdCardService myService=new ValleZo.IdCardService.IdCardService();
			myService.Url = WebServiceUrl + "/IdCardService.asmx";
			// The card number is passed as given. An empty result shows an error and stops, for
			// both check-in and check-out.
			DataSet curDataSet=myService.SelectStudent(1,StuNum,0,PWD);		
			if(curDataSet.Tables["sp_select_Student"].Rows.Count>0)
			{
				foreach(System.Data.DataRow curDataRow in curDataSet.Tables["sp_select_Student"].Rows)
				{
					if(!curDataRow.IsNull(0))
					{
						StuBalance=float.Parse(curDataRow["Balance"].ToString().Trim());
						StuName=curDataRow["StuName"].ToString().Trim();
						StuPwd=System.Text.Encoding.Default.GetString((byte[])curDataRow["StuKey"]).Trim();
						// Only the first non-null row supplies the balance, name and key.
						break;
					}
				}
			}
			else
			{
				MessageBox.Show("没有此证件信息,不能利用该号码上机.","系统提示",MessageBoxButtons.OK,MessageBoxIcon.Stop);
				return;
			}
				
			if(ComeOrLeave==false)
			{
				// The minimum balance in Rate[3] applies only to check-in.
				if(StuBalance<Rate[3])
				{
					MessageBox.Show("此证件的余额只有"+StuBalance.ToString().Trim()+"元,不足保证金"+Rate[3].ToString().Trim()+"元,请续费后继续上机.","系统提示",MessageBoxButtons.OK,MessageBoxIcon.Stop);
					return;
				}

				//判断是否需要给定窗口
				if(AutoGive==false)
				{
					// The dialog performs the assignment itself, using this form and the rate
					// permissions.
					ComeInFrm myFrm=new ComeInFrm(CurManagerId,StuNum,StuName,StuPwd,StuBalance,Rate,ChangeNormalRate,ChangeOtherRate,this,WebServiceUrl,PWD);
					myFrm.ShowDialog();
				}
				else	//自动给定
				{
					int SelectIndex=-1;
					//查找空计算机,如果没有,不能上机.
					for(int i=0;i<this.RightList.Items.Count;i++)
					{
						// The first row with image 0 (idle) in list order is chosen. Rows with
						// image 3 are never picked.
						if(this.RightList.Items[i].ImageIndex==0)
						{
							SelectIndex=i;
							break;
						}
					}
					if(SelectIndex==-1)
					{
						MessageBox.Show("没有空闲的计算机,不能上机.","系统提示",MessageBoxButtons.OK,MessageBoxIcon.Stop);
						return;
					}
					
					// An automatic assignment always uses the default rates from Rate.
					GiveHimComputer(SelectIndex,StuNum,StuName,StuPwd,StuBalance,Rate[0],Rate[1],Rate[2]);
				}

				// The header is added even when the dialog was closed without assigning a
				// computer.
				this.Resulttxt.Text="      上机登记:\r\n"+this.Resulttxt.Text;
			}
			else
			{
				LeaveComputerNow(StuNum);
			}
		}
		
		private void GiveHimComputer(int CptIndex,string StuNum,string StuName,string StuPwd,float Balance,float GiveNormalRate,float GiveNetRate,
									float GiveOtherRate)
		{	
			NodeClass myClass=new NodeClass();
			myClass=(NodeClass)this.RightList.Items[CptIndex].Tag;									

			myClass.StuNum=StuNum;
			myClass.StuName=StuName;
			myClass.StuPwd=StuPwd;
			// GiveState 0 means automatic mode, so CalculateTime assigns minutes by the state the
			// client reports.
			myClass.GiveState=0;
			myClass.PreState=1;
			myClass.CurState=1;
			myClass.NormalRate=GiveNormalRate;
			myClass.NetRate=GiveNetRate;
			myClass.OtherRate=GiveOtherRate;
			// Uses the short date plus long time format. LeaveComputerNow builds EndTime the same
			// way, and SaveToDataBase parses both back with DateTime.Parse.
			string curBeginTime = System.DateTime.Now.ToShortDateString() + " " + System.DateTime.Now.ToLongTimeString();
			myClass.BeginTime=curBeginTime;
			myClass.Balance=float.Parse(Balance.ToString().Trim());
			myClass.NormalTime=0;
			myClass.NetTime=0;
			myClass.OtherTime=0;
									
			this.RightList.Items[CptIndex].Tag=myClass;
			this.RightList.Items[CptIndex].ImageIndex =1;
			this.RightList.Items[CptIndex].StateImageIndex =1;
			this.RightList.Items[CptIndex].SubItems[1].Text = "上机";
			this.RightList.Items[CptIndex].SubItems[2].Text = StuNum;
			this.RightList.Items[CptIndex].SubItems[3].Text = StuName;
			this.RightList.Items[CptIndex].SubItems[4].Text = curBeginTime;
			this.RightList.Items[CptIndex].SubItems[5].Text = "0";
			this.RightList.Items[CptIndex].SubItems[6].Text = "0";
			this.RightList.Items[CptIndex].SubItems[7].Text = Balance.ToString().Trim();	
			// Selecting the row makes LeaveComputerNow prefer it when the card number matches.
			this.RightList.Items[CptIndex].Selected=true;

			if(this.GiveSureCheck==true)
			{
				// With confirmation on, the client gets the student name and password instead of a
				// plain unlock.
				myUdp.SendUdpMessage("SJDJ,"+myClass.StuName+","+myClass.StuPwd,myClass.IpAddress,5002);
			}
			else
			{
				myUdp.SendUdpMessage("UnLockScreen",myClass.IpAddress.Trim(),5002);
			}	

			//将数据存盘
			if(this.IsWritingFile==false)
			{
				this.IsWritingFile=true;

				// Fifteen comma-separated fields in the order ReadRecordFromFile expects: id,
				// computer name, card number, student name, GiveState, three rates, begin time,
				// three minute counters (zero here), cost (zero here), balance and the protected
				// password.
				string CurRecord=myClass.Id.ToString().Trim()+","+
					myClass.Name+","+
					StuNum.Trim()+","+
					StuName+","+
					myClass.GiveState.ToString().Trim()+","+
					GiveNormalRate.ToString().Trim()+","+
					GiveNetRate.ToString().Trim()+","+
					GiveOtherRate.ToString().Trim()+","+
					curBeginTime.Trim()+","+
					"0,0,0,0,"+
					myClass.Balance.ToString().Trim()+","+NodeClass.ProtectPwd(StuPwd);

				StreamWriter curWriter=null;

				try
				{
					// Appends to Record.txt, creating the file if it is missing. WriteRecordToFile
					// later replaces the whole file.
					curWriter=File.AppendText(Application.StartupPath + @"\Record.txt");
					curWriter.WriteLine(CurRecord);
					curWriter.Close();
				}
				catch(System.Exception e)
				{
					if(curWriter!=null)
						curWriter.Close();
					MessageBox.Show("在将数据写入磁盘的过程中出现了如下异常:\r\n"+e.ToString(),"系统提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
				}
				this.IsWritingFile=false;
			}
		}
		
		private float GetStuBalance(string StuNum)
		{
			ValleZo.SysManagerService.SysManagerService myService=new ValleZo.SysManagerService.SysManagerService();
			myService.Url = WebServiceUrl + "/SysManagerService.asmx";
			// The fresh balance comes from the service, not from the local tag.
			float CurBalance=myService.GetStudentBalance(StuNum,PWD);
				
			for(int i=0;i<this.RightList.Items.Count;i++)
			{
				// Rows whose name column holds the no-card marker are skipped, and so are idle
				// rows. Only rows in state 1 or 2 are updated.
				if(this.RightList.Items[i].SubItems[3].Text.Trim()!="无证上机")
				{
					if(this.RightList.Items[i].ImageIndex==1||this.RightList.Items[i].ImageIndex==2)
					{
						NodeClass myClass=new NodeClass();
						myClass=(NodeClass)this.RightList.Items[i].Tag;

						// Every active row with the same card number gets the new balance, not
						// just the first one.
						if(myClass.StuNum==StuNum)
						{							
							myClass.Balance=CurBalance;
							this.RightList.Items[i].SubItems[7].Text = CurBalance.ToString().Trim();
							this.RightList.Items[i].Tag=myClass;
						}
					}
				}
			}

			return CurBalance;
		}

		private void SaveToDataBase(int ComeType,NodeClass myClass)
		{
			ValleZo.SysManagerService.SysManagerService myService=new ValleZo.SysManagerService.SysManagerService();
			myService.Url = WebServiceUrl + "/SysManagerService.asmx";

			// ComeType 0 is a card session and 1 a no-card session. Begin and end times are parsed
			// from the strings stored in the tag.
			myService.insertCptRoomRecord(ComeType,PurviewId,myClass.Id,
				myClass.StuNum,
				System.DateTime.Parse(myClass.BeginTime),
				System.DateTime.Parse(myClass.EndTime),
				myClass.NormalTime,
				myClass.NetTime,
				myClass.Cost,
				CurManagerId,PWD);
		}

		public void LeaveComputerNow(string StuNum)
		{
			//处理其余情况
			NodeClass myClass;
			int index=-1;

			//通过学号号码判断
			for(int i=0;i<RightList.Items.Count;i++)
			{
				//获得值
				myClass=new NodeClass();
				myClass=(NodeClass)this.RightList.Items[i].Tag;					

				if(StuNum.Trim()==myClass.StuNum.Trim())
				{
					index=i;
					break;
				}
			}
			//通过选中的项目判断
			if(this.RightList.SelectedItems.Count>0)
			{
				if(this.RightList.SelectedItems[0].SubItems[2].Text.Trim()==StuNum.Trim())
				{
					index=this.RightList.SelectedItems[0].Index;
				}
			}
			
			if(index==-1)
			{
				MessageBox.Show("没有此上机者信息,下机错误.","系统提示",MessageBoxButtons.OK,MessageBoxIcon.Stop);
				return;
			}

			myClass=new NodeClass();
			myClass=(NodeClass)this.RightList.Items[index].Tag;

			// Cost is recomputed from the minutes counted so far. Time since the last timer tick
			// is not included.
			myClass.Cost=CalculateStudentCost(myClass);
			int RecType=0;
			// A session whose student name is the no-card marker is stored as record type 1, and
			// its balance is not read from the service.
			if(myClass.StuName.Trim()=="无证上机")
			{
				RecType=1;
			}
			else
			{
				RecType=0;
			}

			myClass.EndTime = System.DateTime.Now.ToShortDateString() + " " + System.DateTime.Now.ToLongTimeString();
			//将下机信息存储到数据库中(使用Web服务方式)
			this.SaveToDataBase(RecType,myClass);
						
			//清空选中的机器的所有字段	
			if(RecType==1)
			{
				myClass.Balance=0;
			}
			else
			{
				myClass.Balance=GetStuBalance(myClass.StuNum);
			}			
			
			CreateResultText(myClass);
			this.Resulttxt.Text="      下机结帐:\r\n"+this.Resulttxt.Text;	
				
			// When automatic locking is on, the client is told to lock with LockPwd once the bill
			// is settled.
			if(AutoLockCheck==true)
			{
				myUdp.SendUdpMessage("SJDJ,此机锁定,"+LockPwd,myClass.IpAddress,5002);
			}
			
			// Resets the tag to the same empty values CreateComputerList uses, so the computer
			// counts as idle again (image 0).
			myClass.StuNum="";
			myClass.StuName="";
			myClass.StuPwd="";
			myClass.BeginTime="";
			myClass.EndTime="";
			myClass.Balance=0;
			myClass.GiveState=0;
			myClass.PreState=0;
			myClass.CurState=0;
			myClass.NormalRate=0;
			myClass.NetRate=0;
			myClass.OtherRate=0;
			myClass.Balance=0;
			myClass.NormalTime=0;
			myClass.NetTime=0;
			myClass.OtherTime=0;
			myClass.Cost=0;
			this.RightList.Items[index].Tag=myClass;
			this.RightList.Items[index].ImageIndex=0;
			this.RightList.Items[index].StateImageIndex=0;
			for(int i=1;i<8;i++)
			{
				this.RightList.Items[index].SubItems[i].Text="";			
			}
									
			//将数据存盘
			this.WriteRecordToFile();

			this.Resulttxt.Visible=true;
		}

		private void RightList_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Details appear only for a single selection. Selecting several rows or none clears
			// the detail text.
			if(this.RightList.SelectedItems.Count==1)
			{
				this.ChooseResultPanel.Visible=true;
				if(this.RightList.SelectedItems.Count>0)
				{
					NodeClass myClass=new NodeClass();
					myClass=(NodeClass)this.RightList.SelectedItems[this.RightList.SelectedItems.Count-1].Tag;
					CreateResultText(myClass);
				}
			}
			else
			{
				this.Resulttxt.Text="";
			}		
		}

		private void menuItem12_Click(object sender, System.EventArgs e)
		{
			this.RightList.View = View.SmallIcon;
		}

		private void menuItem13_Click(object sender, System.EventArgs e)
		{
			this.RightList.View = View.LargeIcon;
		}

		private void menuItem14_Click(object sender, System.EventArgs e)
		{
			this.RightList.View = View.List;
		}

		private void menuItem15_Click(object sender, System.EventArgs e)
		{
			this.RightList.View = View.Details;
		}

		/// <summary>
		/// The parameter order differs from the assignment order. CatchI comes before HelloI in the
		/// signature.
		/// </summary>
		private void VisibleRightListMenu(bool MinI,bool GreatI,bool ListI,bool DetailI,bool ComeI,bool LeaveI,bool LockI,bool UnlockI,
										 bool CatchI,bool HelloI,bool AbortI,bool ReSetI,bool ShutI,bool AttrI)
		{
			this.MinItem.Enabled=MinI;
			this.GreatItem.Enabled=GreatI;
			this.ListItem.Enabled=ListI;
			this.DetailItem.Enabled=DetailI;
			this.ComeItem.Enabled=ComeI;
			this.LeaveItem.Enabled=LeaveI;
			this.LockItem.Enabled=LockI;
			this.UnLockItem.Enabled=UnlockI;
			this.HelloItem.Enabled=HelloI;
			this.AbortItem.Enabled=AbortI;
			this.ReSetItem.Enabled=ReSetI;
			this.ShutItem.Enabled=ShutI;
			this.AttrItem.Enabled=AttrI;
			this.CatchItem.Enabled=CatchI;
		}

		private void RightMenu_Popup(object sender, System.EventArgs e)
		{
			//先判断选中的是否有具体计算机，如果在空白处选中，则只有视图菜单可用
			if(this.RightList.SelectedItems.Count<1)
			{
				// Clicking empty space enables only the four view items.
				VisibleRightListMenu(true,true,true,true,false,false,false,false,false,false,false,false,false,false);
				return;
			}

			//然后是获得选中的tag值
			NodeClass myClass=new NodeClass();
			// The last selected item decides the menu state for the whole selection.
			myClass=(NodeClass)this.RightList.SelectedItems[this.RightList.SelectedItems.Count-1].Tag;
			int type=myClass.Type;

			//如果选中的不是结点则菜单项都是空白
			if(type!=10)	//计算机
			{
				VisibleRightListMenu(false,false,false,false,false,false,false,false,false,false,false,false,false,false);
				return;
			}
			else
			{
				if(this.RightList.SelectedItems[this.RightList.SelectedItems.Count-1].ImageIndex==0)
				{
					//如果选中的是计算机,并且是“空闲中”则单选时可以登记上机,多选时不可以
					if(this.RightList.SelectedItems.Count>1)
					{
						// For an idle computer, several selected rows disable check-in while the
						// remote actions stay enabled.
						VisibleRightListMenu(false,false,false,false,false,false,true,true,true,true,true,true,true,true);
						return;
					}
					else
					{
						VisibleRightListMenu(false,false,false,false,true,false,true,true,true,true,true,true,true,true);
						return;
					}									
				}
				else
				{
					// Any row not in state 0, including image 3, enables check-out and the remote
					// actions. The view items are always off while a row is selected.
					VisibleRightListMenu(false,false,false,false,false,true,true,true,true,true,true,true,true,true);
					return;
					
				}
			}                    
		}

		public void ReadRecordFromFile()
		{
			// If another file operation is running, nothing is loaded at all.
			if(this.IsWritingFile==false)
			{
				this.IsWritingFile=true;
			
				string curDataFile=Application.StartupPath + @"\Record.txt";
				if (File.Exists(curDataFile)==false)
				{
					this.IsWritingFile=false;
					return;
				}

				StreamReader curreader=null;

				try
				{
					curreader=File.OpenText(curDataFile);
				
					while(curreader.Peek() != -1) 
					{
						string curLine=curreader.ReadLine().Trim();
						// Each line has the 15-field layout written by GiveHimComputer and
						// WriteRecordToFile.
						string[] curAry=curLine.Split(',');

						int curId=int.Parse(curAry[0].Trim());

						//寻找计算机Id的索引
						for(int i=0;i<this.RightList.Items.Count;i++)
						{
							//获得值
							NodeClass myClass=new NodeClass();
							myClass=(NodeClass)this.RightList.Items[i].Tag;					

							// Records whose Id matches no listed computer are ignored.
							if(myClass.Id==curId)
							{
								myClass.Id=int.Parse(curAry[0].Trim());
								myClass.Name=curAry[1].Trim();
								myClass.StuNum=curAry[2].Trim();
								myClass.StuName=curAry[3].Trim();
								myClass.GiveState=int.Parse(curAry[4].Trim());
								myClass.NormalRate=float.Parse(curAry[5].Trim());
								myClass.NetRate=float.Parse(curAry[6].Trim());
								myClass.OtherRate=float.Parse(curAry[7].Trim());
								myClass.BeginTime=curAry[8].Trim();
								myClass.NormalTime=int.Parse(curAry[9].Trim());
								myClass.NetTime=int.Parse(curAry[10].Trim());
								myClass.OtherTime=int.Parse(curAry[11].Trim());
								myClass.Cost=float.Parse(curAry[12].Trim());
								myClass.Balance=float.Parse(curAry[13].Trim());
								myClass.StuPwd=NodeClass.UnprotectPwd(curAry[14].Trim());
								// A restored session always starts in normal-use state. The
								// client's next status message moves it to network use if needed.
								myClass.PreState=1;
								myClass.CurState=1;

								// Column 5 shows total minutes, for example 10 normal plus 25
								// network gives 35.
								int CurrTime=myClass.NormalTime+myClass.NetTime+myClass.OtherTime;
									
								this.RightList.Items[i].Tag=myClass;
								this.RightList.Items[i].ImageIndex =1;
								this.RightList.Items[i].StateImageIndex =1;
								this.RightList.Items[i].SubItems[1].Text = "上机";
								this.RightList.Items[i].SubItems[2].Text = curAry[2].Trim();
								this.RightList.Items[i].SubItems[3].Text = curAry[3].Trim();
								this.RightList.Items[i].SubItems[4].Text = curAry[8].Trim();
								this.RightList.Items[i].SubItems[5].Text = CurrTime.ToString().Trim();
								this.RightList.Items[i].SubItems[6].Text = curAry[12].Trim();
								this.RightList.Items[i].SubItems[7].Text = curAry[13].Trim();			
								break;
							}
						}
					}
					curreader.Close();
					curreader=null;					
				}
				catch(System.Exception e)
				{
					if(curreader!=null)
						curreader.Close();
					// A malformed line stops the load at that point. Lines read before it stay
					// restored.
					MessageBox.Show(e.ToString());
				}	
			
				this.IsWritingFile=false;
			}
		}

		public void WriteRecordToFile()
		{
			if(this.IsWritingFile==false)
			{
				this.IsWritingFile=true;

				StreamWriter curWriter=null;

				try
				{
					// CreateText truncates the file, so Record.txt always becomes a snapshot of
					// the current active sessions.
					curWriter=File.CreateText(Application.StartupPath + @"\Record.txt");				
					for(int i=0;i<RightList.Items.Count;i++)
					{
						// Idle rows (image 0) and rows with image 3 are left out.
						if(RightList.Items[i].ImageIndex!=0&&RightList.Items[i].ImageIndex!=3)
						{
							NodeClass myClass = new NodeClass();
							myClass=(NodeClass)RightList.Items[i].Tag;

							string CurRecord=myClass.Id.ToString().Trim()+","+
								myClass.Name.Trim()+","+
								myClass.StuNum.Trim()+","+
								myClass.StuName+","+
								myClass.GiveState.ToString().Trim()+","+
								myClass.NormalRate.ToString().Trim()+","+
								myClass.NetRate.ToString().Trim()+","+
								myClass.OtherRate.ToString().Trim()+","+
								myClass.BeginTime.Trim()+","+
								myClass.NormalTime.ToString().Trim()+","+
								myClass.NetTime.ToString().Trim()+","+
								myClass.OtherTime.ToString().Trim()+","+
								myClass.Cost.ToString().Trim()+","+
								myClass.Balance.ToString().Trim()+","+
								NodeClass.ProtectPwd(myClass.StuPwd);
						
							curWriter.WriteLine(CurRecord);						
						}
					}
					curWriter.Close();
					curWriter=null;
				}
				catch(System.Exception e)
				{
					if(curWriter!=null)
					{
						curWriter.Close();
						curWriter=null;
					}
					MessageBox.Show("在将数据写入磁盘的过程中出现了如下异常:\r\n"+e.ToString(),"系统提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
				}
			
				this.IsWritingFile=false;
			}
		}

		private void CalculateTime()
		{
			for(int i=0;i<RightList.Items.Count;i++)
			{
				// Only active rows are billed. Each tick adds Interval/60000 minutes in integer
				// division, for example 300000 ms adds 5.
				if(RightList.Items[i].ImageIndex!=0&&RightList.Items[i].ImageIndex!=3)
				{
					NodeClass myClass = new NodeClass();
					myClass=(NodeClass)RightList.Items[i].Tag;

					switch(myClass.GiveState)
					{
						case 0:
							// In automatic mode the minutes go to the category in PreState, and
							// PreState then follows CurState. A switch reported during an interval
							// therefore counts from the next tick.
							switch(myClass.PreState)
							{
								case 1:
									myClass.NormalTime=myClass.NormalTime+this.CenterTimer.Interval/60000;
									if(myClass.CurState==2)
									{
										myClass.PreState=2;
									}
									break;
								case 2:
									myClass.NetTime=myClass.NetTime+this.CenterTimer.Interval/60000;
									if(myClass.CurState==1)
									{
										myClass.PreState=1;
									}
									break;
							}							
							break;
						case 1:
							// Fixed modes 1 to 3 always charge one category, whatever the client
							// reports.
							myClass.NormalTime=myClass.NormalTime+this.CenterTimer.Interval/60000;
							break;
						case 2:
							myClass.NetTime=myClass.NetTime+this.CenterTimer.Interval/60000;
							break;
						case 3:
							myClass.OtherTime=myClass.OtherTime+this.CenterTimer.Interval/60000;
							break;	
					}

					float curCost=CalculateStudentCost(myClass);
					myClass.Cost=curCost;	
					this.RightList.Items[i].Tag=myClass;
					
					int CurrTime=myClass.NormalTime+myClass.NetTime+myClass.OtherTime;

					this.RightList.Items[i].SubItems[5].Text = CurrTime.ToString().Trim();
					this.RightList.Items[i].SubItems[6].Text = curCost.ToString().Trim();	

					// Shows the reported state as the icon, so a row moves between images 1 and 2.
					this.RightList.Items[i].ImageIndex=myClass.CurState;
					this.RightList.Items[i].StateImageIndex=myClass.CurState;
				}
			}
		}

		public float CalculateStudentCost(NodeClass myClass)
		{
			//计算方式
			// 直接计费
			float normalCharge=0;
			float netCharge=0;
			float otherCharge=0;
			// Direct charge is minutes × hourly rate / 60 for each category that the GiveState
			// counts. Mode 0 adds normal and network.
			switch(myClass.GiveState)
			{			
				case 0:	//自动
					normalCharge=myClass.NormalTime*myClass.NormalRate/60;
					netCharge=myClass.NetTime*myClass.NetRate/60;
					break;
				case 1:	//上机
					normalCharge=myClass.NormalTime*myClass.NormalRate/60;					
					break;
				case 2:	//上网
					netCharge=myClass.NetTime*myClass.NetRate/60;					
					break;
				case 3:	//其他
					otherCharge=myClass.OtherTime*myClass.OtherRate/60;					
					break;
			}
			
			//四舍五入
			Single curVal=(Single)(normalCharge+netCharge+otherCharge+0.005);
			string curStr=curVal.ToString("F6").Trim();
			curStr=curStr.Substring(0,curStr.IndexOf(".")+3);					
			curVal=float.Parse(curStr);					

			//如果是标准收费
			if(this.RateStandard==1)
			{
				float curFee=0;//实际费率
				int curTime=0;	//总时间

				//计算实际费率
				switch(myClass.GiveState)
				{			
					case 0:	//自动
					case 1:	//上机
					case 2:	//上网
						// The blended rate is the minute-weighted mean of the two rates. For
						// example, 30 min at 2 and 30 min at 4 gives 3.
						curFee=myClass.NormalTime*myClass.NormalRate/(myClass.NormalTime+myClass.NetTime)+
							myClass.NetTime*myClass.NetRate/(myClass.NormalTime+myClass.NetTime);
						curTime=myClass.NormalTime+myClass.NetTime;
						break;
					case 3:	//其他
						curFee=myClass.OtherRate;	
						curTime=myClass.OtherTime;
						break;
				}	
				// With no minutes the charge is 0, and the result of the rate division is never
				// used.
				if(curTime==0)
					return 0;

				//先计算该计算机花售开支
				int HourMinutes=60/(int)this.Times[0];
				// Full hours (integer division) are charged at the blended rate.
				float BaseFee=(curTime/60)*(curFee);
				
				float JxTimeFeeRate=0;

				// Any nonzero remainder costs at least one block. Example: T0 = 15, T1 = 5, rate
				// 4, 130 min gives 8 for two hours; the remainder 10 falls in block 1 (5 < 10 ≤
				// 20), adding 1, total 9.00.
				float curMinutes=curTime%60;
				for(int i=1;i<=HourMinutes;i++)
				{
					// A remainder within the grace minutes is charged as one block at rate × block
					// length / 60.
					if(0<curMinutes&&curMinutes<=this.Times[1])
					{
						//这几分钟按第一个时间段因素计算
						JxTimeFeeRate=curFee*(this.Times[0])/60;									
						break;
					}
					else if((i-1)*(this.Times[0])+(this.Times[1])<curMinutes&&i*(this.Times[0])+(this.Times[1])>=curMinutes)
					{
						JxTimeFeeRate=i*curFee/HourMinutes;
						break;
					}
				}					

				//计算总开支
				curVal=(Single)(BaseFee+JxTimeFeeRate+0.005);
				string totalStr=curVal.ToString("F6").Trim();
				totalStr=totalStr.Substring(0,totalStr.IndexOf(".")+3);					
				curVal=float.Parse(totalStr);					
			}

			return curVal;
		}

		private void CenterTimer_Tick(object sender, EventArgs e)
		{			
			// Minutes and cost are updated before saving, so the file and the warnings see this
			// tick's totals.
			this.CalculateTime();
			//将数据存盘
			this.WriteRecordToFile();

			//进行监视
			this.CautionMessageTest();
		}

		private void CautionMessageTest()
		{
			// The warning list is rebuilt from scratch on every tick.
			this.myCaution.CautionInfotxt.Clear();
			for(int i=0;i<RightList.Items.Count;i++)
			{
				if(RightList.Items[i].ImageIndex!=0&&RightList.Items[i].ImageIndex!=3)
				{
					NodeClass myClass = new NodeClass();
					myClass=(NodeClass)RightList.Items[i].Tag;

					// For example, balance 10, cost 9.5 and threshold 1 give 0.5 < 1, so the
					// session is listed. No-card sessions are never warned about.
					if(myClass.Balance-myClass.Cost<this.CurCautionMoney&&myClass.StuName.Trim()!="无证上机")
					{
						string CurTime=System.DateTime.Now.ToShortDateString()+" "+System.DateTime.Now.ToLongTimeString();
						string CurMsg=myClass.Name+" - "+myClass.StuNum + "(" + myClass.StuName + ") - 超支 - " + CurTime;
						
						this.myCaution.CautionInfotxt.Text=this.myCaution.CautionInfotxt.Text+CurMsg+"\r\n";

						//播放一个提示音
						sndPlaySound(Application.StartupPath + @"\sound\Msg.wav",1);
					}
				}
			}
		}

		private void LeaveItem_Click(object sender, System.EventArgs e)
		{
			DialogResult dr=MessageBox.Show("确实要将选中的计算机下机结帐吗?","系统提示",MessageBoxButtons.YesNo,MessageBoxIcon.Question);
			if(dr==DialogResult.No)
				return;

			this.Cursor=Cursors.WaitCursor;

			//显示进度条
			FlashFrm myflash=new FlashFrm();
			myflash.Show();
			
			//判断用户是否选中
			for(int i=0;i<this.RightList.SelectedItems.Count;i++)
			{
				NodeClass myClass = new NodeClass();
				myClass=(NodeClass)this.RightList.SelectedItems[i].Tag;

				// Idle rows and rows with image 3 are skipped. Each busy row is settled by its
				// card number.
				if(RightList.SelectedItems[i].ImageIndex!=0&&RightList.SelectedItems[i].ImageIndex!=3)
				{
					this.LeaveComputerNow(myClass.StuNum.Trim());
				}
			}

			this.Cursor=Cursors.Default;

			myflash.Close();

			// The success message is shown regardless of how many rows were actually settled.
			MessageBox.Show("成功完成下机结帐.","系统提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
		}

		private void ComeItem_Click(object sender, System.EventArgs e)
		{
			//判断用户是否选中
			if(this.RightList.SelectedItems.Count<1)
			{
				return;
			}			

			// Check-in applies to the last selected row, passed to the dialog by index.
			int SelectIndex=this.RightList.SelectedItems[this.RightList.SelectedItems.Count-1].Index;
			ComeInDirectFrm myFrm=new ComeInDirectFrm(SelectIndex,Rate,ChangeNormalRate,ChangeOtherRate,this,WebServiceUrl,PWD);
			myFrm.ShowDialog();
		}

		private void CatchItem_Click(object sender, System.EventArgs e)
		{
			//判断用户是否选中
			if(this.RightList.SelectedItems.Count<1)
			{
				return;
			}

			NodeClass myClass=new NodeClass();
			myClass=(NodeClass)this.RightList.SelectedItems[0].Tag;

			// Opens the screen view of the first selected computer, using ports 5555 and 6666.
			ClientScreenFrm myFrm=new ClientScreenFrm(5555,myClass.IpAddress.Trim(),6666);
			myFrm.ShowDialog();
		}

		private void HelloItem_Click(object sender, System.EventArgs e)
		{
			HelloMsgFrm myFrm=new HelloMsgFrm();
			myFrm.ShowDialog();

			string CurMsg=myFrm.ChooseMsg;
			// An empty choice means the dialog was cancelled, and nothing is sent.
			if(CurMsg.Length==0)
				return;

			for(int i=0;i<this.RightList.SelectedItems.Count;i++)
			{
				NodeClass myClass = new NodeClass();
				myClass=(NodeClass)this.RightList.SelectedItems[i].Tag;

				// The chosen text is sent to every selected computer with an "MCall" prefix.
				myUdp.SendUdpMessage("MCall"+CurMsg,myClass.IpAddress,5002);
			}	
		}

		private void RightList_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Key code 121 is F10, which does the same as CatchItem_Click.
			if(e.KeyValue==121)	//F10
			{
				//判断用户是否选中
				if(this.RightList.SelectedItems.Count<1)
				{
					return;
				}

				NodeClass myClass=new NodeClass();
				myClass=(NodeClass)this.RightList.SelectedItems[0].Tag;

				ClientScreenFrm myFrm=new ClientScreenFrm(5555,myClass.IpAddress.Trim(),6666);
				myFrm.ShowDialog();
			}
		}

		private void LockItem_Click(object sender, System.EventArgs e)
		{
			for(int i=0;i<this.RightList.SelectedItems.Count;i++)
			{
				NodeClass myClass = new NodeClass();
				myClass=(NodeClass)this.RightList.SelectedItems[i].Tag;

				// Each selected client locks with the current LockPwd.
				myUdp.SendUdpMessage("LockScreen*"+this.LockPwd.Trim(),myClass.IpAddress.Trim(),5002);
			}	
		}

		private void UnLockItem_Click(object sender, System.EventArgs e)
		{
			for(int i=0;i<this.RightList.SelectedItems.Count;i++)
			{
				NodeClass myClass = new NodeClass();
				myClass=(NodeClass)this.RightList.SelectedItems[i].Tag;

				myUdp.SendUdpMessage("UnLockScreen",myClass.IpAddress.Trim(),5002);
			}		
		}

		private void ShutItem_Click(object sender, System.EventArgs e)
		{
			// The default button is No, so pressing Enter does not shut the computers down.
			DialogResult dr=MessageBox.Show("确实要关闭选中的计算机吗？","系统提示",MessageBoxButtons.YesNo,MessageBoxIcon.Question,MessageBoxDefaultButton.Button2);			
			if(dr==DialogResult.No)
			{
				return;
			}
			else
			{
				for(int i=0;i<this.RightList.SelectedItems.Count;i++)
				{
					NodeClass myClass = new NodeClass();
					myClass=(NodeClass)this.RightList.SelectedItems[i].Tag;

					myUdp.SendUdpMessage("ShutDown*Win",myClass.IpAddress.Trim(),5002);
				}
			}		
		}

		private void AttrItem_Click(object sender, System.EventArgs e)
		{
			//判断用户是否选中
			if(this.RightList.SelectedItems.Count<1)
			{
				return;
			}	

			NodeClass myClass1 = new NodeClass();
			myClass1=(NodeClass)this.RightList.SelectedItems[this.RightList.SelectedItems.Count-1].Tag;

			int ImgIndex=this.RightList.SelectedItems[this.RightList.SelectedItems.Count-1].ImageIndex;

			ComputerAttrFrm myFrm=new ComputerAttrFrm(myClass1,ImgIndex,this);
			myFrm.ShowDialog();				
		}

		private void DisplayFrm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			//处理退出
			CloseSureFrm myFrm=new CloseSureFrm(CurManagerKey);
			myFrm.ShowDialog();
			// bak 0 cancels the close and bak 2 means a wrong password. Any other value may save
			// the records and then ends the message loop.
			switch(myFrm.bak)
			{
				case 0:
					e.Cancel=true;
					break;
				case 2:
					e.Cancel=true;
					MessageBox.Show("您输入的密码错误,不能退出系统.","系统提示",MessageBoxButtons.OK,MessageBoxIcon.Stop);
					break;
				default:
					
					DialogResult dr=MessageBox.Show("关闭系统前要将当前所有信息存盘吗？","系统提示",MessageBoxButtons.YesNo,MessageBoxIcon.Question,MessageBoxDefaultButton.Button1);
					if(dr==DialogResult.Yes)
					{
						this.Cursor=Cursors.WaitCursor;
						this.WriteRecordToFile();
						this.Cursor=Cursors.Default;
					}
					Application.ExitThread();					
					break;
			}
		}

		/// <summary>
		/// Overwrites row Index1 with row Index2's tag, text and subitems 1 onward. Both rows then
		/// hold the same NodeClass reference until the caller overwrites one of them.
		/// </summary>
		private void Set2ValueTo1(int Index1,int Index2)
		{
			NodeClass myClass = new NodeClass();
			myClass=(NodeClass)this.RightList.Items[Index2].Tag;

			//給列表框賦值
			this.RightList.Items[Index1].Tag=myClass;
			this.RightList.Items[Index1].Text=this.RightList.Items[Index2].Text;		
			for(int i=this.RightList.Items[Index1].SubItems.Count,j=1;j<i;j++)
			{
				this.RightList.Items[Index1].SubItems[j].Text=this.RightList.Items[Index2].SubItems[j].Text;						
			}
		}

		/// <summary>
		/// Returns 1 if the text parses as a float, 2 if it parses as a date, otherwise 0. Empty
		/// text returns 0.
		/// </summary>
		private int ValueTypeCheck(string str)
		{
			int result=0;
			try
			{
				float curFloat=float.Parse(str);
				result=1;
			}
			catch
			{
				try
				{
					DateTime curDate=DateTime.Parse(str);
					result=2;
				}
				catch
				{
					result=0;
				}
			}
			return result;
		}

		/// <summary>
		/// A partition step of quicksort, using row s as the pivot. Rows are moved by copying
		/// contents, and the pivot's tag, text and subitems are saved first and written back at the
		/// final position i, which is returned through ref.
		/// </summary>
		private void qkpass(int s,int t,ref int i,int ClickCol)
		{
			i=s;
			int j=t;
		
			string key=this.RightList.Items[s].SubItems[ClickCol].Text;		
			string curText=this.RightList.Items[s].Text;
			NodeClass curTag=new NodeClass();
			curTag=(NodeClass)this.RightList.Items[s].Tag;

			string curAllNode="";
			for(int q=0;q<this.RightList.Items[s].SubItems.Count;q++)
			{
				// Subitem texts are joined with '*' and split again at the end to restore the
				// pivot row.
				curAllNode=curAllNode+this.RightList.Items[s].SubItems[q].Text+"*";
			}

			//判断数据类型
			int CurColValueType=ValueTypeCheck(this.RightList.Items[s].SubItems[ClickCol].Text.Trim());
			// The column is compared as numbers or dates only if every row from s to t parses as
			// the pivot's type. Otherwise string comparison is used.
			for(int q=s;q<=t&&CurColValueType!=0;q++)
			{
				if(ValueTypeCheck(this.RightList.Items[q].SubItems[ClickCol].Text.Trim())!=CurColValueType)
					CurColValueType=0;
			}
			switch(CurColValueType)
			{
				case 0:	//为字符串
					while(i<j)
					{
						if(this.IsAscending==false)
						{
							//递减排序
							while(i<j&&key.CompareTo(this.RightList.Items[j].SubItems[ClickCol].Text.Trim())>=0)		j--;
							// This moves an element from the right into the hole at i. The next
							// scan then moves one from the left into the hole at j.
							Set2ValueTo1(i,j);
						
							while(i<j&&key.CompareTo(this.RightList.Items[i].SubItems[ClickCol].Text.Trim())<=0)		i++;
							Set2ValueTo1(j,i);
						}
						else
						{
							//递增排序
							while(i<j&&key.CompareTo(this.RightList.Items[j].SubItems[ClickCol].Text.Trim())<=0)		j--;
							Set2ValueTo1(i,j);
						
							while(i<j&&key.CompareTo(this.RightList.Items[i].SubItems[ClickCol].Text.Trim())>=0)		i++;
							Set2ValueTo1(j,i);
						}
					}
					break;
				case 1:	//为浮点数			
					float curKey=float.Parse(key);	
					
					while(i<j)
					{
						float vj=float.Parse(this.RightList.Items[j].SubItems[ClickCol].Text.Trim());
						if(this.IsAscending==false)
						{
							//递减排序
							while(i<j&&vj<=curKey)
							{
								j--;
								vj=float.Parse(this.RightList.Items[j].SubItems[ClickCol].Text.Trim());
							}
							Set2ValueTo1(i,j);

							float vi=float.Parse(this.RightList.Items[i].SubItems[ClickCol].Text.Trim());
							while(i<j&&vi>=curKey)
							{
								i++;
								vi=float.Parse(this.RightList.Items[i].SubItems[ClickCol].Text.Trim());
							}
							Set2ValueTo1(j,i);
						}
						else
						{
							//递增排序
							while(i<j&&vj>=curKey)
							{
								j--;
								vj=float.Parse(this.RightList.Items[j].SubItems[ClickCol].Text.Trim());
							}
							Set2ValueTo1(i,j);

							float vi=float.Parse(this.RightList.Items[i].SubItems[ClickCol].Text.Trim());
							while(i<j&&vi<=curKey)
							{
								i++;
								vi=float.Parse(this.RightList.Items[i].SubItems[ClickCol].Text.Trim());
							}
							Set2ValueTo1(j,i);
						}
					}
					break;
				case 2:	//为日期
					DateTime curKey2=DateTime.Parse(key);	
					
					while(i<j)
					{
						DateTime vj=DateTime.Parse(this.RightList.Items[j].SubItems[ClickCol].Text.Trim());

						if(this.IsAscending==false)
						{
							//递减排序
							while(i<j&&vj<=curKey2)
							{
								j--;
								vj=DateTime.Parse(this.RightList.Items[j].SubItems[ClickCol].Text.Trim());
							}
							Set2ValueTo1(i,j);
							
							DateTime vi=DateTime.Parse(this.RightList.Items[i].SubItems[ClickCol].Text.Trim());
							while(i<j&&vi>=curKey2)
							{
								i++;
								vi=DateTime.Parse(this.RightList.Items[i].SubItems[ClickCol].Text.Trim());
							}
							Set2ValueTo1(j,i);	
						}
						else
						{
							//递增排序
							while(i<j&&vj>=curKey2)
							{
								j--;
								vj=DateTime.Parse(this.RightList.Items[j].SubItems[ClickCol].Text.Trim());
							}
							Set2ValueTo1(i,j);
							
							DateTime vi=DateTime.Parse(this.RightList.Items[i].SubItems[ClickCol].Text.Trim());
							while(i<j&&vi<=curKey2)
							{
								i++;
								vi=DateTime.Parse(this.RightList.Items[i].SubItems[ClickCol].Text.Trim());
							}
							Set2ValueTo1(j,i);	
						}
					}
					break;
			}

			//给尾部位置赋值
			this.RightList.Items[i].Tag=curTag;
			this.RightList.Items[i].Text=curText;
			string[] curValue=curAllNode.Split('*');
			for(int q=0;q<this.RightList.Items[s].SubItems.Count;q++)
			{
				this.RightList.Items[i].SubItems[q].Text=curValue[q];
			}
		}

		/// <summary>
		/// Recursive quicksort over rows s to t. The pivot ends at i, and the two sides are sorted
		/// separately.
		/// </summary>
		private void qksort(int s, int t,int ClickCol) 
		{
			int i=0;
			if(s<t) 
			{
				qkpass(s,t,ref i,ClickCol);
				qksort(s,i-1,ClickCol);                 
				qksort(i+1,t,ClickCol);     
			}

		}

		private void SortByColumn(int ClickCol)
		{
			if(this.RightList.Items.Count<2)
				return;

			//鼠标显示
			this.Cursor=Cursors.WaitCursor;
			//按照列顺序进行排列
			qksort(0,this.RightList.Items.Count-1,ClickCol);
			// Toggling after each sort makes repeated sorts alternate between ascending and
			// descending.
			this.IsAscending=(!this.IsAscending);
			this.Cursor=Cursors.Default;
		}

		private void RightList_ColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e)
		{
		}

		private void timer1_Tick(object sender, System.EventArgs e)
		{
			// If the UDP receive thread has stopped, it is started again so that client messages
			// keep arriving.
			if(myUdp.RecvThread.ThreadState==ThreadState.Stopped)
			{
				myUdp.RecvThread.Abort();
				myUdp.StartRecvThread();
			}
		}
	}
}

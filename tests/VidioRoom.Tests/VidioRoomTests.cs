// Tests of 006 VidioRoom: its MainForm and dialogs as the program opens them, against the stand-in services hosted at
// http://127.0.0.1/UnionService (./run services). Each test makes its own video hall under purview 4 (manager lina/123456,
// id 2): seat A01 free, A02 taken by card S2004002 陈静 with material VT02 (1 copy, so none left), A03 unusable; VT01 has 3.
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using VidioRoom;
using Xunit;

public class VidioRoomTests
{
	const string Url = "http://127.0.0.1/UnionService";
	const BindingFlags F = BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance;
	static readonly byte[] P = Encoding.Default.GetBytes("SERVICE-KEY-PLACEHOLDER");
	static readonly SysManager.SysManagerService.SysManagerService Svc = new SysManager.SysManagerService.SysManagerService { Url = Url + "/SysManagerService.asmx" };
	static readonly VidioRoom.SysManagerService.SysManagerService Own = new VidioRoom.SysManagerService.SysManagerService { Url = Url + "/SysManagerService.asmx" };
	static object Get(object o, string n) { return o.GetType().GetField(n, F).GetValue(o); }
	static void Set(object o, string n, object v) { o.GetType().GetField(n, F).SetValue(o, v); }
	static T G<T>(object o, string n) { return (T)Get(o, n); }
	static object Call(object o, string n, params object[] a)
	{
		try { return o.GetType().GetMethod(n, F).Invoke(o, a); }
		catch (TargetInvocationException e) { throw e.InnerException; }
	}
	static void Click(object o, string handler) { Call(o, handler, null, EventArgs.Empty); }
	static void Enter(object o, string handler) { Call(o, handler, null, new KeyEventArgs(Keys.Enter)); }

	/// <summary>Runs act; each modal dialog it opens is handed once to answer (a message box as its text).</summary>
	static List<string> Dialogs(Action act, Action<Form, string> answer)
	{
		var seen = new List<string>();
		var open = new HashSet<Form>(Application.OpenForms.Cast<Form>());
		var t = new Timer { Interval = 100 };
		t.Tick += (s, e) => {
			foreach (Form d in Application.OpenForms.Cast<Form>().ToList())
				if (d.Modal && d.Visible && open.Add(d))
				{
					var box = d.GetType().GetField("msgbox_text", F);
					string text = box != null ? (string)box.GetValue(d) : d.GetType().Name;
					seen.Add(text);
					t.Stop(); answer(d, text); t.Start();
				}
		};
		t.Start();
		try { act(); } finally { t.Dispose(); }
		return seen;
	}
	static List<string> Boxes(DialogResult r, Action act) { return Dialogs(act, (d, s) => d.DialogResult = r); }

	class Hall : IDisposable
	{
		public int Room, A01, A02, A03, VT01, VT02;
		public string Name = "测试录像厅" + DateTime.Now.Ticks % 1000000;
		public Hall()
		{
			Room = Svc.InsertPurviewMasterInfo(4, Name, P);
			Svc.InsertUserToPurviewDetail(Room, 2, P);
			A01 = Svc.InsertOneSpeechSeatInfo(Room, "A01", "", P);
			A02 = Svc.InsertOneSpeechSeatInfo(Room, "A02", "", P);
			A03 = Svc.InsertOneSpeechSeatInfo(Room, "A03", "", P);
			Svc.MarkSpeechSeatInfo(new[] { A03 }, new[] { 2 }, P);
			VT01 = Svc.InsertSpeechDocInfo(Room, "VT01", "录像一", "C-01", 3, P);
			VT02 = Svc.InsertSpeechDocInfo(Room, "VT02", "录像二", "C-02", 1, P);
			Own.UpdateSpeechInRoom(A02, "S2004002", new[] { VT02 }, P);
		}
		public void Dispose()
		{
			Svc.DeleteSpeechSeatInfo(new[] { A01, A02, A03 }, P);
			Svc.DeleteSpeechDocInfo(new[] { VT01, VT02 }, P);
			Svc.DeletePurviewMaster(Room, 1, P);
		}
		/// <summary>OutNums of a material as 003 and the web site's search see it.</summary>
		public int Out(string docNum) { return (int)Svc.SelectSpeechDocInfo(Room, docNum, "", "", P).Tables[0].Rows[0]["OutNums"]; }
		public DataRow Seat(int id) { return Svc.SelectSpeechSeatInfo(Room, P).Tables[0].Select("SpeechId=" + id)[0]; }
	}

	/// <summary>The main form as MainForm_Load leaves it after lina's login at the hall (behind the trial check).</summary>
	static MainForm Desk(Hall h)
	{
		var f = new MainForm();
		f.Handle.ToString(); Seats(f).Handle.ToString(); G<ListView>(f, "BorrowList").Handle.ToString();
		Set(f, "WebServiceUrl", Url); Set(f, "PurviewId", h.Room); Set(f, "CurManagerId", 2);
		Call(f, "CreateSeatList");
		return f;
	}
	static ListView Seats(Form f) { return G<ListView>(f, "SeatList"); }
	static ListViewItem Seat(Form f, string name) { return Seats(f).Items.Cast<ListViewItem>().Single(i => i.Text == name); }
	static string Row(ListViewItem i) { return string.Join(",", i.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text)); }
	static string[] Rows(ListView l) { return l.Items.Cast<ListViewItem>().Select(Row).ToArray(); }
	static string[] Free(Form f) { return G<ComboBox>(f, "SeatBox").Items.Cast<object>().Select(o => o.ToString()).ToArray(); }
	static List<string> Swipe(Form f, string card)
	{
		G<TextBox>(f, "StuNumtxt").Text = card;
		return Boxes(DialogResult.OK, () => Enter(f, "StuNumtxt_KeyDown"));
	}
	/// <summary>Searches DocForm by number and selects the first hit.</summary>
	static void Search(Form d, string docNum)
	{
		G<TextBox>(d, "DocNumtxt").Text = docNum;
		Enter(d, "DocNumtxt_KeyDown");
		G<ListView>(d, "DocList").Items[0].Selected = true;
	}
	static bool On(Form f, string ctl) { return G<Control>(f, ctl).Enabled; }

	[Fact]
	public void Start_RepairsSettings_RefusesWrongPassword_ListsSeats_ThenStopsAtTrialCheck()
	{
		using (var h = new Hall())
		{
			string xml = Path.Combine(Application.StartupPath, "System.xml");
			File.WriteAllText(xml, "<NetRoom><WebService>http://127.0.0.1/NoSuchService</WebService></NetRoom>");
			var f = new MainForm();
			List<string> wrong = null;
			// The trial check throws at the end of MainForm_Load; Mono reports it and closes the program, which asks first.
			var seen = Dialogs(f.Show, (d, s) => {
				if (d is SysManager.SystemInfo) { Click(d, "DefaultBtn_Click"); Boxes(DialogResult.Yes, () => Click(d, "SureBtn_Click")); }
				else if (d is LoginFrm)
				{
					var rooms = G<ComboBox>(d, "RoomList");
					rooms.SelectedIndex = rooms.Items.IndexOf(h.Name);
					Assert.Equal("lina", G<ComboBox>(d, "ManagerList").Text);
					G<TextBox>(d, "Keytxt").Text = "654321";
					wrong = Boxes(DialogResult.OK, () => Click(d, "SureBtn_Click"));
					G<TextBox>(d, "Keytxt").Text = "123456";
					Click(d, "SureBtn_Click");
				}
				else d.DialogResult = s.StartsWith("配置文件") ? DialogResult.Yes : DialogResult.No;
			});
			Assert.Equal(new[] { "配置文件System.Xml设置错误,无法与总服务器建立连接,系统无法正常启动,请完成配置.", "SystemInfo", "LoginFrm", "确实要退出管理系统吗？" }, seen);
			Assert.Equal(new[] { "密码错误,不能登录系统." }, wrong);
			Assert.Contains("<WebService>" + Url + "</WebService>", File.ReadAllText(xml));
			var bar = G<StatusBar>(f, "bar");
			Assert.Equal("当前地点:" + h.Name, bar.Panels[0].Text);
			Assert.Equal("当前管理员:lina", bar.Panels[1].Text);
			Assert.Equal(new[] { 0, 1, 2 }, new[] { "A01", "A02", "A03" }.Select(n => Seat(f, n).ImageIndex));
			Assert.StartsWith("A02,S2004002,陈静,计算机2004级,本科生,", Row(Seat(f, "A02")));
			Assert.Equal(new[] { "A01" }, Free(f));
			f.Dispose();
		}
	}

	[Fact]
	public void CardLookup_FillsTheHolder_UnknownCardGivesItsMessage()
	{
		using (var h = new Hall())
		{
			var f = Desk(h);
			Assert.Empty(Swipe(f, "S2004001"));
			Assert.Equal(new[] { "刘洋", "男", "计算机2004级", "本科生" }, new[] { "StuNametxt", "Sextxt", "Depttxt", "Jobtxt" }.Select(n => G<TextBox>(f, n).Text));
			float.Parse(G<TextBox>(f, "Balancetxt").Text);
			Assert.True(On(f, "ChooseBtn") && On(f, "InBtn") && !On(f, "OutBtn"));
			Assert.Equal(new[] { "没有此证件信息,不能完成登记." }, Swipe(f, "NOSUCHCARD"));
			Assert.Equal("", G<TextBox>(f, "StuNametxt").Text);
			f.Dispose();
		}
	}

	[Fact]
	public void ChooseMaterialsByNumber_ThenRemoveOne()
	{
		using (var h = new Hall())
		{
			var f = Desk(h);
			Swipe(f, "S2004001");
			for (int i = 0; i < 2; i++)
				Assert.Equal(new[] { "DocForm" }, Dialogs(() => Click(f, "ChooseBtn_Click"), (d, s) => {
					G<TextBox>(d, "DocNumtxt").Text = "VT";
					Enter(d, "DocNumtxt_KeyDown");
					Assert.Equal(new[] { "VT01,录像一,C-01,3,0", "VT02,录像二,C-02,1,1" }, Rows(G<ListView>(d, "DocList")));
					Search(d, "VT01");
					Click(d, "SureBtn_Click");
				}));
			var list = G<ListView>(f, "BorrowList");
			Assert.Equal(new[] { "VT01,录像一,C-01" }, Rows(list));
			Click(f, "contextMenu2_Popup");
			Assert.False(G<MenuItem>(f, "DelTmpItem").Visible);
			list.Items[0].Selected = true;
			Click(f, "contextMenu2_Popup");
			Assert.True(G<MenuItem>(f, "DelTmpItem").Visible);
			Click(f, "DelTmpItem_Click");
			Assert.Empty(list.Items);
			f.Dispose();
		}
	}

	[Fact]
	public void DocForm_RefusesAMaterialWithNoneLeft_AndClosingThenChoosesNothing()
	{
		using (var h = new Hall())
		{
			var d = new DocForm(Url, P, h.Room);
			d.Show();
			Search(d, "VT02");
			Assert.Equal(new[] { "选中的资料中有资料已借完,请重新选择." }, Boxes(DialogResult.OK, () => Click(d, "SureBtn_Click")));
			Assert.True(d.Visible);
			d.Close();
			Assert.True(d.IsAbort);
		}
	}

	[Fact]
	public void CheckIn_TakesTheChosenFreeSeatWithTheMaterials()
	{
		using (var h = new Hall())
		{
			var f = Desk(h);
			Swipe(f, "S2004001");
			Dialogs(() => Click(f, "ChooseBtn_Click"), (d, s) => { Search(d, "VT01"); Click(d, "SureBtn_Click"); });
			Assert.Empty(Boxes(DialogResult.OK, () => Click(f, "InBtn_Click")));
			Assert.Equal(1, Seat(f, "A01").ImageIndex);
			Assert.StartsWith("A01,S2004001,刘洋,计算机2004级,本科生,", Row(Seat(f, "A01")));
			Assert.Empty(Free(f));
			Assert.True(G<TextBox>(f, "StuNumtxt").Text == "" && !On(f, "InBtn"));
			Assert.Equal(1, (int)h.Seat(h.A01)["StuId"]);
			Assert.Equal(1, h.Out("VT01"));
			f.Dispose();
		}
	}

	[Fact]
	public void CheckOut_OfAHolderWithMaterials_FreesTheSeatAndReturnsThem()
	{
		using (var h = new Hall())
		{
			var f = Desk(h);
			Assert.Empty(Swipe(f, "S2004002"));
			Assert.Equal(new[] { "VT02,录像二,C-02" }, Rows(G<ListView>(f, "BorrowList")));
			Assert.True(On(f, "OutBtn") && !On(f, "InBtn") && !On(f, "ChooseBtn"));
			Assert.Equal(new[] { "确实要出室吗？" }, Boxes(DialogResult.Yes, () => Click(f, "OutBtn_Click")));
			Assert.Equal("A02,,,,,", Row(Seat(f, "A02")));
			Assert.Equal(0, Seat(f, "A02").ImageIndex);
			Assert.Equal(new[] { "A01", "A02" }, Free(f));
			Assert.Equal(0, (int)h.Seat(h.A02)["StuId"]);
			Assert.Equal(0, h.Out("VT02"));
			Assert.Empty(Own.SelectSpeechBorrowInfo(h.A02, P).Tables[0].Rows);
			f.Dispose();
		}
	}

	[Fact]
	public void SeatDetails_ShowTheHolderAndMaterials_OrAFreeSeat()
	{
		using (var h = new Hall())
		{
			var f = Desk(h);
			var got = new List<string>();
			foreach (string n in new[] { "A02", "A01" })
			{
				Seats(f).SelectedItems.Clear();
				Seat(f, n).Selected = true;
				Click(f, "contextMenu1_Popup");
				Assert.True(G<MenuItem>(f, "AttrItem").Enabled && !G<MenuItem>(f, "ViewItem").Enabled);
				Dialogs(() => Click(f, "AttrItem_Click"), (d, s) => {
					got.Add(G<TextBox>(d, "StuNametxt").Text + ":" + string.Join(";", Rows(G<ListView>(d, "BorrowList"))));
					Click(d, "CloseBtn_Click");
				});
			}
			Assert.Equal(new[] { "陈静:VT02,录像二,C-02", "此座位空闲:" }, got);
			f.Dispose();
		}
	}

	[Fact]
	public void Menus_FourViews_Settings_Help_About_ExitAsks()
	{
		using (var h = new Hall())
		{
			var f = Desk(h);
			Click(f, "contextMenu1_Popup");
			Assert.True(G<MenuItem>(f, "ViewItem").Enabled && !G<MenuItem>(f, "AttrItem").Enabled);
			var views = new[] { "menuItem10_Click", "menuItem11_Click", "menuItem12_Click", "menuItem13_Click" }.Select(m => { Click(f, m); return Seats(f).View; });
			Assert.Equal(new[] { View.LargeIcon, View.List, View.SmallIcon, View.Details }, views.ToArray());
			List<string> test = null;
			Assert.Equal(new[] { "SystemInfo" }, Dialogs(() => Click(f, "menuItem2_Click"), (d, s) => {
				Click(d, "DefaultBtn_Click");
				test = Boxes(DialogResult.OK, () => Click(d, "TestBtn_Click"));
				Click(d, "CloseBtn_Click");
			}));
			Assert.Equal(new[] { "连接成功." }, test);
			Click(f, "menuItem5_Click");
			Assert.Equal(new[] { "AboutForm" }, Dialogs(() => Click(f, "menuItem8_Click"), (d, s) => Click(d, "SureBtn_Click")));
			var ask = new System.ComponentModel.CancelEventArgs();
			Assert.Equal(new[] { "确实要退出管理系统吗？" }, Boxes(DialogResult.No, () => Call(f, "MainForm_Closing", null, ask)));
			Assert.True(ask.Cancel);
			f.Dispose();
		}
	}
}

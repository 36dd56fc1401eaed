// Tests of 004 ValleZo: the start and the forms it opens, driven through their handlers against the stand-in services at
// http://127.0.0.1/UnionService (./run services) and PC agent stand-ins (stubs/Agent) on 127.0.0.21-23.
// Each run makes its own computer room (PCs T1-T3 at 127.0.0.21-23, rates 6/12/3 per hour, deposit 30, managers
// wangqiang and zhangwei / 123456) and removes it afterwards. Card from the seed: S2004001 / 1111.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using ValleZo;
using Xunit;

public class Room : IDisposable
{
	public const string Url = "http://127.0.0.1/UnionService";
	public static readonly byte[] PWD = Encoding.Default.GetBytes("SERVICE-KEY-PLACEHOLDER");
	readonly SysManager.SysManagerService.SysManagerService Svc = new SysManager.SysManagerService.SysManagerService { Url = Url + "/SysManagerService.asmx" };
	public readonly string Name = "测试机房" + DateTime.Now.Ticks % 1000000;
	public readonly int Id;
	public readonly Pc[] Pcs;

	public Room()
	{
		Id = Svc.InsertPurviewMasterInfo(7, Name, PWD);
		Svc.InsertUserToPurviewDetail(Id, 3, PWD);
		Svc.InsertUserToPurviewDetail(Id, 1, PWD);
		Svc.InsertManyDetailComputer(Id, 3, "T", 1, "127.0.0.21", PWD);
		Svc.UpdateRateByPurviewId(Id, 6, 12, 3, 30, 0, 15, 5, 1, 1, PWD);
		Pcs = new[] { new Pc("127.0.0.21"), new Pc("127.0.0.22"), new Pc("127.0.0.23") };
	}

	public void Dispose()
	{
		foreach (var p in Pcs) p.Dispose();
		Svc.DelAllComputer(Id, 1, PWD);
		Svc.DeletePurviewMaster(Id, 1, PWD);
	}
}

/// <summary>One PC agent stand-in process: what it is told goes to its stdin, what it prints is read back.</summary>
public class Pc : IDisposable
{
	readonly Process p;
	readonly List<string> lines = new List<string>();

	public Pc(string ip)
	{
		string exe = Path.Combine(Path.GetDirectoryName(typeof(Pc).Assembly.Location), "../../../stubs/Agent/bin/Agent.exe");
		p = Process.Start(new ProcessStartInfo("mono", "\"" + exe + "\" " + ip) { UseShellExecute = false, RedirectStandardInput = true, RedirectStandardOutput = true, StandardOutputEncoding = Encoding.UTF8 });
		p.OutputDataReceived += (s, e) => { lock (lines) if (e.Data != null) lines.Add(e.Data); };
		p.BeginOutputReadLine();
		Assert.NotNull(Wait("ready"));
	}

	public void Send(string msg) { p.StandardInput.WriteLine(msg); p.StandardInput.Flush(); }

	/// <summary>The first printed line holding text within ms (the UI is pumped meanwhile), else null; lines before it are dropped.</summary>
	public string Wait(string text, int ms = 5000)
	{
		for (var end = DateTime.Now.AddMilliseconds(ms); DateTime.Now < end; Thread.Sleep(20))
		{
			Application.DoEvents();
			lock (lines)
			{
				int i = lines.FindIndex(l => l.Contains(text));
				if (i >= 0) { string l = lines[i]; lines.RemoveRange(0, i + 1); return l; }
			}
		}
		return null;
	}

	public void Clear() { lock (lines) lines.Clear(); }
	public void Dispose() { p.Kill(); }
}

public class ValleZoTests : IClassFixture<Room>
{
	const BindingFlags F = BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance;
	static string Record { get { return Path.Combine(Application.StartupPath, "Record.txt"); } }
	readonly Room room;

	public ValleZoTests(Room r)
	{
		room = r;
		foreach (var p in r.Pcs) p.Clear();
		File.WriteAllText(Path.Combine(Application.StartupPath, "System.xml"), "<NetRoom><WebService>" + Room.Url + "</WebService><AutoGive>FALSE</AutoGive>" +
			"<LockPwd>lock</LockPwd><Caution>5</Caution><AutoSaveTime>1</AutoSaveTime><AutoLock>TRUE</AutoLock><GiveSure>FALSE</GiveSure><NoManagerService>TRUE</NoManagerService></NetRoom>");
	}

	static T Get<T>(object o, string n) { return (T)o.GetType().GetField(n, F).GetValue(o); }
	static void Set(object o, string n, object v) { o.GetType().GetField(n, F).SetValue(o, v); }
	static object Call(object o, string n, params object[] a)
	{
		try { return o.GetType().GetMethod(n, F).Invoke(o, a); }
		catch (TargetInvocationException e) { throw e.InnerException; }
	}
	static void Click(object o, string handler) { Call(o, handler, null, EventArgs.Empty); }
	static void Type(object o, string box, string text) { Get<Control>(o, box).Text = text; }
	static string[] Row(DisplayFrm f, int i) { return f.RightList.Items[i].SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text).ToArray(); }
	static void Select(DisplayFrm f, params int[] idx) { foreach (ListViewItem i in f.RightList.Items) i.Selected = idx.Contains(i.Index); }
	static void Until(Func<bool> done)
	{
		for (var end = DateTime.Now.AddSeconds(5); !done() && DateTime.Now < end; Thread.Sleep(20)) Application.DoEvents();
		Assert.True(done());
	}
	static float Balance(string stuNum)
	{
		return new ValleZo.SysManagerService.SysManagerService { Url = Room.Url + "/SysManagerService.asmx" }.GetStudentBalance(stuNum, Room.PWD);
	}

	/// <summary>Runs act; message boxes it opens are answered Yes and their texts returned; other modal windows go to
	/// handle (called outside the timer's tick, so that its own message boxes are answered too) until it returns true.</summary>
	static List<string> Dialogs(Action act, Func<Form, bool> handle = null)
	{
		var seen = new List<string>();
		var done = new HashSet<Form>();
		var t = new System.Windows.Forms.Timer { Interval = 100 };
		t.Tick += (s, e) => {
			foreach (Form d in Application.OpenForms.Cast<Form>().ToList())
				if (d.Modal && d.Visible && !done.Contains(d))
				{
					var box = d.GetType().GetField("msgbox_text", F);
					done.Add(d);
					if (box != null) { seen.Add((string)box.GetValue(d)); d.DialogResult = DialogResult.Yes; }
					else d.BeginInvoke(new MethodInvoker(() => { if (!handle(d)) done.Remove(d); }));
				}
		};
		t.Start();
		try { act(); } finally { t.Dispose(); }
		return seen;
	}

	DisplayFrm Desk(bool fresh = true, float deposit = 0)
	{
		if (fresh) File.Delete(Record);
		var f = new DisplayFrm(room.Id, 3, new float[] { 6, 12, 3, deposit }, 0, new float[] { 15, 5 }, 1, 1, new CautionFrm(), Room.Url, Room.PWD, "123456");
		f.Show();
		Application.DoEvents();
		return f;
	}

	DisplayFrm CardOnFirstFreePc(string stuNum)
	{
		var f = Desk();
		Set(f, "AutoGive", true);
		f.IWantComputer(stuNum, false);
		return f;
	}

	// ---- jobs ----

	[Fact]
	public void Start_LogsInToTheRoomShowsItsPcsAndHandsOverTheShift()
	{
		File.Delete(Record);
		var main = new MainForm();
		var boxes = Dialogs(() => { main.Show(); Application.DoEvents(); }, d => {
			Get<ComboBox>(d, "RoomList").SelectedItem = room.Name;
			Get<ComboBox>(d, "ManagerList").SelectedItem = "wangqiang";
			Type(d, "Keytxt", "123456");
			Click(d, "SureBtn_Click");
			return true;
		});
		try
		{
			var f = Get<DisplayFrm>(main, "myDisplay");
			Assert.Empty(boxes);
			Assert.Contains(room.Name + " - wangqiang", main.Text);
			Assert.Equal(new[] { "T1", "T2", "T3" }, f.RightList.Items.Cast<ListViewItem>().Select(i => i.Text));
			Assert.All(f.RightList.Items.Cast<ListViewItem>(), i => Assert.Equal(0, i.ImageIndex));
			Assert.Equal(new float[] { 6, 12, 3, 30 }, Get<float[]>(f, "Rate"));
			Dialogs(() => Click(main, "ChangeManagerItem_Click"), d => {
				Get<ComboBox>(d, "ManagerList").SelectedItem = "zhangwei";
				Type(d, "Keytxt", "123456");
				Click(d, "SureBtn_Click");
				return true;
			});
			Assert.Equal(1, f.CurManagerId);
			Assert.Contains(room.Name + " - zhangwei", main.Text);
		}
		finally { main.Dispose(); }
	}

	[Fact]
	public void DirectCheckIn_WithAndWithoutACard()
	{
		using (var f = Desk())
		{
			Select(f, 0);
			Dialogs(() => Click(f, "ComeItem_Click"), d => { Type(d, "StuNumtxt", "S2004001"); Click(d, "SureBtn_Click"); return true; });
			Select(f, 1);
			Dialogs(() => Click(f, "ComeItem_Click"), d => { Get<RadioButton>(d, "NoIdCardCheck").Checked = true; Click(d, "SureBtn_Click"); return true; });
			Assert.Equal(new[] { "上机", "S2004001" }, Row(f, 0).Skip(1).Take(2));
			Assert.Equal(new[] { "上机", "无证1", "无证上机" }, Row(f, 1).Skip(1).Take(3));
			Assert.NotNull(room.Pcs[0].Wait("recv UnLockScreen"));
			Assert.NotNull(room.Pcs[1].Wait("recv UnLockScreen"));
			Set(f, "AutoGive", true);   // the first free PC, then none: no session is taken over
			f.IWantComputer("S2004002", false);
			Assert.Equal(new[] { "没有空闲的计算机,不能上机." }, Dialogs(() => f.IWantComputer("S2004002", false)));
			Assert.Equal(new[] { "S2004001", "无证1", "S2004002" }, f.RightList.Items.Cast<ListViewItem>().Select(i => i.SubItems[2].Text));
		}
	}

	[Fact]
	public void CardCheckIn_OnAChosenPcOrTheFirstFreeOne_IsRestoredAtTheNextStart()
	{
		using (var f = Desk())
		{
			Dialogs(() => f.IWantComputer("S2004001", false), d => { Get<ComboBox>(d, "CptList").SelectedIndex = 2; Click(d, "SureBtn_Click"); return true; });
			Set(f, "AutoGive", true);
			f.IWantComputer("S2004002", false);
			Assert.Equal(new[] { "S2004002", "", "S2004001" }, f.RightList.Items.Cast<ListViewItem>().Select(i => i.SubItems[2].Text));
			Assert.NotNull(room.Pcs[0].Wait("recv UnLockScreen"));
		}
		DisplayFrm g = null;
		Assert.Empty(Dialogs(() => g = Desk(false)));
		using (g)
		{
			Assert.Equal(new[] { "S2004002", "", "S2004001" }, g.RightList.Items.Cast<ListViewItem>().Select(i => i.SubItems[2].Text));
			Assert.DoesNotContain(",1111", File.ReadAllText(Record));   // the card's password is not kept as text, yet comes back
			Assert.Equal("1111", ((NodeClass)g.RightList.Items[2].Tag).StuPwd);
		}
	}

	[Fact]
	public void CheckOut_BillsTheMeteredTimeAndLowersTheBalance()
	{
		float before = Balance("S2004001");
		using (var f = CardOnFirstFreePc("S2004001"))
		{
			for (int i = 0; i < 10; i++) Click(f, "CenterTimer_Tick");
			Assert.Equal(new[] { "10", "1" }, Row(f, 0).Skip(5).Take(2));
			f.IWantComputer("S2004001", true);
			Assert.Contains("下机结帐", f.Resulttxt.Text);
			Assert.Contains("开    销:1\r\n", f.Resulttxt.Text);
			Assert.Equal(before - 1, Balance("S2004001"), 2);
			Assert.Equal("", Row(f, 0)[2]);
			Assert.NotNull(room.Pcs[0].Wait("recv SJDJ,此机锁定,lock"));
		}
	}

	[Fact]
	public void LockUnlockMessageAndShutDown_ReachTheSelectedPcs()
	{
		using (var f = Desk())
		{
			Select(f, 0, 2);
			Click(f, "LockItem_Click");
			Click(f, "UnLockItem_Click");
			Dialogs(() => Click(f, "HelloItem_Click"), d => { Get<ComboBox>(d, "MsgList").Text = "请下机"; Click(d, "SureBtn_Click"); return true; });
			Assert.Equal(new[] { "确实要关闭选中的计算机吗？" }, Dialogs(() => Click(f, "ShutItem_Click")));
			foreach (var pc in new[] { room.Pcs[0], room.Pcs[2] })
				foreach (var m in new[] { "LockScreen*lock", "UnLockScreen", "MCall请下机", "ShutDown*Win" })
					Assert.NotNull(pc.Wait("recv " + m));
			Assert.Null(room.Pcs[1].Wait("recv", 300));
		}
	}

	[Fact]
	public void CallPhrase_ANewOneIsOfferedAgainAsTyped()
	{
		File.WriteAllText(Path.Combine(Application.StartupPath, "HelloMsg.txt"), "请下机", Encoding.Default);
		using (var f = Desk())
		{
			Dialogs(() => Click(f, "HelloItem_Click"), d => { Get<ComboBox>(d, "MsgList").Text = "请下机004"; Click(d, "SureBtn_Click"); return true; });
			string[] offered = null;
			Dialogs(() => Click(f, "HelloItem_Click"), d => { offered = Get<ComboBox>(d, "MsgList").Items.Cast<string>().ToArray(); d.Close(); return true; });
			Assert.Equal(new[] { "请下机", "请下机004" }, offered);
		}
	}

	[Fact]
	public void AgentLogouts_AreHandledOnTheWindowsThread_EachBillsAndLocks()
	{
		using (var f = Desk())
		{
			var offThread = new List<string>();
			Get<TextBox>(f, "Msgtxt").TextChanged += (s, e) => { if (f.InvokeRequired) offThread.Add(((TextBox)s).Text); };
			for (int i = 0; i < 20; i++)
			{
				var pc = room.Pcs[i % 3];
				pc.Send("LoginSys*S2004001*1111");
				Assert.NotNull(pc.Wait("recv YouPass"));
				pc.Send(i % 2 == 0 ? "LogoutSys" : "ShutDownAndLogoutSys");
				Assert.NotNull(pc.Wait(i % 2 == 0 ? "recv SJDJ,此机锁定,lock" : "recv ShutDown*Win"));
				Until(() => Row(f, i % 3)[2] == "" && f.Resulttxt.Text.Contains("下机结帐"));
				f.Resulttxt.Text = "";
			}
			Assert.Empty(offThread);
		}
	}

	[Fact]
	public void AgentLogin_ChecksPasswordAndDeposit_ThenFollowsStateAndLogout()
	{
		using (var f = Desk())
		{
			var pc = room.Pcs[0];
			pc.Send("LoginSys*FirstLogin*sys#login&");
			Assert.NotNull(pc.Wait("recv LockScreen*lock"));
			pc.Send("LoginSys*S2004001*bad");
			Assert.NotNull(pc.Wait("recv ErrorUserOrPwd"));
			Get<float[]>(f, "Rate")[3] = 100000;
			pc.Send("LoginSys*S2004001*1111");
			Assert.NotNull(pc.Wait("recv ErrorBalance"));
			Get<float[]>(f, "Rate")[3] = 0;
			pc.Send("LoginSys*S2004001*1111");
			Assert.NotNull(pc.Wait("recv YouPass"));
			Assert.Equal(new[] { "上机", "S2004001" }, Row(f, 0).Skip(1).Take(2));
			pc.Send("SW");
			Until(() => Row(f, 0)[1] == "上网" && f.RightList.Items[0].ImageIndex == 2);
			pc.Send("SJ");
			Until(() => Row(f, 0)[1] == "上机");
			pc.Send("LogoutSys");
			Assert.NotNull(pc.Wait("recv SJDJ,此机锁定,lock"));
			Until(() => Row(f, 0)[2] == "" && f.RightList.Items[0].ImageIndex == 0);
			pc.Send("LogoutSys");
			pc.Send("LoginSys*FirstLogin*sys#login&");
			Assert.NotNull(pc.Wait("recv LockScreen*lock"));
		}
	}

	[Fact]
	public void Properties_ShowThePcAndItsUser()
	{
		using (var f = CardOnFirstFreePc("S2004001"))
		{
			Select(f, 0);
			string ip = null, num = null;
			Dialogs(() => Click(f, "AttrItem_Click"), d => { ip = Get<TextBox>(d, "CptIptxt").Text; num = Get<TextBox>(d, "StuNumtxt").Text; d.Close(); return true; });
			Assert.Equal("127.0.0.21", ip);
			Assert.Equal("S2004001", num);
		}
	}

	[Fact]
	public void ScreenView_ShowsTheImageThePcSends()
	{
		using (var f = Desk())
		{
			Select(f, 1);
			var end = DateTime.Now.AddSeconds(5);
			Size got = Size.Empty;
			Dialogs(() => Click(f, "CatchItem_Click"), d => {
				var img = Get<PictureBox>(d, "ScreenPic").Image;
				if (img == null && DateTime.Now < end) return false;
				got = img == null ? Size.Empty : img.Size;
				d.Close();
				return true;
			});
			Assert.Equal(new Size(320, 240), got);
		}
	}

	[Fact]
	public void Metering_ChargesEachMinuteAndWarnsOfOverspend()
	{
		using (var f = CardOnFirstFreePc("S2004001"))
		{
			Select(f, 1);
			Dialogs(() => Click(f, "ComeItem_Click"), d => { Get<RadioButton>(d, "NoIdCardCheck").Checked = true; Click(d, "SureBtn_Click"); return true; });
			Set(f, "CurCautionMoney", 100000f);
			Click(f, "CenterTimer_Tick");
			Click(f, "CenterTimer_Tick");
			Assert.Equal(new[] { "2", "0.2" }, Row(f, 0).Skip(5).Take(2));
			string caution = Get<CautionFrm>(f, "myCaution").CautionInfotxt.Text;
			Assert.Contains("T1 - S2004001", caution);
			Assert.Contains("超支", caution);
			Assert.DoesNotContain("T2", caution);
		}
	}

	[Fact]
	public void MoveUser_ToAFreePc()
	{
		using (var f = CardOnFirstFreePc("S2004001"))
		{
			var m = new ChangeCptFrm(f);
			m.Show();
			Application.DoEvents();
			Get<ComboBox>(m, "NewList").SelectedIndex = 1;
			Click(m, "SureBtn_Click");
			Assert.Equal("", Row(f, 0)[2]);
			Assert.Equal("S2004001", Row(f, 2)[2]);
			Assert.NotNull(room.Pcs[0].Wait("recv SJDJ,此机锁定,lock"));
			Assert.NotNull(room.Pcs[2].Wait(",1111"));
		}
	}

	[Fact]
	public void MoveUser_ToAPcTypedByName()
	{
		using (var f = CardOnFirstFreePc("S2004001"))
		{
			var m = new ChangeCptFrm(f);
			m.Show();
			Application.DoEvents();
			var pcs = Get<ComboBox>(m, "NewList");
			pcs.Text = pcs.Items[1] + " ";
			Click(m, "SureBtn_Click");
			Assert.Equal("", Row(f, 0)[2]);
			Assert.Equal("S2004001", Row(f, 2)[2]);
		}
	}

	[Fact]
	public void ViewsAndMenu_FollowTheSelection()
	{
		using (var f = Desk())
		{
			var views = new[] { View.SmallIcon, View.LargeIcon, View.List, View.Details };
			for (int i = 0; i < 4; i++)
			{
				Click(f, "menuItem1" + (2 + i) + "_Click");
				Assert.Equal(views[i], f.RightList.View);
			}
			Select(f, 0);
			Click(f, "RightMenu_Popup");
			Assert.True(Get<MenuItem>(f, "ComeItem").Enabled);
			Assert.False(Get<MenuItem>(f, "LeaveItem").Enabled);
		}
	}

	[Fact]
	public void Exit_NeedsTheManagersPasswordAndSaves()
	{
		var boxes = new List<string>();
		bool kept = false;
		Exception error = null;
		var t = new Thread(() => {
			try
			{
				var f = CardOnFirstFreePc("S2004001");
				File.Delete(Record);
				var go = new System.Windows.Forms.Timer { Interval = 100 };
				go.Tick += (s, e) => {
					go.Dispose();
					boxes.AddRange(Dialogs(() => f.Close(), d => { Type(d, "Keytxt", "wrong"); Click(d, "SureBtn_Click"); return true; }));
					kept = f.Visible;
					boxes.AddRange(Dialogs(() => f.Close(), d => { Type(d, "Keytxt", "123456"); Click(d, "SureBtn_Click"); return true; }));
				};
				go.Start();
				Application.Run(f);
				f.Dispose();
			}
			catch (Exception e) { error = e; }
		});
		t.Start();
		t.Join();
		Assert.Null(error);
		Assert.True(kept);
		Assert.Equal(new[] { "您输入的密码错误,不能退出系统.", "关闭系统前要将当前所有信息存盘吗？" }, boxes);
		Assert.Contains(",S2004001,", File.ReadAllText(Record));
	}

	// ---- billing rules ----

	[Fact]
	public void DepositAndUnknownCard_AreRefused()
	{
		using (var f = Desk(deposit: 100000))
		{
			Assert.StartsWith("此证件的余额只有", Dialogs(() => f.IWantComputer("S2004001", false)).Single());
			Select(f, 0);
			var boxes = Dialogs(() => Click(f, "ComeItem_Click"), d => { Type(d, "StuNumtxt", "S2004001"); Click(d, "SureBtn_Click"); d.Close(); return true; });
			Assert.Contains("不足保证金100000元", boxes.Single());
			Assert.Equal("没有此证件信息,不能利用该号码上机.", Dialogs(() => f.IWantComputer("NOSUCHCARD", false)).Single());
			Assert.All(f.RightList.Items.Cast<ListViewItem>(), i => Assert.Equal(0, i.ImageIndex));
		}
	}

	[Theory]
	[InlineData(0, 0, 30, 30, 0, 9f)]       // 自动: 上机 30 min at 6/h + 上网 30 min at 12/h
	[InlineData(0, 1, 30, 30, 0, 3f)]       // 上机 only
	[InlineData(0, 2, 30, 30, 0, 6f)]       // 上网 only
	[InlineData(0, 3, 0, 0, 50, 2.5f)]      // 其他 at 3/h
	[InlineData(0, 1, 1, 0, 0, 0.1f)]       // 0.095 rounds up to 0.1
	[InlineData(1, 1, 3, 0, 0, 1.5f)]       // standard: a start within FlyTimes (5 min) is one 15-minute unit
	[InlineData(1, 1, 21, 0, 0, 3f)]        // 21 min: two units
	[InlineData(1, 1, 55, 0, 0, 6f)]        // 55 min: the last quarter makes the full hour
	[InlineData(1, 1, 65, 0, 0, 7.5f)]      // an hour and one unit
	[InlineData(1, 0, 0, 0, 0, 0f)]         // no time yet, nothing to pay
	public void Cost_FollowsRatesAndStandardTimeUnits(int standard, int give, int normal, int net, int other, float cost)
	{
		using (var f = new DisplayFrm(room.Id, 3, new float[] { 6, 12, 3, 0 }, standard, new float[] { 15, 5 }, 1, 1, null, Room.Url, Room.PWD, "123456"))
		{
			var n = new NodeClass { GiveState = give, NormalTime = normal, NetTime = net, OtherTime = other, NormalRate = normal == 1 ? 5.7f : 6, NetRate = 12, OtherRate = 3 };
			Assert.Equal(cost, f.CalculateStudentCost(n), 3);
		}
	}
}

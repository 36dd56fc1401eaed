// Tests of 001 DataQuery: the forms MainForm opens (behind the trial check, with the arguments it passes), driven through
// their handlers against the stand-in services at http://127.0.0.1/UnionService (./run services).
// Seed: administrator password "admin"; 第一机房 18, 图书馆大门 17; cards S2004001 刘洋, S2004002 陈静, lost S2005001 赵磊,
// returned S2003009 孙丽. Computer-room and door records are made as 004 ValleZo and 002 Janitor make them.
// Printing goes to the CUPS PDF printer (the default printer; PDFs in $HOME/PDF, read with pdftotext).
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using DataQuery;
using Xunit;

public class DataQueryTests
{
	const string Url = "http://127.0.0.1/UnionService";
	const BindingFlags F = BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance;
	static readonly byte[] PWD = Encoding.Default.GetBytes("<service-password>");

	// An error inside a window's event fails the test instead of opening the error dialog.
	static DataQueryTests() { Application.ThreadException += (s, e) => { throw new TargetInvocationException(e.Exception); }; }

	static T Get<T>(object o, string n) { return (T)o.GetType().GetField(n, F).GetValue(o); }
	static object Call(object o, string n, params object[] a)
	{
		try { return o.GetType().GetMethod(n, F).Invoke(o, a); }
		catch (TargetInvocationException e) { throw e.InnerException; }
	}
	static void Click(object o, string handler) { Call(o, handler, null, EventArgs.Empty); }
	static T Open<T>(T f) where T : Form { f.Show(); Application.DoEvents(); return f; }
	static void Wait(Func<bool> done) { for (int i = 0; i < 100 && !done(); i++) { Application.DoEvents(); Thread.Sleep(100); } }

	/// <summary>Runs act; answers its message boxes with Yes/OK (returning their texts) and its other modal windows with answers, in order.</summary>
	static List<string> Dialogs(Action act, params Action<Form>[] answers)
	{
		var seen = new List<string>();
		var open = new HashSet<Form>();
		int k = 0;
		var t = new System.Windows.Forms.Timer { Interval = 100 };
		t.Tick += (s, e) => {
			foreach (Form d in Application.OpenForms.Cast<Form>().ToList())
				if (d.Modal && d.Visible && open.Add(d))
				{
					var box = d.GetType().GetField("msgbox_text", F);
					if (box == null) { answers[k++](d); continue; }
					seen.Add((string)box.GetValue(d));
					d.DialogResult = DialogResult.Yes;
				}
		};
		t.Start();
		try { act(); } finally { t.Dispose(); }
		return seen;
	}

	/// <summary>Fills the named boxes (a date picker takes a date) and presses the button with that name or text.</summary>
	static Action<Form> Press(string button, params string[] boxes)
	{
		return d => {
			for (int i = 0; i < boxes.Length; i += 2)
			{
				Control c = d.Controls.Find(boxes[i], true)[0];
				if (c is DateTimePicker) ((DateTimePicker)c).Value = DateTime.Parse(boxes[i + 1]); else c.Text = boxes[i + 1];
			}
			All(d).OfType<Button>().First(b => b.Name == button || b.Text.Replace("&", "").StartsWith(button)).PerformClick();
		};
	}
	static IEnumerable<Control> All(Control c) { return c.Controls.Cast<Control>().SelectMany(x => new[] { x }.Concat(All(x))); }

	static string Soap(string service, string method, string body)
	{
		var wc = new WebClient { Encoding = Encoding.UTF8 };
		wc.Headers["Content-Type"] = "text/xml; charset=utf-8";
		wc.Headers["SOAPAction"] = "\"http://tempuri.org/" + method + "\"";
		string r = wc.UploadString(Url + "/" + service + ".asmx", "<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body><"
			+ method + " xmlns=\"http://tempuri.org/\">" + body + "<PWD/></" + method + "></soap:Body></soap:Envelope>");
		return Regex.Match(r, "Result>(?:<int>)?(\\d*)").Groups[1].Value;
	}
	/// <summary>A computer-room record in 第一机房 (or another lab) as 004 ValleZo stores it (cash, so no balance changes); returns its RecordId.</summary>
	static int RoomRecord(string stuNum, DateTime begin, double cost, int room = 18)
	{
		return int.Parse(Soap("SysManagerService", "insertCptRoomRecord", "<comeType>1</comeType><roomId>" + room + "</roomId><computerId>1</computerId><stuNum>" + stuNum
			+ "</stuNum><begin>" + begin.ToString("s") + "</begin><end>" + begin.AddHours(1).ToString("s") + "</end><normalTime>60</normalTime><netTime>30</netTime><cost>"
			+ cost + "</cost><managerId>3</managerId>"));
	}
	/// <summary>A door record at 图书馆大门 as 002 Janitor stores it, entered now, with a memo of its own.</summary>
	static string DoorRecord(string stuNum)
	{
		// no "ff" in it: the printed page draws that as a ligature, which pdftotext does not read back
		string memo = "m" + Guid.NewGuid().ToString("N").Substring(0, 8).Replace('f', 'g');
		Soap("SysManagerService", "InsertJanitorInfo", "<infos><JanitorInfo><StuNum>" + stuNum + "</StuNum><InTime>" + DateTime.Now.ToString("s")
			+ "</InTime><MemoInfo>" + memo + "</MemoInfo></JanitorInfo></infos><areaId>17</areaId><managerId>3</managerId>");
		return memo;
	}

	static ListView List(Form f) { return Get<ListView>(f, "RightList"); }
	static ListViewItem Row(Form f, Func<ListViewItem, bool> match) { return List(f).Items.Cast<ListViewItem>().FirstOrDefault(match); }
	static List<string> Column(Form f, int col) { return List(f).Items.Cast<ListViewItem>().Select(i => i.SubItems[col].Text).ToList(); }
	/// <summary>The first n cells of a row as pdftotext reads the printed line (one space between words).</summary>
	static string Line(ListViewItem i, int n) { return Regex.Replace(string.Join(" ", i.SubItems.Cast<ListViewItem.ListViewSubItem>().Take(n).Select(s => s.Text)), " +", " ").Trim(); }
	/// <summary>Prints the list; every row, the last one too, shows its first cells (all of them: the whole line); returns the text.</summary>
	static string Printed(Form f, string handler, int cells)
	{
		string text = Print(f, handler);
		Assert.All(List(f).Items.Cast<ListViewItem>(), i => Assert.Contains(Line(i, cells), text));
		return text;
	}
	static ListViewItem Record(Form f, int id) { return Row(f, i => ((NodeClass)i.Tag).Id == id); }
	static void Select(Form f, params ListViewItem[] rows) { foreach (ListViewItem i in List(f).Items) i.Selected = rows.Contains(i); }
	static NetRoomFrm Rooms()
	{
		var f = Open(new NetRoomFrm(Url, PWD));
		Wait(() => !Get<Thread>(f, "myThread").IsAlive);
		return f;
	}
	static void Pick(Form f, string node)
	{
		TreeView tree = Get<TreeView>(f, "LeftTree");
		tree.SelectedNode = tree.Nodes[0].Nodes.Cast<TreeNode>().First(n => n.Text == node);
		Application.DoEvents();
	}

	/// <summary>Saves the selected rows through the form's 另存为 into a new folder; returns the message and the file.</summary>
	static string SaveAs(Form f, string handler)
	{
		string dir = Path.Combine(Path.GetTempPath(), "dq" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(dir);
		Get<SaveFileDialog>(f, "SaveFileDlg").InitialDirectory = dir;
		string msg = Dialogs(() => Click(f, handler), Press("Save")).Single();
		return msg + "\n" + File.ReadAllText(Directory.GetFiles(dir).Single(), Encoding.GetEncoding("GB2312"));
	}

	/// <summary>Prints through the form's 打印 on the default printer; when the queue is empty, returns the text of the new PDFs, line by line (one space between words).</summary>
	static string Print(Form f, string handler)
	{
		string dir = Path.Combine(Environment.GetEnvironmentVariable("HOME"), "PDF");
		Func<string[]> pdfs = () => Directory.Exists(dir) ? Directory.GetFiles(dir, "*.pdf") : new string[0];
		string[] old = pdfs();
		Dialogs(() => Click(f, handler), Press("OK"));
		for (int i = 0; i < 150 && Run("lpstat", "-o") != ""; i++) Thread.Sleep(200);
		return Regex.Replace(string.Concat(pdfs().Except(old).Select(p => Run("pdftotext", "-layout \"" + p + "\" -"))), " +", " ");
	}
	static string Run(string exe, string args)
	{
		var p = Process.Start(new ProcessStartInfo(exe, args) { UseShellExecute = false, RedirectStandardOutput = true, StandardOutputEncoding = Encoding.UTF8 });
		string text = p.StandardOutput.ReadToEnd();
		p.WaitForExit();
		return text;
	}

	[Fact]
	public void Settings_SaveTheServerAndTheStartFindsIt()
	{
		var f = Open(new SystemInfo(PWD));
		Click(f, "DefaultBtn_Click");
		Assert.Equal(new[] { "连接成功." }, Dialogs(() => Click(f, "TestBtn_Click")));
		Dialogs(() => Click(f, "SureBtn_Click"));
		string file = Path.Combine(Application.StartupPath, "System.xml");
		try
		{
			Assert.Contains("<WebService>http://127.0.0.1/UnionService</WebService>", File.ReadAllText(file));
			Assert.True((bool)Call(new MainForm(), "GetWebService"));
			var g = Open(new SystemInfo(PWD));
			Assert.Equal(Url, Get<TextBox>(g, "WebServicetxt").Text);
			Get<TextBox>(g, "WebServicetxt").Text = "http://127.0.0.1/NoService";
			Assert.Equal(new[] { "连接失败." }, Dialogs(() => Click(g, "TestBtn_Click")));
		}
		finally { File.Delete(file); }
	}

	[Fact]
	public void Login_RefusesAWrongPasswordAndLetsTheAdministratorIn()
	{
		var f = Open(new LoginIn(Url, PWD));
		Get<TextBox>(f, "Keytxt").Text = "wrong";
		Assert.Equal(new[] { "密码错误,不能登录系统." }, Dialogs(() => Click(f, "SureBtn_Click")));
		Assert.Null(f.AdminPwd);
		Get<TextBox>(f, "Keytxt").Text = "admin";
		Assert.Empty(Dialogs(() => Click(f, "SureBtn_Click")));
		Assert.Equal("admin", Encoding.Default.GetString(f.AdminPwd));
	}

	[Fact]
	public void Registration_CountsTheTrialAndRefusesAWrongKey()
	{
		Assert.Equal("您的剩余次数为47次", Get<Label>(new RegistForm(3, "1-2-3-4-5"), "label1").Text);
		var f = Open(new RegistForm(50, "1-2-3-4-5"));
		Assert.Equal("您的试用次数已到,请您注册", Get<Label>(f, "label1").Text);
		Assert.Equal("6f89e2-1-2-3-4-5", Get<TextBox>(f, "textBox1").Text);
		Get<TextBox>(f, "textBox2").Text = "1-2-3-4-5";
		for (int i = 0; i < 3; i++)
			Assert.StartsWith("产品注册号错误", Dialogs(() => Click(f, "button1_Click")).Single());
		Assert.False(Get<Button>(f, "button1").Enabled);
		Assert.False(f.isOk);
	}

	[Fact]
	public void NetRoom_ListsTheRecordsOfTheFirstLab()
	{
		int id = RoomRecord("S2004002", DateTime.Now, 3);
		var f = Rooms();
		Assert.Equal("第一机房", Get<TreeView>(f, "LeftTree").SelectedNode.Text);
		var row = Record(f, id);
		Assert.Equal(new[] { "PC01", "S2004002", "陈静" }, row.SubItems.Cast<ListViewItem.ListViewSubItem>().Take(3).Select(s => s.Text));
		Assert.Equal(new[] { "3", "王强" }, new[] { row.SubItems[10].Text, row.SubItems[11].Text });
	}

	[Fact]
	public void NetRoom_ConditionSearchFindsTheStudentsRecordsOfToday()
	{
		int today = RoomRecord("S2004001", DateTime.Now, 1), old = RoomRecord("S2004001", DateTime.Now.AddDays(-3), 1);
		var f = Rooms();
		Dialogs(() => Click(f, "ChooseItem_Click"), Press("SureBtn", "StuNumtxt", "S2004001"));
		Assert.NotNull(Record(f, today));
		Assert.Null(Record(f, old));
		Assert.All(Column(f, 1), s => Assert.Equal("S2004001", s));
		Get<TreeView>(f, "LeftTree").SelectedNode = null;   // as a press on the tree's empty area leaves it
		Dialogs(() => Click(f, "ChooseItem_Click"), Press("SureBtn", "StuNumtxt", "S2004001"));
	}

	[Fact]
	public void NetRoom_SaveAsWritesTheSelectedRecords()
	{
		int id = RoomRecord("S2004002", DateTime.Now, 2);
		var f = Rooms();
		Select(f, Record(f, id));
		string saved = SaveAs(f, "SaveasItem_Click");
		Assert.StartsWith("1条记录数据已经保存到文件:", saved);
		Assert.Contains("<第一机房>\r\n    <计算机>PC01</计算机>\r\n    <学生编号>S2004002</学生编号>\r\n    <学生姓名>陈静</学生姓名>", saved.Replace("\r\n", "\n").Replace("\n", "\r\n"));
	}

	/// <summary>More records than a page holds (about 70 lines), each a line of its own whose cost brings the manager near the right edge:
	/// every one prints whole, on more pages than one.</summary>
	[Fact]
	public void NetRoom_PrintPrintsEveryRecordOnAsManyPagesAsItTakes()
	{
		for (int n = 0; n < 80; n++) RoomRecord("S2004001", new DateTime(2026, 12, 12, 10, 0, 0).AddMinutes(n), 1000.5 + n);
		var f = Rooms();
		Assert.True(Printed(f, "PrintItem_Click", 12).Count(c => c == '\f') > 1);
	}

	/// <summary>Choosing a lab while another is still loading aborts that load; the program goes on with the last lab's list.</summary>
	[Fact]
	public void NetRoom_SwitchingLabsQuicklyShowsTheLastLab()
	{
		TreeNode two = Get<TreeView>(Rooms(), "LeftTree").Nodes[0].Nodes.Cast<TreeNode>().FirstOrDefault(n => n.Text == "第二机房");
		int lab = two != null ? ((NodeClass)two.Tag).Id : int.Parse(Soap("SysManagerService", "InsertPurviewMasterInfo", "<parentId>7</parentId><name>第二机房</name>"));
		int first = RoomRecord("S2004001", DateTime.Now, 6), second = RoomRecord("S2004002", DateTime.Now, 6, lab);
		var f = Rooms();
		for (int i = 0; i < 5; i++) { Pick(f, "第一机房"); Pick(f, "第二机房"); }
		Wait(() => !Get<Thread>(f, "myThread").IsAlive);
		Assert.NotNull(Record(f, second));
		Assert.Null(Record(f, first));
	}

	[Fact]
	public void NetRoom_DeleteRemovesTheSelectedRecord()
	{
		int id = RoomRecord("S2004002", DateTime.Now, 5);
		var f = Rooms();
		Select(f, Record(f, id));
		Assert.Equal(new[] { "确实要删除选中的记录数据吗?", "成功删除1条记录数据." }, Dialogs(() => Click(f, "DeleteItem_Click")));
		Assert.Null(Record(f, id));
		Assert.Null(Record(Rooms(), id));
	}

	[Fact]
	public void NetRoom_ViewMenuChangesTheListView()
	{
		var f = Rooms();
		var views = new[] { "LargeItem_Click", "SmallItem_Click", "ListItem_Click", "DetailItem_Click" }.Select(h => { Click(f, h); return List(f).View; });
		Assert.Equal(new[] { View.LargeIcon, View.SmallIcon, View.List, View.Details }, views.ToArray());
	}

	/// <summary>A column sorts by the kind of its values (numbers, dates, text), ascending first, then descending.</summary>
	[Fact]
	public void NetRoom_ColumnClickSortsNumbersDatesAndText()
	{
		RoomRecord("S2004001", new DateTime(2025, 12, 31, 8, 0, 0), 100);
		RoomRecord("S2004002", new DateTime(2026, 9, 30, 8, 0, 0), 9);
		RoomRecord("S2004001", new DateTime(2026, 10, 1, 8, 0, 0), 10);
		var f = Rooms();
		var kinds = new Dictionary<int, Comparison<string>> {
			{ 10, (a, b) => float.Parse(a).CompareTo(float.Parse(b)) },
			{ 3, (a, b) => DateTime.Parse(a).CompareTo(DateTime.Parse(b)) },
			{ 2, (a, b) => a.CompareTo(b) } };
		int count = List(f).Items.Count;
		foreach (var kind in kinds)
			foreach (int sign in new[] { 1, -1 })
			{
				Call(f, "RightList_ColumnClick", null, new ColumnClickEventArgs(kind.Key));
				var values = Column(f, kind.Key);
				Assert.Equal(count, List(f).Items.Cast<ListViewItem>().Select(i => ((NodeClass)i.Tag).Id).Distinct().Count());
				for (int i = 1; i < values.Count; i++)
					Assert.True(sign * kind.Value(values[i - 1], values[i]) <= 0, kind.Key + ": " + values[i - 1] + " before " + values[i]);
			}
	}

	static JanitorFrm Doors() { return Open(new JanitorFrm(Url, PWD)); }

	[Fact]
	public void Janitor_ListsTheDoorRecordsOfTheFirstArea()
	{
		string memo = DoorRecord("S2004001");
		var f = Doors();
		Assert.Equal("图书馆大门", Get<TreeView>(f, "LeftTree").SelectedNode.Text);
		var row = Row(f, i => i.SubItems[8].Text == memo);
		Assert.Equal(new[] { "S2004001", "刘洋", "王强" }, new[] { row.Text, row.SubItems[1].Text, row.SubItems[7].Text });
	}

	[Fact]
	public void Janitor_ConditionSearchFiltersByStudentJobAndDutyOfficer()
	{
		string mine = DoorRecord("S2004002"), other = DoorRecord("S2004001");
		var f = Doors();
		Dialogs(() => Click(f, "ContinueItem_Click"), Press("SureBtn", "StuNumtxt", "S2004002", "JobNametxt", "本科生", "Usertxt", "王强"));
		Assert.NotNull(Row(f, i => i.SubItems[8].Text == mine));
		Assert.Null(Row(f, i => i.SubItems[8].Text == other));
		Assert.All(Column(f, 0), s => Assert.Equal("S2004002", s));
	}

	[Fact]
	public void Janitor_SaveAsPrintAndDelete()
	{
		string memo = DoorRecord("S2004002");
		var f = Doors();
		var row = Row(f, i => i.SubItems[8].Text == memo);
		Select(f, row);
		string saved = SaveAs(f, "SaveAsItem_Click");
		Assert.StartsWith("1条记录数据已经保存到文件:", saved);
		Assert.Contains("<备注>" + memo + "</备注>", saved);
		Printed(f, "PrintItem_Click", 9);
		Select(f, row);
		Assert.Equal("成功删除1条记录数据.", Dialogs(() => Click(f, "DelItem_Click")).Last());
		Assert.Null(Row(f, i => i.SubItems[8].Text == memo));
		Assert.Null(Row(Doors(), i => i.SubItems[8].Text == memo));
	}

	static IdCardSearchFrm Cards() { return Open(new IdCardSearchFrm(Url, PWD)); }

	[Fact]
	public void IdCard_ListsCardsReturnedCardsAndFees()
	{
		var f = Cards();
		var expect = new Dictionary<string, string[]> {
			{ "有效证件", new[] { "S2004002" } }, { "挂失证件", new[] { "S2005001" } }, { "已退证件", new[] { "S2003009" } },
			{ "续费记录", new[] { "S2004001", "100.00" } }, { "退费记录", new[] { "S2004001", "20.00" } }, { "其他交费", new[] { "S2004002", "5.00" } } };
		foreach (var e in expect)
		{
			Pick(f, e.Key);
			Assert.True(Row(f, i => i.Text == e.Value[0] && (e.Value.Length == 1 || i.SubItems[4].Text == e.Value[1])) != null, e.Key);
		}
		Pick(f, "有效证件");
		Assert.DoesNotContain("S2005001", Column(f, 0));
	}

	[Fact]
	public void IdCard_ConditionSearchOfEachKind()
	{
		var f = Cards();
		var search = new[] {
			Tuple.Create("有效证件", "S2004002", Press("SureBtn", "StuNumtxt", "S2004002", "CptNametxt", "计算机2004级")),
			Tuple.Create("挂失证件", "S2005001", Press("SureBtn", "Usertxt", "研究生")),
			Tuple.Create("已退证件", "S2003009", Press("SureBtn", "StuNametxt", "孙丽")),
			Tuple.Create("续费记录", "S2004002", Press("SureBtn", "StuNumtxt", "S2004002", "BeginDate", "2026-01-01")),
			Tuple.Create("退费记录", "S2004001", Press("SureBtn", "PayReasontxt", "退费", "BeginDate", "2026-01-01")),
			Tuple.Create("其他交费", "S2004002", Press("SureBtn", "Usertxt", "李娜", "BeginDate", "2026-01-01")) };
		foreach (var s in search)
		{
			Pick(f, s.Item1);
			Dialogs(() => Click(f, "SearchItem_Click"), s.Item3);
			Assert.Equal(new[] { s.Item2 }, Column(f, 0).Distinct());
		}
		Pick(f, "续费记录");
		Dialogs(() => Click(f, "SearchItem_Click"), Press("SureBtn", "StuNumtxt", "S2004002"));
		Assert.Empty(List(f).Items);
	}

	[Fact]
	public void IdCard_SaveAsPrintAndSortTheCards()
	{
		var f = Cards();
		Select(f, Row(f, i => i.Text == "S2004001"));
		string saved = SaveAs(f, "SaveAsItem_Click");
		Assert.Contains("<有效证件>\r\n    <编号>S2004001</编号>\r\n    <姓名>刘洋</姓名>", saved.Replace("\r\n", "\n").Replace("\n", "\r\n"));
		Select(f);
		string text = Print(f, "PrintItem_Click");
		Assert.Contains("有效证件列表 共有记录[" + List(f).Items.Count + "]条", text);
		Assert.Contains("S2004002", text);
		Call(f, "RightList_ColumnClick", null, new ColumnClickEventArgs(2));
		var balance = Column(f, 2).Select(float.Parse).ToList();
		Assert.Equal(balance.OrderBy(b => b), balance);
		// a column with an empty cell sorts as text and keeps every card
		var blank = (ListViewItem)List(f).Items[1].Clone();
		blank.SubItems[2].Text = "";
		List(f).Items.Insert(1, blank);
		var cards = Column(f, 0).OrderBy(n => n).ToList();
		Call(f, "RightList_ColumnClick", null, new ColumnClickEventArgs(2));
		Assert.Equal(cards, Column(f, 0).OrderBy(n => n));
	}

	[Fact]
	public void ConditionForms_DefaultToTodayAndCancelLeavesNothingChosen()
	{
		var c = new ConditionFrm();
		Dialogs(() => c.ShowDialog(), Press("SureBtn"));
		Assert.True(c.ChooseResult);
		Assert.Equal(DateTime.Today.AddSeconds(1), c.BeginTime);
		Assert.Equal(DateTime.Today.AddDays(1).AddSeconds(-1), c.EndTime);
		Assert.Equal(new[] { "", "", "", "" }, new[] { c.CptName, c.StuNum, c.StuName, c.UserName });
		var c2 = new CardCondition2Frm();
		Dialogs(() => c2.ShowDialog(), Press("SureBtn", "CptNametxt", "英语2005级", "JobNametxt", "研究生", "PayReasontxt", "充值"));
		Assert.Equal(new[] { "英语2005级", "研究生", "充值" }, new[] { c2.DeptName, c2.JobName, c2.PayReason });
		var c1 = new CardConditionFrm();
		Dialogs(() => c1.ShowDialog(), Press("CloseBtn", "StuNumtxt", "S2004001"));
		Assert.True(c1.IsCancel);
		Assert.Null(c1.StuNum);
		var c3 = new CardCondition2Frm();
		Dialogs(() => c3.ShowDialog(), Press("CloseBtn"));
		Assert.False(c3.ChooseResult);
	}
}

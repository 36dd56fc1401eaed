// Tests of 003 SysManager: the forms MainForm opens (behind the trial check, with the arguments it passes), driven
// through their handlers against the stand-in services at http://127.0.0.1/UnionService (./run services).
// Seed: administrator password "admin"; 语音室 15 (manager lina / 123456); depts 1-3; users 张伟, 李娜, 王强.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using SysManager;
using Xunit;

public class SysManagerTests
{
	const string Url = "http://127.0.0.1/UnionService";
	const BindingFlags F = BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance;
	static readonly byte[] PWD = Encoding.Default.GetBytes("YOUR-SERVICE-KEY");
	static readonly byte[] Admin = Encoding.Default.GetBytes("admin");
	static readonly string Tag = DateTime.Now.Ticks.ToString().Substring(10);
	static SysManager.SysManagerService.SysManagerService Svc = new SysManager.SysManagerService.SysManagerService { Url = Url + "/SysManagerService.asmx" };

	static T Get<T>(object o, string n) { return (T)o.GetType().GetField(n, F).GetValue(o); }
	static object Call(object o, string n, params object[] a)
	{
		try { return o.GetType().GetMethod(n, F).Invoke(o, a); }
		catch (TargetInvocationException e) { throw e.InnerException; }
	}
	static void Click(object o, string handler) { Call(o, handler, null, EventArgs.Empty); }
	static void Type(object o, string box, string text) { Get<Control>(o, box).Text = text; }

	/// <summary>Runs act; answers each modal window it opens (a message box with its text) with answer.</summary>
	static List<string> Dialogs(Action act, Action<Form, string> answer)
	{
		var seen = new List<string>();
		var open = new HashSet<Form>();
		var t = new Timer { Interval = 100 };
		t.Tick += (s, e) => {
			foreach (Form d in Application.OpenForms.Cast<Form>().ToList())
				if (d.Modal && d.Visible && open.Add(d))
				{
					var box = d.GetType().GetField("msgbox_text", F);
					string text = box != null ? (string)box.GetValue(d) : d.GetType().Name;
					seen.Add(text);
					answer(d, text);
				}
		};
		t.Start();
		try { act(); } finally { t.Dispose(); }
		return seen;
	}
	static List<string> Boxes(DialogResult r, Action act) { return Dialogs(act, (d, s) => d.DialogResult = r); }
	static string Box(DialogResult r, Action act) { return string.Join("|", Boxes(r, act)); }

	static T Open<T>(T f) where T : Form { f.Show(); Application.DoEvents(); return f; }
	static TreeNode Node(TreeView tree, Func<NodeClass, bool> match)
	{
		var all = new List<TreeNode>();
		Action<TreeNodeCollection> walk = null;
		walk = ns => { foreach (TreeNode n in ns) { all.Add(n); walk(n.Nodes); } };
		walk(tree.Nodes);
		return all.FirstOrDefault(n => n.Tag is NodeClass && match((NodeClass)n.Tag));
	}
	static TreeNode Select(object f, Func<NodeClass, bool> match)
	{
		var tree = Get<TreeView>(f, "LeftTree");
		tree.SelectedNode = Node(tree, match);
		Application.DoEvents();
		return tree.SelectedNode;
	}
	static string[] Items(object f) { return Get<ListView>(f, "RightList").Items.Cast<ListViewItem>().Select(i => i.Text).ToArray(); }
	static ListViewItem Pick(object f, string text)
	{
		var list = Get<ListView>(f, "RightList");
		foreach (ListViewItem i in list.Items) i.Selected = i.Text == text;
		return list.SelectedItems[0];
	}

	// ---- start and settings ----

	[Fact]
	public void Settings_DefaultTestAndSaveWriteSystemXml()
	{
		string file = Application.StartupPath + "\\System.xml";
		var f = Open(new SystemInfo(PWD));
		Click(f, "DefaultBtn_Click");
		Assert.Equal(Url, Get<TextBox>(f, "WebServicetxt").Text);
		Assert.Equal("连接成功.", Box(DialogResult.OK, () => Click(f, "TestBtn_Click")));
		Type(f, "WebServicetxt", "http://127.0.0.1/NoSuchService");
		Assert.Equal("连接失败.", Box(DialogResult.OK, () => Click(f, "TestBtn_Click")));
		Type(f, "WebServicetxt", Url);
		Assert.True(Get<Button>(f, "SureBtn").Enabled);
		Boxes(DialogResult.Yes, () => Click(f, "SureBtn_Click"));
		try { Assert.Contains("<WebService>" + Url + "</WebService>", File.ReadAllText(file)); }
		finally { File.Delete(file); }
	}

	[Fact]
	public void AdminLogin_RefusesWrongPasswordAndKeepsTheRightOne()
	{
		var f = Open(new LoginIn(Url, PWD));
		Type(f, "Keytxt", "wrong");
		Assert.Equal("密码错误,不能登录系统.", Box(DialogResult.OK, () => Click(f, "SureBtn_Click")));
		Type(f, "Keytxt", "admin");
		Click(f, "SureBtn_Click");
		Assert.False(f.IsAbort);
		Assert.Equal("admin", Encoding.Default.GetString(f.AdminPwd));
	}

	[Fact]
	public void RoomLogin_OpensTheSpeechRoomOfTheManager()
	{
		var f = Open(new LoginFrm(Url, PWD, 3));
		Assert.Contains("lina", Get<ComboBox>(f, "ManagerList").Items.Cast<string>());
		Get<ComboBox>(f, "ManagerList").SelectedItem = "lina";
		Type(f, "Keytxt", "bad");
		Assert.Equal("密码错误,不能登录系统.", Box(DialogResult.OK, () => Click(f, "SureBtn_Click")));
		Type(f, "Keytxt", "123456");
		Click(f, "SureBtn_Click");
		Assert.False(f.IsAbort);
		var room = Open(new SpeechRoomFrm(Url, PWD, f.CurRoomName));
		Assert.Equal(f.CurRoomName, Get<TreeView>(room, "LeftTree").Nodes[0].Nodes[0].Text);
	}

	// ---- people and permissions ----

	static ManageFrm Manage() { return Open(new ManageFrm(0, Url, PWD, Admin)); }

	[Fact]
	public void Departments_AddRenameAndDelete()
	{
		var f = Manage();
		var tree = Get<TreeView>(f, "LeftTree");
		Select(f, n => n.Type == 1);
		Click(f, "AppendItem_Click");
		TreeNode added = tree.SelectedNode;
		string name = "测试部门" + Tag;
		Call(f, "LeftTree_AfterLabelEdit", tree, new NodeLabelEditEventArgs(added, name));
		added.Text = name;
		var again = Manage();
		Assert.NotNull(Select(again, n => n.Type == 7 && n.Name == name));
		Assert.Equal("确实要删除部门<" + name + ">及其下所有人员的信息吗?", Box(DialogResult.Yes, () => Click(again, "DelItem_Click")));
		Assert.Null(Node(Get<TreeView>(Manage(), "LeftTree"), n => n.Type == 7 && n.Name == name));
	}

	[Fact]
	public void Jobs_AddRenameAndDelete()
	{
		var f = Manage();
		Select(f, n => n.Type == 6);
		Click(f, "AppendItem_Click");
		var list = Get<ListView>(f, "RightList");
		string name = "测试职务" + Tag;
		Call(f, "RightList_AfterLabelEdit", list, new LabelEditEventArgs(list.Items.Count - 1, name));
		var g = Manage();
		Select(g, n => n.Type == 6);
		Assert.Contains(name, Items(g));
		Pick(g, name);
		Boxes(DialogResult.Yes, () => Click(g, "DelListItem_Click"));
		Select(g, n => n.Type == 1);
		Select(g, n => n.Type == 6);
		Assert.DoesNotContain(name, Items(g));
	}

	[Fact]
	public void PropertyDialogs_LibraryDepartmentAndJobSave()
	{
		var ids = new SysManager.IdCardService.IdCardService { Url = Url + "/IdCardService.asmx" };
		int dept = ids.InsertDeptInfo(0, "测试部门" + Tag, "", PWD), job = ids.InsertJobInfo(0, "测试职务" + Tag, "", PWD);
		var f = Manage();
		try
		{
			var lib = Select(f, n => n.Type == 0);
			string old = lib.Text;
			var l = Open(new LibraryForm(1, f, Url, PWD));
			Type(l, "Nametxt", "测试馆" + Tag);
			Assert.Equal("恭喜恭喜:信息修改成功.", Box(DialogResult.OK, () => Click(l, "ApplyBtn_Click")));
			Assert.Equal("测试馆" + Tag, lib.Text);
			Type(l, "Nametxt", old);
			Click(l, "SureBtn_Click");
			Select(f, n => n.Type == 7 && n.Id == dept);
			var d = Open(new DeptAttrFrm(dept, f, Url, PWD));
			Type(d, "Nametxt", "改名部门" + Tag); Type(d, "Descriptiontxt", "说明");
			Assert.Equal("恭喜恭喜:部门信息修改成功.", Box(DialogResult.OK, () => Click(d, "ApplyBtn_Click")));
			Assert.Equal("改名部门" + Tag, Node(Get<TreeView>(f, "LeftTree"), n => n.Id == dept && n.Type == 7).Text);
			Assert.Equal("说明", ids.SelectDeptInfo(0, dept, PWD).Tables[0].Rows[0]["Description"]);
			Select(f, n => n.Type == 6);
			var j = Open(new JobAttrFrm(job, f, Url, PWD));
			Type(j, "Nametxt", "改名职务" + Tag); Type(j, "Prioritytxt", "3");
			Boxes(DialogResult.OK, () => Click(j, "SureBtn_Click"));
			Assert.Contains("改名职务" + Tag, Items(f));
			Assert.Equal("3", ids.SelectJobInfo(0, job, PWD).Tables[0].Rows[0]["Priority"].ToString());
		}
		finally { Svc.DeleteDeptandUser(dept, 1, PWD); Svc.DeleteJobInfo(job, 1, PWD); }
	}

	[Fact]
	public void Staff_AddAndFillTheRecordWithItsChecks()
	{
		var f = Manage();
		Select(f, n => n.Type == 7 && n.Id == 3);
		Click(f, "AppendItem_Click");
		var list = Get<ListView>(f, "RightList");
		var item = list.Items[list.Items.Count - 1];
		int id = ((NodeClass)item.Tag).Id;
		try
		{
			Pick(f, "新增人员");
			var u = Open(new UserAttrForm(id, Url, PWD, f));
			Type(u, "Nametxt", "");
			Assert.Equal("红色显示处为必填项,不能为空.", Box(DialogResult.OK, () => Click(u, "ApplyBtn_Click")));
			Type(u, "Nametxt", "测试人员" + Tag);
			Get<ComboBox>(u, "SexList").SelectedIndex = 0;
			Get<ComboBox>(u, "JobList").SelectedIndex = 0;
			Type(u, "LoginNametxt", "lina");
			Type(u, "LoginKeytxt", "pw1");
			Type(u, "SureKeytxt", "pw2");
			Assert.Equal("两次输入的密码不一致,修改失败.", Box(DialogResult.OK, () => Click(u, "ApplyBtn_Click")));
			Type(u, "SureKeytxt", "pw1");
			Assert.Equal("该登录名称已经有人使用，请换一个登录名称.", Box(DialogResult.OK, () => Click(u, "ApplyBtn_Click")));
			Type(u, "LoginNametxt", "t" + Tag);
			Assert.Equal("恭喜恭喜:用户信息修改成功.", Box(DialogResult.OK, () => Click(u, "ApplyBtn_Click")));
			Assert.Equal("测试人员" + Tag, item.Text);
			var row = Svc.SelectUserAllInfoByUserId(id, PWD).Tables[0].Rows[0];
			Assert.Equal("t" + Tag, row["LoginName"]);
			Assert.Equal("pw1", Encoding.Default.GetString((byte[])row["LoginKey"]));
			Call(f, "RightList_AfterLabelEdit", list, new LabelEditEventArgs(item.Index, "改名人员" + Tag));
			Select(f, n => n.Type == 7 && n.Id == 1); Select(f, n => n.Type == 7 && n.Id == 3);
			Pick(f, "改名人员" + Tag);
			Boxes(DialogResult.Yes, () => Click(f, "DelListItem_Click"));
			Select(f, n => n.Type == 7 && n.Id == 1); Select(f, n => n.Type == 7 && n.Id == 3);
			Assert.DoesNotContain("改名人员" + Tag, Items(f));
			id = 0;
		}
		finally { if (id > 0) Svc.DeleteUserInfo(id, 1, PWD); }
	}

	[Fact]
	public void Groups_AddARoomAndItsMembers()
	{
		var f = Manage();
		var tree = Get<TreeView>(f, "LeftTree");
		Select(f, n => n.Type == 8 && n.Id == 3);
		Click(f, "AppendItem_Click");
		var room = (NodeClass)tree.SelectedNode.Tag;
		try
		{
			Assert.Equal("新增语音室", room.Name);
			var p = Open(new PurviewAttrFrm(room.Id, f, Url, PWD));
			var users = Get<ListBox>(p, "UserList");
			Get<ComboBox>(p, "DeptList").SelectedIndex = 0;
			users.SelectedIndex = users.Items.Cast<object>().ToList().FindIndex(o => o.ToString() == "张伟");
			Click(p, "AddBtn_Click");
			Assert.Equal(new[] { "张伟 - 办公室" }, Get<ListBox>(p, "MemberList").Items.Cast<object>().Select(o => o.ToString()));
			Assert.Equal(new[] { "张伟" }, Items(f));
			Pick(f, "张伟");
			Boxes(DialogResult.Yes, () => Click(f, "DelListItem_Click"));
			Assert.Empty(Items(f));
			p = Open(new PurviewAttrFrm(room.Id, f, Url, PWD));
			Assert.Empty(Get<ListBox>(p, "MemberList").Items);
			Call(f, "LeftTree_AfterLabelEdit", tree, new NodeLabelEditEventArgs(tree.SelectedNode, "测试室" + Tag));
			Assert.Equal("测试室" + Tag, Svc.SelectSubPurview(3, PWD).Tables[0].Select("PurviewId=" + room.Id)[0]["PurviewName"]);
			Boxes(DialogResult.Yes, () => Click(f, "DelItem_Click"));
			Assert.Empty(Svc.SelectSubPurview(3, PWD).Tables[0].Select("PurviewId=" + room.Id));
		}
		finally { Svc.DeletePurviewMaster(room.Id, 1, PWD); }
	}

	[Fact]
	public void AdminPassword_ChangeAndCancel()
	{
		var f = Open(new ModifyAdminPwd(Url, PWD, Admin));
		Type(f, "NewKeytxt", "x" + Tag);
		Type(f, "Confirmtxt", "y");
		Assert.Equal("两次输入的新密码不一致.", Box(DialogResult.OK, () => Click(f, "SureBtn_Click")));
		Click(f, "CloseBtn_Click");
		Assert.Equal("admin", f.NewKeytxt.Text);
		var g = Open(new ModifyAdminPwd(Url, PWD, Admin));
		Type(g, "NewKeytxt", "x" + Tag);
		Type(g, "Confirmtxt", "x" + Tag);
		try
		{
			Assert.Equal("密码修改成功.", Box(DialogResult.OK, () => Click(g, "SureBtn_Click")));
			Assert.Equal(1, Svc.CheckAdminPwd(Encoding.Default.GetBytes("x" + Tag), PWD));
		}
		finally { Svc.UpdateAdminPwd(Encoding.Default.GetBytes("x" + Tag), Admin, PWD); }
		Assert.Equal(1, Svc.CheckAdminPwd(Admin, PWD));
	}

	// ---- computer rooms ----

	[Fact]
	public void ComputerRoom_AddManyDisableRestoreDeleteAndClear()
	{
		int room = Svc.InsertPurviewMasterInfo(7, "测试机房" + Tag, PWD);
		try
		{
			var f = Open(new ComputerRoomFrm(Url, PWD, Admin));
			Select(f, n => n.Type == 7 && n.Id == room);
			var add = Open(new AddManyCptFrm(room, f, Url, PWD));
			Type(add, "Numtxt", "3"); Type(add, "Nametxt", "PC"); Type(add, "BeginNumtxt", "1"); Type(add, "Iptxt", "127.0.0.11");
			Boxes(DialogResult.Yes, () => Click(add, "SureBtn_Click"));
			Assert.Equal(new[] { "PC1", "PC2", "PC3" }, Items(f));
			Assert.Equal("127.0.0.13", Get<ListView>(f, "RightList").Items[2].SubItems[1].Text);
			Pick(f, "PC2");
			Boxes(DialogResult.Yes, () => Click(f, "MarkItem_Click"));
			Assert.Equal("禁用", Pick(f, "PC2").SubItems[2].Text);
			Boxes(DialogResult.Yes, () => Click(f, "MarkItem_Click"));
			Assert.Equal("正常", Pick(f, "PC2").SubItems[2].Text);
			Boxes(DialogResult.Yes, () => Click(f, "DeleteItem_Click"));
			Assert.Equal(new[] { "PC1", "PC3" }, Items(f));
			Click(f, "AddOneItem_Click");
			var list = Get<ListView>(f, "RightList");
			Call(f, "RightList_AfterLabelEdit", list, new LabelEditEventArgs(2, "PC9"));
			f.DisplayComputers(room);
			Assert.Equal(new[] { "PC1", "PC3", "PC9" }, Items(f));
			Boxes(DialogResult.Yes, () => Click(f, "DelAllItem_Click"));
			f.DisplayComputers(room);
			Assert.Empty(Items(f));
		}
		finally { Svc.DelAllComputer(room, 1, PWD); Svc.DeletePurviewMaster(room, 1, PWD); }
	}

	[Theory]
	[InlineData("x", "1", "127.0.0.1", "计算机数量必须是数字.")]
	[InlineData("3", "a", "127.0.0.1", "计算机编号必须是数字.")]
	[InlineData("3", "1", "127.0.0.x", "计算机的IP地址格式错误")]
	[InlineData("3", "1", "10.0.0.254", "计算机数量超出IP地址允许范围.")]
	public void AddManyComputers_ChecksItsInput(string count, string start, string ip, string message)
	{
		var add = Open(new AddManyCptFrm(0, null, Url, PWD));
		Type(add, "Numtxt", count); Type(add, "BeginNumtxt", start); Type(add, "Iptxt", ip);
		Assert.Equal(message, Box(DialogResult.OK, () => Click(add, "SureBtn_Click")));
	}

	[Fact]
	public void Computer_PropertiesSaveAndPing()
	{
		int room = Svc.InsertPurviewMasterInfo(7, "测试机房" + Tag, PWD);
		try
		{
			int id = Svc.InsertOneComputer(room, "PC1", PWD);
			var f = Open(new ComputerRoomFrm(Url, PWD, Admin));
			Select(f, n => n.Type == 7 && n.Id == room);
			Pick(f, "PC1");
			var a = Open(new ComputerAttrFrm(id, f, Url, PWD));
			Assert.Equal("测试机房" + Tag, Get<TextBox>(a, "Roomtxt").Text);
			Type(a, "Iptxt", "127.0.0.1");
			Get<ComboBox>(a, "StateList").SelectedIndex = 1;
			Boxes(DialogResult.OK, () => Click(a, "ApplyBtn_Click"));
			Assert.Equal(new[] { "PC1", "127.0.0.1", "禁用" }, Pick(f, "PC1").SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text));
			var ping = Open(new PingFrm("127.0.0.1"));
			Click(ping, "PingBtn_Click");
			var lines = Get<ListBox>(ping, "ResultList").Items.Cast<string>().ToList();
			Assert.Equal(5, lines.Count);
			Assert.StartsWith("来自 127.0.0.1 的回复", lines[1]);
		}
		finally { Svc.DelAllComputer(room, 1, PWD); Svc.DeletePurviewMaster(room, 1, PWD); }
	}

	[Fact]
	public void RoomProperties_ManagersAndRatesWithTheirChecks()
	{
		int room = Svc.InsertPurviewMasterInfo(7, "测试机房" + Tag, PWD);
		Svc.InsertUserToPurviewDetail(room, 1, PWD);
		try
		{
			var f = Open(new ComputerRoomAttrFrm(room, "测试机房" + Tag, Url, PWD));
			Assert.Equal(new[] { "张伟 - 办公室" }, Get<ListBox>(f, "ManagerList").Items.Cast<string>());
			Type(f, "NetRatetxt", "2"); Type(f, "OtherRatetxt", "0.5"); Type(f, "CautionMoneytxt", "10");
			Type(f, "NormalRatetxt", "");
			Assert.Equal("请将信息填写完整", Box(DialogResult.OK, () => Click(f, "ApplyBtn_Click")));
			Type(f, "NormalRatetxt", "abc");
			Assert.Equal("上机费率只能是数字", Box(DialogResult.OK, () => Click(f, "ApplyBtn_Click")));
			Type(f, "NormalRatetxt", "1.5");
			Get<RadioButton>(f, "SelfCheck").Checked = true;
			foreach (string minutes in new[] { "7", "90" })
			{
				Type(f, "Timestxt", minutes); Type(f, "FlyTimestxt", "1");
				Assert.Equal("分钟数要是小于60,且能被60整除的数,以提高准确率.", Box(DialogResult.OK, () => Click(f, "ApplyBtn_Click")));
			}
			Type(f, "Timestxt", "15"); Type(f, "FlyTimestxt", "15");
			Assert.Equal("设置的浮动时间有错,浮动时间只能小于一个时间段的分钟数.", Box(DialogResult.OK, () => Click(f, "ApplyBtn_Click")));
			Type(f, "FlyTimestxt", "5");
			Assert.Equal("恭喜恭喜:修改成功", Box(DialogResult.OK, () => Click(f, "ApplyBtn_Click")));
			var row = Svc.SelectRateByPurviewId(room, PWD).Tables[0].Rows[0];
			Assert.Equal(new object[] { 1.5f, 15f, 5f, 1 }, new object[] { Convert.ToSingle(row["NormalRate"]), Convert.ToSingle(row["Times"]), Convert.ToSingle(row["FlyTimes"]), Convert.ToInt32(row["Idiea"]) });
		}
		finally { Svc.DeletePurviewMaster(room, 1, PWD); }
	}

	// ---- speech room and video hall ----

	[Fact]
	public void SpeechRoom_SeatsMemoDisableAndMaterials()
	{
		int room = Svc.InsertPurviewMasterInfo(3, "测试语音室" + Tag, PWD);
		try
		{
			var f = Open(new SpeechRoomFrm(Url, PWD, "测试语音室" + Tag));
			Select(f, n => n.Type == 7 && n.Id == room);
			Dialogs(() => Click(f, "AddAllItem_Click"), (d, s) => { Type(d, "Marktxt", "A"); Type(d, "BeginNumtxt", "1"); Type(d, "Numstxt", "2"); Click(d, "SureBtn_Click"); });
			Click(f, "AddOneItem_Click");
			Call(f, "RightList_AfterLabelEdit", Get<ListView>(f, "RightList"), new LabelEditEventArgs(2, "B1"));
			Pick(f, "A2");
			Dialogs(() => Click(f, "AttrItem_Click"), (d, s) => { ((SpeechSeatDetailFrm)d).MemoInfotxt.Text = "耳机坏"; Click(d, "SureBtn_Click"); });
			Boxes(DialogResult.Yes, () => Click(f, "MarkItem_Click"));
			f.DisplaySpeechSeats(room);
			Assert.Equal(new[] { "A1", "A2", "B1" }, Items(f));
			Assert.Equal(new[] { "A2", "禁用", "耳机坏" }, Pick(f, "A2").SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text));
			Boxes(DialogResult.Yes, () => Click(f, "DelItem_Click"));
			Assert.Equal(new[] { "A1", "B1" }, Items(f));

			var docs = Open(new SpeechDocInfoFrm(Url, PWD, room));
			Type(docs, "DocNumtxt", "D1"); Type(docs, "DocNametxt", "新概念英语"); Type(docs, "Postxt", "柜1"); Type(docs, "Numstxt", "x");
			Assert.Equal("数量只能是数字.", Box(DialogResult.OK, () => Click(docs, "AddBtn_Click")));
			Type(docs, "Numstxt", "5");
			Click(docs, "AddBtn_Click");
			var list = Get<ListView>(docs, "DocList");
			list.Items[0].Selected = true;
			Type(docs, "Numstxt", "6");
			Click(docs, "ModifyBtn_Click");
			Assert.Equal("D1,新概念英语,柜1,6,0", string.Join(",", list.Items[0].SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text)));
			Assert.Equal(1, Svc.SelectSpeechDocInfo(room, "D1", "", "", PWD).Tables[0].Rows.Count);
			list.Items[0].Selected = true;
			Boxes(DialogResult.Yes, () => Click(docs, "DelBtn_Click"));
			Assert.Equal(0, list.Items.Count);

			Boxes(DialogResult.Yes, () => Click(f, "ClearItem_Click"));
			f.DisplaySpeechSeats(room);
			Assert.Empty(Items(f));
		}
		finally { Svc.DeletePurviewMaster(room, 1, PWD); }
	}

	[Fact]
	public void VideoHall_BatchAddCancelAddsNothing()
	{
		int room = Svc.InsertPurviewMasterInfo(4, "测试录像厅" + Tag, PWD);
		try
		{
			var f = Open(new VidioRoomFrm(Url, PWD, "测试录像厅" + Tag));
			Select(f, n => n.Type == 7 && n.Id == room);
			Dialogs(() => Click(f, "AddAllItem_Click"), (d, s) => { Type(d, "Numstxt", "3"); Type(d, "BeginNumtxt", "x"); Boxes(DialogResult.OK, () => Click(d, "SureBtn_Click")); Click(d, "CloseBtn_Click"); });
			Assert.Empty(Items(f));
			Dialogs(() => Click(f, "AddAllItem_Click"), (d, s) => { Type(d, "Marktxt", "V"); Type(d, "BeginNumtxt", "1"); Type(d, "Numstxt", "2"); Click(d, "SureBtn_Click"); });
			f.DisplaySpeechSeats(room);
			Assert.Equal(new[] { "V1", "V2" }, Items(f));
		}
		finally { Svc.DeleteSpeechSeatInfo(Svc.SelectSpeechSeatInfo(room, PWD).Tables[0].Rows.Cast<System.Data.DataRow>().Select(r => (int)r["SpeechId"]).ToArray(), PWD); Svc.DeletePurviewMaster(room, 1, PWD); }
	}

	// ---- pay reasons, registration ----

	[Fact]
	public void Reasons_AddRenameDeleteForBothKinds()
	{
		var f = Open(new ReasonForm(Url, PWD));
		var types = Get<ComboBox>(f, "TypeList");
		var list = Get<ListView>(f, "listView1");
		foreach (int type in new[] { 0, 1 })
		{
			types.SelectedIndex = type;
			Click(f, "addItem_Click");
			int i = list.Items.Count - 1;
			list.Items[i].Selected = true;
			Call(f, "listView1_AfterLabelEdit", list, new LabelEditEventArgs(i, "原因" + type + Tag));
			types.SelectedIndex = 1 - type; types.SelectedIndex = type;
			var item = list.Items.Cast<ListViewItem>().Single(x => x.Text == "原因" + type + Tag);
			item.Selected = true;
			Boxes(DialogResult.OK, () => Click(f, "menuItem2_Click"));
			types.SelectedIndex = 1 - type; types.SelectedIndex = type;
			Assert.DoesNotContain(list.Items.Cast<ListViewItem>(), x => x.Text == "原因" + type + Tag);
		}
	}

	[Fact]
	public void Exit_AsksFirstAndStaysOnNo()
	{
		var f = new MainForm();
		var e = new System.ComponentModel.CancelEventArgs();
		Assert.Equal("确实要退出系统吗？", Box(DialogResult.No, () => Call(f, "MainForm_Closing", f, e)));
		Assert.True(e.Cancel);
		e = new System.ComponentModel.CancelEventArgs();
		Boxes(DialogResult.Yes, () => Call(f, "MainForm_Closing", f, e));
		Assert.False(e.Cancel);
	}

	[Fact]
	public void Registration_RefusesAWrongKeyThreeTimes()
	{
		var f = Open(new RegistForm(10, "11-22-33-44-55"));
		Assert.Equal("您的剩余次数为40次", Get<Label>(f, "label1").Text);
		Type(f, "textBox2", "0-0-0-0-0");
		for (int i = 0; i < 3; i++)
			Assert.Equal("产品注册号错误，请重新输入正确的产品注册号。", Box(DialogResult.OK, () => Click(f, "button1_Click")));
		Assert.False(Get<Button>(f, "button1").Enabled);
		Click(f, "button2_Click");
		Assert.False(f.Visible);
	}
}

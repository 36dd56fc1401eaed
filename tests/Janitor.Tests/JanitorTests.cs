// Tests of 002 Janitor: its MainForm and dialogs as the program opens them, against the stand-in services hosted at
// http://127.0.0.1/UnionService (./run services). Seed: door room 17 图书馆大门 (manager zhangwei/123456, 张伟, id 1),
// cards S2004001 刘洋, S2004002 陈静 and S2005001 赵磊 (lost).
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Janitor;
using Xunit;

public class JanitorTests : IDisposable
{
	const string Url = "http://127.0.0.1/UnionService";
	const BindingFlags F = BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance;
	static readonly string Record = Path.Combine(Application.StartupPath, "Record17.txt");
	static readonly string Xml = Path.Combine(Application.StartupPath, "System.xml");
	public void Dispose()
	{
		File.Delete(Record);
		File.WriteAllText(Xml, "<NetRoom><WebService>" + Url + "</WebService></NetRoom>");
	}
	static object Get(object o, string n) { return o.GetType().GetField(n, F).GetValue(o); }
	static void Set(object o, string n, object v) { o.GetType().GetField(n, F).SetValue(o, v); }
	static object Call(object o, string n, params object[] a)
	{
		try { return o.GetType().GetMethod(n, F).Invoke(o, a); }
		catch (TargetInvocationException e) { throw e.InnerException; }
	}
	static void Click(object o, string handler) { Call(o, handler, null, EventArgs.Empty); }

	/// <summary>Runs act; each modal dialog it opens is handed once to answer (a message box as its text).</summary>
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
					d.BeginInvoke((Action)(() => answer(d, text)));
				}
		};
		t.Start();
		try { act(); } finally { t.Dispose(); }
		return seen;
	}
	/// <summary>Answers every message box with r.</summary>
	static List<string> Boxes(DialogResult r, Action act) { return Dialogs(act, (d, s) => d.DialogResult = r); }

	/// <summary>The main form as MainForm_Load leaves it after the login at 图书馆大门 as zhangwei.</summary>
	static MainForm Desk()
	{
		var f = new MainForm();
		f.Handle.ToString(); List(f).Handle.ToString();
		Set(f, "WebServiceUrl", Url); Set(f, "PurviewId", 17); Set(f, "CurManagerId", 1);
		return f;
	}
	static ListView List(Form f) { return (ListView)Get(f, "StuList"); }
	static List<string> Swipe(MainForm f, string card)
	{
		((TextBox)Get(f, "StuNumtxt")).Text = card;
		return Boxes(DialogResult.OK, () => Call(f, "StuNumtxt_KeyDown", null, new KeyEventArgs(Keys.Enter)));
	}
	static string Row(ListViewItem i) { return string.Join(",", i.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text)); }

	/// <summary>The visits the server holds for the door room since the given time (what 001's JanitorFrm lists).</summary>
	static DataRow[] Visits(string card, DateTime since)
	{
		var c = new Query { Url = Url + "/SysManagerService.asmx" };
		return c.SelectJanitorInfo(17, card, "", "", "", since, new DateTime(3000, 1, 1), "", new byte[0]).Tables["sp_select_Janitor"].Select();
	}
	[System.Web.Services.WebServiceBinding(Name = "SysManagerServiceSoap", Namespace = "http://tempuri.org/")]
	class Query : System.Web.Services.Protocols.SoapHttpClientProtocol
	{
		[System.Web.Services.Protocols.SoapDocumentMethod("http://tempuri.org/SelectJanitorInfo")]
		public DataSet SelectJanitorInfo(int areaId, string stuNum, string stuName, string deptName, string jobName, DateTime begin, DateTime end, string opName, byte[] PWD)
		{
			return (DataSet)Invoke("SelectJanitorInfo", new object[] { areaId, stuNum, stuName, deptName, jobName, begin, end, opName, PWD })[0];
		}
	}

	[Fact]
	public void Start_RepairsSettings_LogsIn_RestoresList_ThenStopsAtTrialCheck()
	{
		File.WriteAllText(Xml, "<NetRoom><WebService>http://127.0.0.1/NoSuchService</WebService></NetRoom>");
		File.WriteAllLines(Record, new[] { "S2004001,刘洋,男,计算机2004级,本科生,2026-12-01 08:00:00,,17,", "S2004002,陈静,女,计算机2004级,本科生,2026-12-01 08:00:00,,18," });
		var f = new MainForm();
		// The trial check throws at the end of MainForm_Load; Mono reports it and closes the program, which asks first.
		var seen = Dialogs(f.Show, (d, s) => {
			if (d is SysManager.SystemInfo) { Click(d, "DefaultBtn_Click"); Click(d, "SureBtn_Click"); }
			else if (d is SysManager.LoginFrm) { ((TextBox)Get(d, "Keytxt")).Text = "123456"; Click(d, "SureBtn_Click"); }
			else d.DialogResult = s == "确实要退出吗？" ? DialogResult.No : DialogResult.Yes;
		});
		Assert.Equal(new[] { "配置文件System.Xml设置错误,无法与总服务器建立连接,系统无法正常启动,请完成配置.", "SystemInfo", "确实要保存当前修改吗?", "LoginFrm", "确实要退出吗？" }, seen);
		Assert.Contains("<WebService>" + Url + "</WebService>", File.ReadAllText(Xml));
		var bar = (StatusBar)Get(f, "bar");
		Assert.Equal("当前地点:图书馆大门", bar.Panels[0].Text);
		Assert.Equal("当前管理员:zhangwei", bar.Panels[1].Text);
		Assert.Equal("S2004001,刘洋,男,计算机2004级,本科生,2026-12-01 08:00:00,", Row(Assert.Single(List(f).Items.Cast<ListViewItem>())));
		f.Dispose();
	}

	[Fact]
	public void CheckIn_AddsKnownCard_RefusesUnknownAndEmpty()
	{
		var f = Desk();
		Assert.Empty(Swipe(f, "S2004002"));
		Assert.Equal(new[] { "没有此证件信息,不能完成登记." }, Swipe(f, "NOSUCHCARD"));
		Assert.Equal(new[] { "请先输入证件号." }, Swipe(f, " "));
		var row = Assert.Single(List(f).Items.Cast<ListViewItem>());
		Assert.StartsWith("S2004002,陈静,女,计算机2004级,本科生,", Row(row));
		DateTime.Parse(row.SubItems[5].Text);
		f.Dispose();
	}

	[Fact]
	public void Memo_ThenCheckOutBySwipingAgain_SendsTheVisitToTheServer()
	{
		var f = Desk();
		DateTime t0 = DateTime.Now.AddSeconds(-1);
		Swipe(f, "S2004001");
		List(f).Items[0].Selected = true;
		Dialogs(() => Click(f, "MemoItem_Click"), (d, s) => { ((MemoInfoFrm)d).MemoInfotxt.Text = " 带包入馆 "; Click(d, "SureBtn_Click"); });
		Assert.Equal("带包入馆", List(f).Items[0].SubItems[6].Text);
		Assert.Empty(Swipe(f, "S2004001"));
		Assert.Empty(List(f).Items);
		Assert.Equal("", File.ReadAllText(Record));
		var v = Assert.Single(Visits("S2004001", t0));
		Assert.Equal(new object[] { "刘洋", "带包入馆", "张伟" }, new[] { v["StuName"], v["MemoInfo"], v["UserName"] });
		Assert.True((DateTime)v["OutTime"] >= (DateTime)v["InTime"]);
		f.Dispose();
	}

	[Fact]
	public void ContextMenu_ChecksOutTheSelectedRows()
	{
		var f = Desk();
		DateTime t0 = DateTime.Now.AddSeconds(-1);
		Swipe(f, "S2004002"); Swipe(f, "S2005001");
		List(f).Items[1].Selected = true;
		Click(f, "contextMenu1_Popup");
		Assert.True(((MenuItem)Get(f, "OutItem")).Enabled && ((MenuItem)Get(f, "MemoItem")).Enabled);
		List(f).Items[0].Selected = true;
		Click(f, "contextMenu1_Popup");
		Assert.False(((MenuItem)Get(f, "MemoItem")).Enabled);
		Assert.Equal(new[] { "确实要将所选人员出室吗？" }, Boxes(DialogResult.Yes, () => Click(f, "OutItem_Click")));
		Assert.Empty(List(f).Items);
		Assert.Single(Visits("S2004002", t0));
		Assert.Single(Visits("S2005001", t0));
		f.Dispose();
	}

	[Fact]
	public void SaveByMenuAndTimer_ListComesBackAtTheNextStart()
	{
		var f = Desk();
		Swipe(f, "S2004001"); Swipe(f, "S2004002");
		List(f).Items[1].SubItems[6].Text = "借书";
		Assert.Equal(new[] { "确实要保存当前数据吗？", "数据保存成功" }, Boxes(DialogResult.Yes, () => Click(f, "menuItem9_Click")));
		var g = Desk();
		Call(g, "ReadDataFromFile");
		Assert.Equal(List(f).Items.Cast<ListViewItem>().Select(Row), List(g).Items.Cast<ListViewItem>().Select(Row));
		List(f).Items[0].Remove();
		Click(f, "timer1_Tick");
		Set(g, "PurviewId", 18);
		Call(g, "ReadDataFromFile");
		Assert.Equal(2, List(g).Items.Count);
		var h = Desk();
		Call(h, "ReadDataFromFile");
		Assert.Equal("S2004002", Assert.Single(List(h).Items.Cast<ListViewItem>()).Text);
		f.Dispose(); g.Dispose(); h.Dispose();
	}

	[Fact]
	public void MemoWithCommaAndNewLine_SavedList_RestoresEveryone()
	{
		var f = Desk();
		Swipe(f, "S2004001"); Swipe(f, "S2004002");
		List(f).Items[0].Selected = true;
		Dialogs(() => Click(f, "MemoItem_Click"), (d, s) => { ((MemoInfoFrm)d).MemoInfotxt.Text = "带包,雨伞\n借书"; Click(d, "SureBtn_Click"); });
		Click(f, "timer1_Tick");
		var g = Desk();
		Assert.Empty(Boxes(DialogResult.OK, () => Call(g, "ReadDataFromFile")));
		Assert.Equal(new[] { "S2004001", "S2004002" }, List(g).Items.Cast<ListViewItem>().Select(i => i.Text));
		Assert.Equal("带包，雨伞 借书", List(g).Items[0].SubItems[6].Text);
		f.Dispose(); g.Dispose();
	}

	[Fact]
	public void Exit_AsksToConfirm_ThenOffersToSave()
	{
		var f = Desk();
		Swipe(f, "S2004001");
		Assert.Equal(new[] { "确实要退出吗？" }, Boxes(DialogResult.No, () => Click(f, "menuItem3_Click")));
		Assert.False(f.IsDisposed || File.Exists(Record));
		Assert.Equal(new[] { "确实要退出吗？", "退出前要保存当前数据吗？" }, Boxes(DialogResult.Yes, () => Click(f, "menuItem3_Click")));
		Assert.StartsWith("S2004001,刘洋,", File.ReadAllText(Record));
		Assert.True(f.IsDisposed);
	}

	[Fact]
	public void HelpAbout_Open_RegistrationStopsAtTheLicenceCheck()
	{
		var f = Desk();
		Click(f, "menuItem5_Click");
		Assert.Equal(new[] { "AboutForm" }, Dialogs(() => Click(f, "menuItem8_Click"), (d, s) => d.Close()));
		Assert.Throws<NullReferenceException>(() => Click(f, "menuItem10_Click"));
		Assert.True(((MenuItem)Get(f, "menuItem10")).Enabled);
		f.Dispose();
	}

	[Fact]
	public void PartialCheckOutFailure_RemovesOnlyTheStoredRows()
	{
		// A server that stores the second of two check-outs only.
		var server = new HttpListener();
		server.Prefixes.Add("http://127.0.0.1:18002/");
		server.Start();
		server.BeginGetContext(r => {
			var c = server.EndGetContext(r);
			var b = Encoding.UTF8.GetBytes("<soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body><InsertJanitorInfoResponse xmlns=\"http://tempuri.org/\">"
				+ "<InsertJanitorInfoResult><int>0</int><int>5</int></InsertJanitorInfoResult></InsertJanitorInfoResponse></soap:Body></soap:Envelope>");
			c.Response.ContentType = "text/xml; charset=utf-8";
			c.Response.OutputStream.Write(b, 0, b.Length);
			c.Response.Close();
		}, null);
		var f = Desk();
		Swipe(f, "S2004001"); Swipe(f, "S2004002");
		Set(f, "WebServiceUrl", "http://127.0.0.1:18002");
		foreach (ListViewItem i in List(f).Items) i.Selected = true;
		Boxes(DialogResult.Yes, () => Click(f, "OutItem_Click"));
		server.Stop();
		Assert.Equal("S2004001", Assert.Single(List(f).Items.Cast<ListViewItem>()).Text);
		Assert.StartsWith("S2004001,", File.ReadAllText(Record));
		f.Dispose();
	}
}

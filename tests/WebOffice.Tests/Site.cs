using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;

namespace WebOffice.Tests
{
	/// <summary>A browser session on the hosted site: GET and form posts with the page's view state, cookies kept, redirects not followed.</summary>
	public class Site
	{
		public const string Root = "http://127.0.0.1/WebOffice/";
		readonly CookieContainer cookies = new CookieContainer();
		public int Status;
		public string Location, Body;

		public string Get(string path) { return Send(path, null, null); }

		/// <summary>Posts the form of the page last fetched: its hidden fields, then the given fields.</summary>
		public string Post(string path, params string[] fields)
		{
			var sb = new StringBuilder();
			foreach (var kv in Form(fields)) sb.Append(HttpUtility.UrlEncode(kv.Key)).Append('=').Append(HttpUtility.UrlEncode(kv.Value)).Append('&');
			return Send(path, sb.ToString(), "application/x-www-form-urlencoded");
		}

		/// <summary>Posts the form of the page last fetched as multipart/form-data, with one file.</summary>
		public string Upload(string path, string field, string file, string content, params string[] fields)
		{
			string b = "----b" + Guid.NewGuid().ToString("N"), body = "";
			foreach (var kv in Form(fields)) body += "--" + b + "\r\nContent-Disposition: form-data; name=\"" + kv.Key + "\"\r\n\r\n" + kv.Value + "\r\n";
			body += "--" + b + "\r\nContent-Disposition: form-data; name=\"" + field + "\"; filename=\"" + file + "\"\r\n\r\n" + content + "\r\n--" + b + "--\r\n";
			return Send(path, body, "multipart/form-data; boundary=" + b);
		}

		/// <summary>A session logged in through a page's Usertxt/Pwdtxt/LoginBtn form.</summary>
		public static Site Login(string page, string user, string pwd)
		{
			var s = new Site();
			s.Get(page);
			s.Post(page, "Usertxt", user, "Pwdtxt", pwd, "LoginBtn", "登录");
			return s;
		}

		Dictionary<string, string> Form(string[] fields)
		{
			var form = new Dictionary<string, string>();
			foreach (Match m in Regex.Matches(Body, "<input type=\"hidden\" name=\"(__\\w+)\" id=\"\\w+\" value=\"([^\"]*)\""))
				form[m.Groups[1].Value] = HttpUtility.HtmlDecode(m.Groups[2].Value);
			for (int i = 0; i < fields.Length; i += 2) form[fields[i]] = fields[i + 1];
			return form;
		}

		string Send(string path, string data, string type)
		{
			var req = (HttpWebRequest)WebRequest.Create(Root + path);
			req.CookieContainer = cookies;
			req.AllowAutoRedirect = false;
			if (data != null)
			{
				req.Method = "POST";
				req.ContentType = type;
				using (var s = req.GetRequestStream()) { var b = Encoding.UTF8.GetBytes(data); s.Write(b, 0, b.Length); }
			}
			HttpWebResponse res;
			try { res = (HttpWebResponse)req.GetResponse(); }
			catch (WebException e) when (e.Response != null) { res = (HttpWebResponse)e.Response; }
			using (res)
			using (var r = new StreamReader(res.GetResponseStream(), Encoding.UTF8))
			{
				Status = (int)res.StatusCode;
				Location = res.Headers["Location"];
				Body = r.ReadToEnd();
			}
			return Body;
		}
	}
}

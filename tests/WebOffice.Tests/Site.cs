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

		public string Get(string path) { return Send(path, null); }

		/// <summary>Posts the form of the page last fetched: its hidden fields, then the given fields.</summary>
		public string Post(string path, params string[] fields)
		{
			var form = new Dictionary<string, string>();
			foreach (Match m in Regex.Matches(Body, "<input type=\"hidden\" name=\"(__\\w+)\" id=\"\\w+\" value=\"([^\"]*)\""))
				form[m.Groups[1].Value] = HttpUtility.HtmlDecode(m.Groups[2].Value);
			for (int i = 0; i < fields.Length; i += 2) form[fields[i]] = fields[i + 1];
			var sb = new StringBuilder();
			foreach (var kv in form) sb.Append(HttpUtility.UrlEncode(kv.Key)).Append('=').Append(HttpUtility.UrlEncode(kv.Value)).Append('&');
			return Send(path, sb.ToString());
		}

		string Send(string path, string data)
		{
			var req = (HttpWebRequest)WebRequest.Create(Root + path);
			req.CookieContainer = cookies;
			req.AllowAutoRedirect = false;
			if (data != null)
			{
				req.Method = "POST";
				req.ContentType = "application/x-www-form-urlencoded";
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

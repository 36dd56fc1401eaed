// Stand-in for ShareFileService.asmx, the shared-documents web service that 007 calls (its server is not in the suite).
// Written from its callers; keeps its data in the shared Store (ShareFiles; types in CodeLib).
using System;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Web.Services;
using S = UnionStubs.Store;

namespace UnionStubs
{
	public class ShareFileInfo
	{
		public int FileID;
		public string Name;
		public int Type;
		public string Provide, Content;
		public int State;
		public string Accessory;
	}

	public class ShareFileService : WebService
	{
		static object[] Fields(ShareFileInfo f)
		{ return new object[] { "Name", f.Name, "Type", f.Type, "Provide", f.Provide, "Content", f.Content, "State", f.State, "Accessory", f.Accessory, "UpdateTime", DateTime.Now }; }

		static string Time(DataRow r) { return ((DateTime)r["UpdateTime"]).ToString("yyyy-M-d H:mm:ss", CultureInfo.InvariantCulture); }

		[WebMethod] public DataSet GetShareFileTypeInfo() { return S.Read(() => S.Result("CodeLib", S.Rows("CodeLib"), "CD, Name")); }
		/// <summary>Name and Provide hold the texts, type -1 = any, UpdateTime within the days begin..end; state 1 published, 0 not, else all. Newest first.</summary>
		[WebMethod] public DataSet ChooseShareFile(string name, int type, string provide, DateTime begin, DateTime end, int state)
		{
			return S.Read(() => {
				DataSet ds = new DataSet();
				DataTable t = ds.Tables.Add("sp_select_ChooseShareFile");
				foreach (string c in "FileId,Name,State,Type,Provide,Accessory,UpdateTime".Split(',')) t.Columns.Add(c, c == "FileId" ? typeof(int) : typeof(string));
				foreach (DataRow r in S.Rows("ShareFiles").Where(r => S.Like(r["Name"], name) && S.Like(r["Provide"], provide) && (type == -1 || (int)r["Type"] == type)
					&& (state != 0 && state != 1 || (int)r["State"] == state) && (DateTime)r["UpdateTime"] >= begin.Date && (DateTime)r["UpdateTime"] < end.Date.AddDays(1))
					.OrderByDescending(r => (DateTime)r["UpdateTime"]))
				{
					DataRow cd = S.Find("CodeLib", r["Type"]);
					t.Rows.Add(r[0], r["Name"], (int)r["State"] == 1 ? "已" : "未", cd == null ? "" : cd["Name"], r["Provide"], ((string)r["Accessory"]).Trim().Length > 0 ? "有" : "无", Time(r));
				}
				ds.AcceptChanges();
				return ds; });
		}
		/// <summary>One file: State 0/1, Type its CD, Accessory "path*path*", UpDateTime "y-M-d H:mm:ss".</summary>
		[WebMethod] public DataSet GetShareFileDetailInfo(int fileId)
		{
			return S.Read(() => {
				DataSet ds = S.Result("sp_select_ShareFileDetail", S.Rows("ShareFiles").Where(r => (int)r[0] == fileId), "FileId, Name, Provide, Content, State, Type, Accessory");
				DataTable t = ds.Tables[0];
				t.Columns.Add("UpDateTime");
				foreach (DataRow r in t.Rows) r["UpDateTime"] = Time(S.Find("ShareFiles", r[0]));
				ds.AcceptChanges();
				return ds; });
		}
		[WebMethod] public bool AppendShareFileInfo(ShareFileInfo f) { return S.Change(() => S.Add("ShareFiles", Fields(f)) != null); }
		/// <summary>All fields by FileID; UpdateTime becomes now.</summary>
		[WebMethod] public bool ModifyShareFileInfo(ShareFileInfo f)
		{ return S.Change(() => { DataRow r = S.Find("ShareFiles", f.FileID); if (r == null) return false; S.Set(r, Fields(f)); return true; }); }
		[WebMethod] public int PublishShareFile(int fileId, int state)
		{ return S.Change(() => { DataRow r = S.Find("ShareFiles", fileId); if (r == null) return 0; r["State"] = state; return 1; }); }
		[WebMethod] public int DeleteShareFileInfo(int[] fileIds) { return S.Change(() => S.Delete(S.Rows("ShareFiles").Where(r => (fileIds ?? new int[0]).Contains((int)r[0])))); }
	}
}

// Stand-in for WorkStateService.asmx, the message board / work news / bulletin web service that 007 calls (its server is not in the suite).
// Written from its callers; keeps its data in the shared Store (WorkStates; Type 0 board, 1 news, 2 bulletin).
using System;
using System.Data;
using System.Linq;
using System.Web.Services;
using S = UnionStubs.Store;

namespace UnionStubs
{
	public class WorkState
	{
		public int WorkID;
		public string Caption, Content, Editer, EditOffice;
		public int Type;
	}

	public class WorkStateService : WebService
	{
		static int Add(WorkState s)
		{ return (int)S.Add("WorkStates", "Type", s.Type, "Caption", s.Caption, "Content", s.Content, "Editer", s.Editer, "EditOffice", s.EditOffice, "PutOutTime", DateTime.Now)[0]; }

		/// <summary>The items of the type, newest first.</summary>
		[WebMethod] public DataSet SelectWorkStateForList(int type)
		{
			return S.Read(() => S.Result("sp_select_WorkStateForList", S.Rows("WorkStates").Where(r => (int)r["Type"] == type).OrderByDescending(r => (DateTime)r["PutOutTime"]).ThenByDescending(r => (int)r[0]),
				"WorkId, Caption, PutOutTime, Editer, EditOffice"));
		}
		[WebMethod] public DataSet SelectWorkInfoDetail(int workId)
		{ return S.Read(() => S.Result("sp_select_WorkInfoDetail", S.Rows("WorkStates").Where(r => (int)r[0] == workId), "WorkId, Caption, Editer, EditOffice, PutOutTime, Content, Type")); }
		/// <summary>A visitor's message: Editer is a login name and loginKey its password's bytes; the new WorkId, or 0 when they don't match.</summary>
		[WebMethod] public int InsertIntoWorkState(WorkState s, byte[] loginKey)
		{
			string login = (s.Editer ?? "").Trim();
			return S.Change(() => login.Length > 0 && S.Rows("Users").Any(r => string.Equals(((string)r["LoginName"]).Trim(), login, StringComparison.OrdinalIgnoreCase) && S.Same(r["LoginKey"], loginKey)) ? Add(s) : 0);
		}
		[WebMethod] public int InsertWorkState2(WorkState s) { return S.Change(() => Add(s)); }
		/// <summary>Caption, Editer, EditOffice and Content by WorkID; the type stays.</summary>
		[WebMethod] public int UpdateWorkStateInfo(WorkState s)
		{
			return S.Change(() => { DataRow r = S.Find("WorkStates", s.WorkID); if (r == null) return 0;
				S.Set(r, "Caption", s.Caption, "Editer", s.Editer, "EditOffice", s.EditOffice, "Content", s.Content); return 1; });
		}
		/// <summary>Deletes the items (ids of 0 are padding); returns how many.</summary>
		[WebMethod] public int DeleteWorkState(int[] workIds) { return S.Change(() => S.Delete(S.Rows("WorkStates").Where(r => (workIds ?? new int[0]).Contains((int)r[0])))); }
	}
}

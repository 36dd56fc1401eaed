// Stand-in for EmployCommService.asmx, the web-rights and share-file-type web service that 007 calls (its server is not in the suite).
// Written from its callers; keeps its data in the shared Store (PurviewDetail, CodeLib).
using System;
using System.Linq;
using System.Web.Services;
using S = UnionStubs.Store;

namespace UnionStubs
{
	public class EmployCommService : WebService
	{
		/// <summary>1 when the user is in the purview's group (9 share files, 10/11/12 board, news, bulletin), else 0.</summary>
		[WebMethod] public int CheckManagerPower(int purviewId, int userId)
		{ return S.Read(() => S.Rows("PurviewDetail").Any(r => (int)r["PurviewId"] == purviewId && (int)r["UserId"] == userId) ? 1 : 0); }
		/// <summary>Adds a share-file type; returns its code CD.</summary>
		[WebMethod] public int InsertShareFileType(string name) { return S.Change(() => (int)S.Add("CodeLib", "Name", (name ?? "").Trim())[0]); }
		[WebMethod] public int DeleteShareFileType(int cd) { return S.Change(() => S.Delete(S.Rows("CodeLib").Where(r => (int)r[0] == cd))); }
	}
}

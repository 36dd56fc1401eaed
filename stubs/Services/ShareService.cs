// Stand-in for ShareService.asmx, the manager-login web service that 003, 004 and 006 call (its server is not in the suite).
// Written from its callers; keeps its data in the shared Store. PWD is ignored.
using System;
using System.Data;
using System.Linq;
using System.Web.Services;
using S = UnionStubs.Store;

namespace UnionStubs
{
	public class ShareService : WebService
	{
		/// <summary>The users in the purview's detail rows (room managers).</summary>
		[WebMethod] public DataSet GetManagersByPurviewId(int roomId, byte[] PWD)
		{ return S.Read(() => S.Result("sp_select_ManagerByPurviewId", S.Rows("PurviewDetail").Where(r => (int)r["PurviewId"] == roomId), "UserId, LoginName, Name")); }
		/// <summary>One row when the user's login key is key, else none.</summary>
		[WebMethod] public DataSet CheckPwd(int userId, byte[] key, byte[] PWD)
		{ return S.Read(() => S.Result("sp_select_CheckValidate", S.Rows("Users").Where(r => (int)r[0] == userId && S.Same(r["LoginKey"], key)), "UserId, LoginName")); }
		[WebMethod] public DataSet GetUserByPurviewId(int purviewId, byte[] PWD)
		{ return S.Read(() => S.Result("sp_select_UserByPurviewId", S.Rows("PurviewDetail").Where(r => (int)r["PurviewId"] == purviewId), "UserId, Name, DeptName")); }
	}
}

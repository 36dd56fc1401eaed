// Stand-in for QueryService.asmx, the record-query web service that 001 calls (its server is not in the suite).
// Written from its callers; keeps its data in the shared Store. PWD is ignored.
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web.Services;
using S = UnionStubs.Store;

namespace UnionStubs
{
	public class QueryService : WebService
	{
		const string Card = "StuId, StuNum, StuName, Balance, Sex, Age, DeptName, JobName, Address, Phone, Mobile, Bp, HomePage, Email";
		const string Quit = "QuitId, StuNum, StuName, DeptName, JobName, Balance, QuitMoney, QuitDate, Name";
		const string Room = "RecordId, ComputerName, StuNum, StuName, BeginDate, EndDate, NormalTime, OnlineTime, NormalRate, NetRate, OtherRate, Cost, Name, ComeType";

		/// <summary>Rows whose card fields hold the filters (empty = any).</summary>
		static IEnumerable<DataRow> Who(string table, string stuNum, string stuName, string deptName, string jobName)
		{
			return S.Rows(table).Where(r => S.Like(S.Get(r, "StuNum"), stuNum) && S.Like(S.Get(r, "StuName"), stuName)
				&& S.Like(S.Get(r, "DeptName"), deptName) && S.Like(S.Get(r, "JobName"), jobName));
		}

		[WebMethod] public DataSet GetIdCardbyMark(int mark, byte[] PWD)
		{ return S.Read(() => S.Result("sp_select_IdCard", S.Rows("Students").Where(r => (int)r["DelMark"] == mark), Card + ", StuKey")); }
		[WebMethod] public DataSet GetIdCardMf(int mark, string stuNum, string stuName, string deptName, string jobName, byte[] PWD)
		{ return S.Read(() => S.Result("sp_select_IdCardMf", Who("Students", stuNum, stuName, deptName, jobName).Where(r => (int)r["DelMark"] == mark), Card)); }
		[WebMethod] public DataSet GetQuitCard(byte[] PWD) { return S.Read(() => S.Result("sp_select_QuitCard", S.Rows("QuitCards"), Quit)); }
		[WebMethod] public DataSet GetQuitCardMf(string stuNum, string stuName, string deptName, string jobName, byte[] PWD)
		{ return S.Read(() => S.Result("sp_select_QuitCardMf", Who("QuitCards", stuNum, stuName, deptName, jobName), Quit)); }
		[WebMethod] public int DeleteQuitCard(int[] quitIds, byte[] PWD) { return S.Change(() => S.Delete(S.Rows("QuitCards").Where(r => quitIds.Contains((int)r[0])))); }
		/// <summary>type 0 top-ups, 1 refunds (Cost stored negative); empty filters match any; PayDate within [begin, end].</summary>
		[WebMethod] public DataSet SelectPaidRecord(int type, string stuNum, string stuName, string deptName, string jobName, DateTime begin, DateTime end, string userName, string payReason, byte[] PWD)
		{
			return S.Read(() => S.Result("sp_select_PaidRecord", Who("PaidRecords", stuNum, stuName, deptName, jobName).Where(r => (int)r["Type"] == type
				&& S.In(r["PayDate"], begin, end) && S.Like(S.Get(r, "Name"), userName) && S.Like(r["Reason"], payReason)), "PaidId, StuNum, StuName, DeptName, JobName, Cost, PayDate, Reason, Name"));
		}
		[WebMethod] public DataSet GetOtherPayRecord(string stuNum, string stuName, string deptName, string jobName, DateTime begin, DateTime end, string userName, string payReason, byte[] PWD)
		{
			return S.Read(() => S.Result("sp_select_OtherPayRecord", Who("OtherPays", stuNum, stuName, deptName, jobName).Where(r => S.In(r["PayDate"], begin, end)
				&& S.Like(S.Get(r, "Name"), userName) && S.Like(r["Reason"], payReason)), "OtherId, StuNum, StuName, DeptName, JobName, PayMoney, PayDate, Reason, PurviewName, Name"));
		}
		/// <summary>The room's computer-room records with BeginDate within [begin, end]; stuType (come type) -1 = any; markType is not kept (any).</summary>
		[WebMethod] public DataSet SelectComputerRoomRecord(int roomId, int stuType, DateTime begin, DateTime end, int markType, byte[] PWD)
		{
			return S.Read(() => S.Result("sp_select_ComputerRoomRecord", S.Rows("CptRoomRecords").Where(r => (int)r["PurviewId"] == roomId
				&& (stuType == -1 || (int)r["ComeType"] == stuType) && S.In(r["BeginDate"], begin, end)), Room));
		}
		[WebMethod] public DataSet SelectNetRoomMf(int roomId, string computerName, string stuNum, string stuName, string userName, DateTime begin, DateTime end, byte[] PWD)
		{
			return S.Read(() => S.Result("sp_select_NetRoomSearchMf", Who("CptRoomRecords", stuNum, stuName, "", "").Where(r => (int)r["PurviewId"] == roomId
				&& S.Like(S.Get(r, "ComputerName"), computerName) && S.Like(S.Get(r, "Name"), userName) && S.In(r["BeginDate"], begin, end)), Room));
		}
		[WebMethod] public int DeleteComputerRoomRecord(int[] recordIds, byte[] PWD) { return S.Change(() => S.Delete(S.Rows("CptRoomRecords").Where(r => recordIds.Contains((int)r[0])))); }
	}
}

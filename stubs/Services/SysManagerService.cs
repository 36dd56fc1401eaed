// Stand-in for SysManagerService.asmx, the system-management web service that 001-007 call (its server is not in the suite).
// Written from its callers; keeps its data in the shared Store. PWD is ignored.
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web.Services;
using S = UnionStubs.Store;

namespace UnionStubs
{
	public class SysManagerService : WebService
	{
		static int Id(DataRow r) { return r == null ? 0 : (int)r[0]; }
		static int Ok(DataRow r, params object[] pairs) { if (r == null) return 0; S.Set(r, pairs); return 1; }
		static IEnumerable<DataRow> Where(string table, string col, int v) { return S.Rows(table).Where(r => (int)r[col] == v); }

		// 1A link, registration, admin
		[WebMethod] public int TestLink(int a, int b, byte[] PWD) { return a + b; }
		[WebMethod] public int CheckAdminPwd(byte[] key, byte[] PWD) { return S.Read(() => S.Rows("Admin").Any(r => S.Same(r["Pwd"], key)) ? 1 : 0); }
		/// <summary>Registration (licence) look-up: always refuses.</summary>
		[WebMethod] public int SelectOneInfo(byte[] regCode) { return 0; }
		/// <summary>For 003's ModifyAdminPwd dialog: 1 when oldKey is the admin password and it is now newKey, else 0.</summary>
		[WebMethod] public int UpdateAdminPwd(byte[] oldKey, byte[] newKey, byte[] PWD)
		{ return S.Change(() => Ok(S.Rows("Admin").FirstOrDefault(r => S.Same(r["Pwd"], oldKey)), "Pwd", newKey)); }

		// 1B purview tree
		[WebMethod] public DataSet SelectSubPurview(int parentId, byte[] PWD)
		{ return S.Read(() => S.Result("sp_select_SubPurview", Where("Purviews", "ParentId", parentId), "PurviewId, PurviewName, ParentId")); }
		[WebMethod] public DataSet SelectPurviewMaster(int winWeb, int parent, byte[] PWD)
		{ return S.Read(() => S.Result("sp_select_PurviewMaster", Where("Purviews", "ParentId", parent).Where(r => (int)r["WinWeb"] == (winWeb == 0 ? 0 : 1)), "PurviewId, PurviewName")); }
		[WebMethod] public int InsertPurviewMasterInfo(int parentId, string name, byte[] PWD)
		{
			return S.Change(() => { DataRow p = S.Find("Purviews", parentId);
				return p == null ? 0 : Id(S.Add("Purviews", "ParentId", parentId, "PurviewName", name, "WinWeb", p["WinWeb"])); });
		}
		[WebMethod] public int UpdatePurviewMaster(int id, string name, byte[] PWD) { return S.Change(() => Ok(S.Find("Purviews", id), "PurviewName", name)); }
		[WebMethod] public int DeletePurviewMaster(int id, int flag, byte[] PWD)
		{
			return S.Change(() => { S.Delete(Where("PurviewDetail", "PurviewId", id)); return S.Delete(S.Rows("Purviews").Where(r => (int)r[0] == id)); });
		}
		[WebMethod] public int DeleteUserFormPurviewDetail(int purviewId, int userId, int flag, byte[] PWD)
		{ return S.Change(() => S.Delete(Where("PurviewDetail", "PurviewId", purviewId).Where(r => (int)r["UserId"] == userId))); }
		/// <summary>For 003's PurviewAttrFrm: makes the user a member of the purview; new detail id, 0 when already a member or unknown.</summary>
		[WebMethod] public int InsertUserToPurviewDetail(int purviewId, int userId, byte[] PWD)
		{
			return S.Change(() => S.Find("Purviews", purviewId) == null || S.Find("Users", userId) == null
				|| Where("PurviewDetail", "PurviewId", purviewId).Any(r => (int)r["UserId"] == userId) ? 0
				: Id(S.Add("PurviewDetail", "PurviewId", purviewId, "UserId", userId)));
		}

		// 1C library, department, job
		[WebMethod] public DataSet SelectLibraryInfo(int libId, byte[] PWD)
		{ return S.Read(() => S.Result("sp_select_Library", Where("Library", "LibId", libId), "LibId, LibName, Description")); }
		[WebMethod] public int UpdateLibraryInfo(int mode, int libId, string name, string desc, byte[] PWD)
		{ return S.Change(() => mode == 1 ? Ok(S.Find("Library", libId), "LibName", name) : Ok(S.Find("Library", libId), "LibName", name, "Description", desc)); }
		[WebMethod] public int UpdateDeptInfo(int mode, int deptId, string name, string desc, byte[] PWD)
		{ return S.Change(() => mode == 1 ? Ok(S.Find("Depts", deptId), "DeptName", name) : Ok(S.Find("Depts", deptId), "DeptName", name, "Description", desc)); }
		[WebMethod] public int DeleteDeptandUser(int deptId, int flag, byte[] PWD)
		{
			return S.Change(() => {
				foreach (DataRow u in Where("Users", "DeptId", deptId).ToList()) RemoveUser((int)u[0]);
				return S.Delete(Where("Depts", "DeptId", deptId)); });
		}
		[WebMethod] public int UpdateJobInfo(int mode, int jobId, string name, int priority, string desc, byte[] PWD)
		{ return S.Change(() => mode == 1 ? Ok(S.Find("Jobs", jobId), "JobName", name) : Ok(S.Find("Jobs", jobId), "JobName", name, "Priority", priority, "Description", desc)); }
		[WebMethod] public int DeleteJobInfo(int jobId, int flag, byte[] PWD) { return S.Change(() => S.Delete(Where("Jobs", "JobId", jobId))); }

		// 1D users
		[WebMethod] public int InsertUserSimpleInfo(string name, int deptId, byte[] loginKey, byte[] PWD)
		{ return S.Change(() => Id(S.Add("Users", "Name", name, "DeptId", deptId, "LoginKey", loginKey))); }
		[WebMethod] public DataSet SelectStudentByDeptId(int deptId, byte[] PWD)
		{ return S.Read(() => S.Result("sp_select_UserByDeptId", Where("Users", "DeptId", deptId), "UserId, Name")); }
		[WebMethod] public int UpdateUserName(int userId, string name, byte[] PWD) { return S.Change(() => Ok(S.Find("Users", userId), "Name", name)); }
		static int RemoveUser(int userId)
		{
			S.Delete(Where("PurviewDetail", "UserId", userId));
			return S.Delete(Where("Users", "UserId", userId));
		}
		[WebMethod] public int DeleteUserInfo(int userId, int flag, byte[] PWD) { return S.Change(() => RemoveUser(userId)); }
		[WebMethod] public DataSet SelectUserAllInfoByUserId(int userId, byte[] PWD)
		{
			return S.Read(() => S.Result("sp_select_UserAllInfoByUserId", Where("Users", "UserId", userId), "UserId, Name, Sex, EduLevel, Nation, NativePlace, Nick, Rank, BeginWorkTime, NowWorkTime, InParty, BirthDay, ManageArea, DeptId, DeptName, JobId, JobName, OfficeAddress, OfficePhone, HomeAddress, HomePhone, Mobile, Bp, Email, LoginName, LoginKey, DelMark"));
		}
		/// <summary>-1 when another user has the login name, 0 when there is no such user, else 1.</summary>
		[WebMethod] public int UpdateUserInfo(UserInfo ui, byte[] PWD)
		{
			return S.Change(() => {
				string login = (ui.LoginName ?? "").Trim();
				if (login.Length > 0 && S.Rows("Users").Any(r => (int)r[0] != ui.UserId && string.Equals(((string)r["LoginName"]).Trim(), login, StringComparison.OrdinalIgnoreCase))) return -1;
				return Ok(S.Find("Users", ui.UserId), "Name", ui.Name, "Sex", ui.Sex, "BirthDay", ui.BirthDay, "DeptId", ui.DeptId, "JobId", ui.JobId,
					"OfficeAddress", ui.OfficeAddress, "OfficePhone", ui.OfficePhone, "HomeAddress", ui.HomeAddress, "HomePhone", ui.HomePhone, "Mobile", ui.Mobile,
					"Bp", ui.Bp, "InParty", ui.InParty, "Email", ui.Email, "Rank", ui.Rank, "BeginWorkTime", ui.BeginWorkTime, "NowWorkTime", ui.NowWorkTime,
					"EduLevel", ui.EduLevel, "Nick", ui.Nick, "Nation", ui.Nation, "ManageArea", ui.ManageArea, "NativePlace", ui.NativePlace,
					"LoginName", ui.LoginName, "LoginKey", ui.LoginKey);
			});
		}

		// 1E computers, rates, metering
		[WebMethod] public DataSet SelectComputerByPurviewId(int roomId, byte[] PWD)
		{ return S.Read(() => S.Result("sp_select_ComputerByPurviewId", Where("Computers", "PurviewId", roomId), "ComputerId, ComputerName, IpAddress, DelMark, Description")); }
		[WebMethod] public DataSet GetComputerByComputerId(int id, byte[] PWD)
		{ return S.Read(() => S.Result("sp_select_ComputerByComputerId", Where("Computers", "ComputerId", id), "ComputerId, ComputerName, IpAddress, PurviewId, PurviewName, DelMark, Description")); }
		[WebMethod] public int InsertOneComputer(int roomId, string name, byte[] PWD)
		{ return S.Change(() => Id(S.Add("Computers", "PurviewId", roomId, "ComputerName", name))); }
		/// <summary>Adds count computers named prefix+(startNo+i) at startIp's last number + i; returns how many.</summary>
		[WebMethod] public int InsertManyDetailComputer(int roomId, int count, string prefix, int startNo, string startIp, byte[] PWD)
		{
			string[] ip = (startIp ?? "").Trim().Split('.');
			int last;
			if (ip.Length != 4 || !int.TryParse(ip[3], out last)) return 0;
			return S.Change(() => {
				for (int i = 0; i < count; i++)
					S.Add("Computers", "PurviewId", roomId, "ComputerName", prefix + (startNo + i), "IpAddress", string.Join(".", ip, 0, 3) + "." + (last + i));
				return count; });
		}
		[WebMethod] public int UpdateComputerName(int id, string name, byte[] PWD) { return S.Change(() => Ok(S.Find("Computers", id), "ComputerName", name)); }
		[WebMethod] public int UpdateComputerInfo(int id, string name, string ip, string desc, int state, byte[] PWD)
		{ return S.Change(() => Ok(S.Find("Computers", id), "ComputerName", name, "IpAddress", ip, "Description", desc, "DelMark", state)); }
		/// <summary>Per id: op 1 deletes, 2 disables, 0 restores; 1 = done, 0 = no such computer.</summary>
		[WebMethod] public int[] DeleteManyComputer(int[] ids, int[] ops, byte[] PWD)
		{
			return S.Change(() => ids.Select((id, i) => {
				DataRow r = S.Find("Computers", id);
				if (r == null) return 0;
				if (ops[i] == 1) r.Table.Rows.Remove(r); else r["DelMark"] = ops[i];
				return 1; }).ToArray());
		}
		[WebMethod] public int DelAllComputer(int roomId, int flag, byte[] PWD) { return S.Change(() => S.Delete(Where("Computers", "PurviewId", roomId)) + 1); }
		[WebMethod] public DataSet SelectRateByPurviewId(int roomId, byte[] PWD)
		{ return S.Read(() => S.Result("sp_select_RateByPurviewId", Where("Rates", "PurviewId", roomId), "PurviewId, NormalRate, NetRate, OtherRate, CautionMoney, ChangeNormal, ChangeOther, Idiea, Times, FlyTimes")); }
		[WebMethod] public int UpdateRateByPurviewId(int roomId, float normalRate, float netRate, float otherRate, float cautionMoney, int idiea, float times, float flyTimes, int changeNormal, int changeOther, byte[] PWD)
		{
			return S.Change(() => Ok(Where("Rates", "PurviewId", roomId).FirstOrDefault() ?? S.Add("Rates", "PurviewId", roomId),
				"NormalRate", (double)(decimal)normalRate, "NetRate", (double)(decimal)netRate, "OtherRate", (double)(decimal)otherRate, "CautionMoney", (double)(decimal)cautionMoney,
				"Idiea", idiea, "Times", (double)(decimal)times, "FlyTimes", (double)(decimal)flyTimes, "ChangeNormal", changeNormal, "ChangeOther", changeOther));
		}
		[WebMethod] public float GetStudentBalance(string stuNum, byte[] PWD)
		{ return S.Read(() => { DataRow s = S.Student(stuNum); return s == null ? 0f : (float)(double)s["Balance"]; }); }
		/// <summary>Stores a computer-room session with the room's rates; a card session (comeType 0) takes cost off the card's balance.</summary>
		[WebMethod] public int insertCptRoomRecord(int comeType, int roomId, int computerId, string stuNum, DateTime begin, DateTime end, int normalTime, int netTime, float cost, int managerId, byte[] PWD)
		{
			return S.Change(() => {
				DataRow s = S.Student(stuNum), rate = Where("Rates", "PurviewId", roomId).FirstOrDefault();
				DataRow r = S.Add("CptRoomRecords", "ComeType", comeType, "PurviewId", roomId, "ComputerId", computerId, "StuNum", s == null ? stuNum : s["StuNum"], "StuId", Id(s),
					"BeginDate", begin, "EndDate", end, "NormalTime", normalTime, "OnlineTime", netTime, "Cost", (double)(decimal)cost, "UserId", managerId);
				if (rate != null) S.Set(r, "NormalRate", rate["NormalRate"], "NetRate", rate["NetRate"], "OtherRate", rate["OtherRate"]);
				if (comeType == 0 && s != null) s["Balance"] = (double)((decimal)(double)s["Balance"] - (decimal)cost);
				return Id(r); });
		}

		// 1F speech/video seats, materials, borrowing
		[WebMethod] public DataSet SelectSpeechSeatInfo(int roomId, byte[] PWD)
		{ return S.Read(() => S.Result("sp_select_SpeechSeat", Where("SpeechSeats", "PurviewId", roomId), "SpeechId, Name, DelMark, Description, StuId, InTime")); }
		[WebMethod] public int InsertOneSpeechSeatInfo(int roomId, string name, string desc, byte[] PWD)
		{ return S.Change(() => Id(S.Add("SpeechSeats", "PurviewId", roomId, "Name", name, "Description", desc))); }
		[WebMethod] public int ReNameSpeechSeatName(int seatId, string name, byte[] PWD) { return S.Change(() => Ok(S.Find("SpeechSeats", seatId), "Name", name)); }
		[WebMethod] public int[] DeleteSpeechSeatInfo(int[] seatIds, byte[] PWD)
		{ return S.Change(() => seatIds.Select(id => { S.Delete(Where("Borrows", "SpeechId", id)); return S.Delete(Where("SpeechSeats", "SpeechId", id)); }).ToArray()); }
		[WebMethod] public int[] MarkSpeechSeatInfo(int[] seatIds, int[] marks, byte[] PWD)
		{ return S.Change(() => seatIds.Select((id, i) => Ok(S.Find("SpeechSeats", id), "DelMark", marks[i])).ToArray()); }
		[WebMethod] public int UpdateSpeechSeatInfo(int seatId, string desc, byte[] PWD) { return S.Change(() => Ok(S.Find("SpeechSeats", seatId), "Description", desc)); }
		[WebMethod] public DataSet SelectStudentByStuId(int stuId, byte[] PWD)
		{ return S.Read(() => S.Result("sp_select_StudentByStuId", Where("Students", "StuId", stuId), "StuId, StuNum, StuName, DeptName, JobName")); }
		/// <summary>The room's materials; an empty docNum/docName/other matches any, else a substring of DocNum/DocName/Pos.</summary>
		[WebMethod] public DataSet SelectSpeechDocInfo(int roomId, string docNum, string docName, string other, byte[] PWD)
		{
			return S.Read(() => S.Result("sp_select_SpeechDoc", Where("SpeechDocs", "PurviewId", roomId)
				.Where(r => S.Like(r["DocNum"], docNum) && S.Like(r["DocName"], docName) && S.Like(r["Pos"], other)), "DocId, DocNum, DocName, Pos, Nums, OutNums"));
		}
		[WebMethod] public DataSet SelectSpeechDocByDocId(int docId, byte[] PWD)
		{ return S.Read(() => S.Result("sp_select_SpeechDocByDocId", Where("SpeechDocs", "DocId", docId), "DocId, DocNum, DocName, Pos, Nums, OutNums")); }
		/// <summary>For 003's SpeechDocInfoFrm: adds a material of the room; the new DocId.</summary>
		[WebMethod] public int InsertSpeechDocInfo(int roomId, string docNum, string docName, string pos, int nums, byte[] PWD)
		{ return S.Change(() => Id(S.Add("SpeechDocs", "PurviewId", roomId, "DocNum", docNum, "DocName", docName, "Pos", pos, "Nums", nums))); }
		/// <summary>For 003's SpeechDocInfoFrm: 1 = updated, 0 = no such material.</summary>
		[WebMethod] public int UpdateSpeechDocInfo(int docId, string docNum, string docName, string pos, int nums, byte[] PWD)
		{ return S.Change(() => Ok(S.Find("SpeechDocs", docId), "DocNum", docNum, "DocName", docName, "Pos", pos, "Nums", nums)); }
		/// <summary>For 003's SpeechDocInfoFrm: per id 1 = deleted (with its borrow rows), 0 = no such material.</summary>
		[WebMethod] public int[] DeleteSpeechDocInfo(int[] docIds, byte[] PWD)
		{ return S.Change(() => docIds.Select(id => { S.Delete(Where("Borrows", "DocId", id)); return S.Delete(Where("SpeechDocs", "DocId", id)); }).ToArray()); }
		/// <summary>Check-in: the card takes the seat now; per doc 1 = lent (OutNums+1), 0 = not recorded.</summary>
		[WebMethod] public int[] UpdateSpeechInRoom(int seatId, string stuNum, int[] docIds, byte[] PWD)
		{
			return S.Change(() => {
				DataRow seat = S.Find("SpeechSeats", seatId), s = S.Student(stuNum);
				if (seat == null || s == null) return new int[docIds.Length];
				S.Set(seat, "StuId", s["StuId"], "InTime", DateTime.Now);
				return docIds.Select(id => {
					DataRow d = S.Find("SpeechDocs", id);
					if (d == null) return 0;
					d["OutNums"] = (int)d["OutNums"] + 1;
					return Id(S.Add("Borrows", "SpeechId", seatId, "DocId", id, "StuId", s["StuId"])) > 0 ? 1 : 0; }).ToArray(); });
		}
		[WebMethod] public DataSet SelectSpeechBorrowInfo(int seatId, byte[] PWD)
		{
			return S.Read(() => S.Result("sp_select_SpeechBorrowInfoBySpeechId", Where("Borrows", "SpeechId", seatId)
				.Select(b => S.Find("SpeechDocs", b["DocId"])).Where(d => d != null).ToList(), "DocId, DocNum, DocName, Pos"));
		}
		/// <summary>Check-out: frees the seat and returns its materials; 1 even with none, 0 = no such seat.</summary>
		[WebMethod] public int DeleteSpeechBorrowInfo(int seatId, byte[] PWD)
		{
			return S.Change(() => {
				foreach (DataRow b in Where("Borrows", "SpeechId", seatId).ToList())
				{
					DataRow d = S.Find("SpeechDocs", b["DocId"]);
					if (d != null && (int)d["OutNums"] > 0) d["OutNums"] = (int)d["OutNums"] - 1;
					b.Table.Rows.Remove(b);
				}
				return Ok(S.Find("SpeechSeats", seatId), "StuId", 0, "InTime", DBNull.Value); });
		}

		// 1G pay reasons
		[WebMethod] public DataSet SelectReason(int type, byte[] PWD)
		{ return S.Read(() => S.Result("sp_select_PayReason", Where("PayReasons", "Type", type), "PayReasonId, Reason, Type")); }
		[WebMethod] public int InsertPayReason(string reason, int type, byte[] PWD) { return S.Change(() => Id(S.Add("PayReasons", "Reason", reason, "Type", type))); }
		[WebMethod] public int RenameReason(int id, string reason, byte[] PWD) { return S.Change(() => Ok(S.Find("PayReasons", id), "Reason", reason)); }
		[WebMethod] public int DeleteReason(int id, byte[] PWD) { return S.Change(() => S.Delete(Where("PayReasons", "PayReasonId", id))); }

		// 1H janitor (door) records
		/// <summary>Stores each entry with OutTime now; per entry the new JanitorId.</summary>
		[WebMethod] public int[] InsertJanitorInfo(JanitorInfo[] infos, int areaId, int managerId, byte[] PWD)
		{
			return S.Change(() => infos.Select(j => { DataRow s = S.Student(j.StuNum);
				return Id(S.Add("Janitors", "PurviewId", areaId, "StuNum", s == null ? j.StuNum : s["StuNum"], "StuId", Id(s),
					"InTime", j.InTime, "OutTime", DateTime.Now, "MemoInfo", j.MemoInfo, "UserId", managerId)); }).ToArray());
		}
		/// <summary>Records of the area (any area when areaId &lt;= 0); empty filters match any; InTime within [begin, end].</summary>
		[WebMethod] public DataSet SelectJanitorInfo(int areaId, string stuNum, string stuName, string deptName, string jobName, DateTime begin, DateTime end, string opName, byte[] PWD)
		{
			return S.Read(() => S.Result("sp_select_Janitor", S.Rows("Janitors").Where(r => (areaId <= 0 || (int)r["PurviewId"] == areaId)
				&& S.Like(r["StuNum"], stuNum) && S.Like(S.Get(r, "StuName"), stuName) && S.Like(S.Get(r, "DeptName"), deptName)
				&& S.Like(S.Get(r, "JobName"), jobName) && S.Like(S.Get(r, "Name"), opName) && S.In(r["InTime"], begin, end)),
				"JanitorId, StuNum, StuName, Sex, DeptName, JobName, InTime, OutTime, UserName=Name, MemoInfo, PurviewName"));
		}
		[WebMethod] public int DeleteJanitorInfo(int[] janitorIds, byte[] PWD) { return S.Change(() => S.Delete(S.Rows("Janitors").Where(r => janitorIds.Contains((int)r[0])))); }
	}
}

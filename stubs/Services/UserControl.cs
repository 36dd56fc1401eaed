// Stand-in for UserWebService.asmx (class UserControl), the staff/card-holder web service that 007 calls (its server is not in the suite).
// Written from its callers; keeps its data in the shared Store (Users, Depts, Jobs, Students, Company).
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Web.Services;
using System.Xml.Serialization;
using S = UnionStubs.Store;

namespace UnionStubs
{
	/// <summary>UserWebService's UserInfo (its own field names; SysManagerService's UserInfo is another class).</summary>
	[XmlType("UserInfo", Namespace = "http://tempuri.org/")]
	public class WebUserInfo
	{
		public int UserID;
		public string Name, Sex;
		public int DeptID;
		public short JobID;
		public string OfficePhone, HomePhone, Mobile, BP, HomeAddress, OfficeAddress, Email, Nick, ManageArea, Rank, Nation, NativePlace, BirthDay, BeginWorkTime, InPary, Edulevel, NowWorkTime;
		public byte[] Picture;
	}

	public class UserControl : WebService
	{
		static int Ok(DataRow r, params object[] pairs) { if (r == null) return 0; S.Set(r, pairs); return 1; }
		static IEnumerable<DataRow> Users(int deptId) { return S.Rows("Users").Where(r => (int)r["DeptId"] == deptId); }

		/// <summary>Teachers and managers: the UserId whose LoginName and LoginKey (the password's bytes) match, else 0.</summary>
		[WebMethod] public int CheckUserValid(string loginName, string password)
		{
			string login = (loginName ?? "").Trim();
			return S.Read(() => S.Rows("Users").Where(r => login.Length > 0 && string.Equals(((string)r["LoginName"]).Trim(), login, StringComparison.OrdinalIgnoreCase)
				&& S.Same(r["LoginKey"], Encoding.Default.GetBytes(password ?? ""))).Select(r => (int)r[0]).FirstOrDefault());
		}
		/// <summary>Card holders (lost cards too): the StuId when the card password matches, else 0.</summary>
		[WebMethod] public int CheckStuLogin(string stuNum, byte[] key)
		{ return S.Read(() => { DataRow s = S.Student(stuNum); return s != null && S.Same(s["StuKey"], key) ? (int)s[0] : 0; }); }
		[WebMethod] public DataSet GetComanpyInfo() { return S.Read(() => S.Result("sp_select_CompanyInfo", S.Rows("Company"), "CompanyId, Address, Phone, Fax")); }
		[WebMethod] public DataSet GetAllDeptInfo(int kind, int deptId) { return new IdCardService().SelectDeptInfo(kind, deptId, null); }
		[WebMethod] public DataSet GetAllJobInfo(int kind, int jobId) { return new IdCardService().SelectJobInfo(kind, jobId, null); }
		/// <summary>The staff departments (the mail address book).</summary>
		[WebMethod] public DataSet GetDepartment() { return S.Read(() => S.Result("Department", S.Rows("Depts").Where(r => (int)r["Kind"] == 0), "DeptId, DeptName")); }
		[WebMethod] public DataSet GetUsers(int deptId) { return S.Read(() => S.Result("Users", Users(deptId), "UserId, Name")); }
		[WebMethod] public DataSet GetUserInfoByDept(int deptId)
		{ return S.Read(() => S.Result("sp_select_UserByDeptId", Users(deptId), "UserId, Name, Sex, JobName, OfficePhone, Mobile, Email")); }
		/// <summary>The user's record, or null when there is none.</summary>
		[WebMethod] public WebUserInfo GetUserBasicInfo(int userId)
		{
			return S.Read(() => {
				DataRow r = S.Find("Users", userId);
				Func<string, string> s = c => (string)r[c];
				return r == null ? null : new WebUserInfo { UserID = userId, Name = s("Name"), Sex = s("Sex"), DeptID = (int)r["DeptId"], JobID = (short)(int)r["JobId"],
					OfficePhone = s("OfficePhone"), HomePhone = s("HomePhone"), Mobile = s("Mobile"), BP = s("Bp"), HomeAddress = s("HomeAddress"), OfficeAddress = s("OfficeAddress"),
					Email = s("Email"), Nick = s("Nick"), ManageArea = s("ManageArea"), Rank = s("Rank"), Nation = s("Nation"), NativePlace = s("NativePlace"), BirthDay = s("BirthDay"),
					BeginWorkTime = s("BeginWorkTime"), InPary = s("InParty"), Edulevel = s("EduLevel"), NowWorkTime = s("NowWorkTime"), Picture = (byte[])r["Picture"] };
			});
		}
		/// <summary>Updates the record by UserID (not the login or the picture).</summary>
		[WebMethod] public bool ModifyUserInfo(WebUserInfo u)
		{
			return S.Change(() => Ok(S.Find("Users", u.UserID), "Name", u.Name, "Sex", u.Sex, "DeptId", u.DeptID, "JobId", (int)u.JobID, "OfficePhone", u.OfficePhone,
				"HomePhone", u.HomePhone, "Mobile", u.Mobile, "Bp", u.BP, "HomeAddress", u.HomeAddress, "OfficeAddress", u.OfficeAddress, "Email", u.Email, "Nick", u.Nick,
				"ManageArea", u.ManageArea, "Rank", u.Rank, "Nation", u.Nation, "NativePlace", u.NativePlace, "BirthDay", u.BirthDay, "BeginWorkTime", u.BeginWorkTime,
				"InParty", u.InPary, "EduLevel", u.Edulevel, "NowWorkTime", u.NowWorkTime) == 1);
		}
		/// <summary>userId when oldKey was the login key and newKey now is, else 0.</summary>
		[WebMethod] public int ModifyUserLoginInfo(int userId, byte[] oldKey, byte[] newKey)
		{
			return S.Change(() => { DataRow r = S.Find("Users", userId); return r != null && S.Same(r["LoginKey"], oldKey) && Ok(r, "LoginKey", newKey) == 1 ? userId : 0; });
		}
		[WebMethod] public int UpdateUserPicture(int userId, byte[] picture) { return S.Change(() => Ok(S.Find("Users", userId), "Picture", picture)); }
		[WebMethod] public DataSet StuGetSelfBalance(string stuNum)
		{ return S.Read(() => S.Result("sp_select_StuBalance", S.Rows("Students").Where(r => r == S.Student(stuNum)), "StuId, StuNum, StuName, Balance")); }
	}
}

// Stand-in for OwnWorkService.asmx, the personal address-book web service that 007 calls (its server is not in the suite).
// Written from its callers; keeps its data in the shared Store (Persons, one row per contact of a user).
using System;
using System.Data;
using System.Linq;
using System.Web.Services;
using S = UnionStubs.Store;

namespace UnionStubs
{
	public class PersonInfo
	{
		public int PersonID, UserID;
		public string Name, sex, job, CompanyName, CompanyAddress, CompanyHomePage, HomeAddress, OfficePhone, HomePhone, Mobile, Bp, EMail;
	}

	public class OwnWorkService : WebService
	{
		static object[] Fields(PersonInfo p)
		{
			return new object[] { "Name", p.Name, "Sex", p.sex, "Job", p.job, "CompanyName", p.CompanyName, "CompanyAddress", p.CompanyAddress, "CompanyHomePage", p.CompanyHomePage,
				"HomeAddress", p.HomeAddress, "OfficePhone", p.OfficePhone, "HomePhone", p.HomePhone, "Mobile", p.Mobile, "Bp", p.Bp, "Email", p.EMail };
		}

		[WebMethod] public DataSet GetOwnCommByUserId(int userId)
		{ return S.Read(() => S.Result("sp_select_OwnCommInfoByUserId", S.Rows("Persons").Where(r => (int)r["UserId"] == userId), "PersonId, Name, Sex, Job, BP=Bp, Mobile, EMail=Email")); }
		[WebMethod] public DataSet GetSpecialPersonCommInfo(int personId)
		{
			return S.Read(() => S.Result("sp_select_PersonName", S.Rows("Persons").Where(r => (int)r[0] == personId),
				"PersonId, Name, Sex, Job, CompanyName, CompanyAddress, CompanyHomePage, HomeAddress, OfficePhone, HomePhone, Mobile, Bp, Email"));
		}
		/// <summary>Adds a contact of p.UserID; returns its PersonId.</summary>
		[WebMethod] public int AppendPersonCommInfo(PersonInfo p) { return S.Change(() => (int)S.Add("Persons", new object[] { "UserId", p.UserID }.Concat(Fields(p)).ToArray())[0]); }
		/// <summary>1 when the contact p.PersonID is updated, 0 when there is none.</summary>
		[WebMethod] public int UpdatePersonCommInfo(PersonInfo p)
		{ return S.Change(() => { DataRow r = S.Find("Persons", p.PersonID); if (r == null) return 0; S.Set(r, Fields(p)); return 1; }); }
		[WebMethod] public bool DeletePersonCommInfo(int personId) { return S.Change(() => S.Delete(S.Rows("Persons").Where(r => (int)r[0] == personId)) > 0); }
	}
}

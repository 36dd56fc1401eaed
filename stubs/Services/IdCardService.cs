// Stand-in for IdCardService.asmx, the card-holder / department / job web service that 002-007 call (its server is not in the suite).
// Written from its callers; keeps its data in the shared Store. PWD is ignored.
using System;
using System.Data;
using System.Linq;
using System.Web.Services;
using S = UnionStubs.Store;

namespace UnionStubs
{
	public class IdCardService : WebService
	{
		/// <summary>The card by StuNum (any case; lost cards too), or by stuId when stuNum is empty.</summary>
		[WebMethod] public DataSet SelectStudent(int type, string stuNum, int stuId, byte[] PWD)
		{
			return S.Read(() => S.Result("sp_select_Student", S.Rows("Students").Where(r => (stuNum ?? "").Trim().Length > 0 ? r == S.Student(stuNum) : (int)r[0] == stuId),
				"StuId, StuNum, StuName, Sex, Age, DeptId, DeptName, JobId, JobName, Address, Phone, Mobile, Bp, HomePage, Email, Balance, Resume, DelMark, StuKey"));
		}
		/// <summary>deptId -1: all departments of the kind (0 staff, 1 card holders); else that one whatever its kind.</summary>
		[WebMethod] public DataSet SelectDeptInfo(int kind, int deptId, byte[] PWD)
		{
			return S.Read(() => S.Result("sp_select_DeptInfo", S.Rows("Depts").Where(r => deptId == -1 ? (int)r["Kind"] == kind : (int)r[0] == deptId), "DeptId, DeptName, Description"));
		}
		[WebMethod] public DataSet SelectJobInfo(int kind, int jobId, byte[] PWD)
		{
			return S.Read(() => S.Result("sp_select_JobInfo", S.Rows("Jobs").Where(r => jobId == -1 ? (int)r["Kind"] == kind : (int)r[0] == jobId), "JobId, JobName, Description, Priority"));
		}
		[WebMethod] public int InsertDeptInfo(int kind, string name, string desc, byte[] PWD)
		{ return S.Change(() => (int)S.Add("Depts", "DeptName", name, "Description", desc, "Kind", kind)[0]); }
		[WebMethod] public int InsertJobInfo(int kind, string name, string desc, byte[] PWD)
		{ return S.Change(() => (int)S.Add("Jobs", "JobName", name, "Description", desc, "Kind", kind)[0]); }
		static int Ok(DataRow r, params object[] pairs) { if (r == null) return 0; S.Set(r, pairs); return 1; }
		[WebMethod] public int UpdateLossStudent(string stuNum, int delMark, byte[] PWD) { return S.Change(() => Ok(S.Student(stuNum), "DelMark", delMark)); }
		/// <summary>By StuNum; only the fields a card holder edits himself.</summary>
		[WebMethod] public int UpdateStudentSelf(StudentInfo info, byte[] PWD)
		{
			return S.Change(() => Ok(S.Student(info.StuNum), "StuName", info.StuName, "Sex", info.Sex, "Address", info.Address, "Age", info.Age, "Bp", info.Bp,
				"Phone", info.Phone, "Mobile", info.Mobile, "Email", info.Email, "Resume", info.Resume, "HomePage", info.HomePage));
		}
		[WebMethod] public int UpdateStuPwdSelf(string stuNum, byte[] newKey, byte[] masterPwd) { return S.Change(() => Ok(S.Student(stuNum), "StuKey", newKey)); }
	}
}

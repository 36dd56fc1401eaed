// Stand-in for DatePlanService.asmx, the personal schedule web service that 007 calls (its server is not in the suite; 007 holds only the proxy).
// Written from 007's proxy and its callers; keeps its data in the shared Store (DatePlans; State 0 to do, 1 done, 2 deleted).
using System;
using System.Data;
using System.Linq;
using System.Web.Services;
using S = UnionStubs.Store;

namespace UnionStubs
{
	public class DatePlanService : WebService
	{
		static int Ok(int planId, params object[] pairs)
		{ return S.Change(() => { DataRow r = S.Find("DatePlans", planId); if (r == null) return 0; S.Set(r, pairs); return 1; }); }

		[WebMethod] public DataSet DatePlanAll() { return S.Read(() => S.Result("DatePlan", S.Rows("DatePlans"), "PlanId, UserId, Subject, DateFrom, DateTo, State")); }
		/// <summary>The user's plans: Type 0 to do, 1 done, 2 all (deleted ones too); exactly PlanId, Subject, DateFrom, DateTo, State.</summary>
		[WebMethod] public DataSet DatePlanBasic(int UserId, int Type)
		{
			return S.Read(() => S.Result("DatePlan", S.Rows("DatePlans").Where(r => (int)r["UserId"] == UserId && (Type == 2 || (int)r["State"] == Type)),
				"PlanId, Subject, DateFrom, DateTo, State"));
		}
		[WebMethod] public DataSet DatePlanInfo(int PlanId)
		{ return S.Read(() => S.Result("DatePlan", S.Rows("DatePlans").Where(r => (int)r[0] == PlanId), "PlanId, State, Subject, DateFrom, DateTo, Content, UserId")); }
		[WebMethod] public int MarkPlanDeleted(int PlanId) { return Ok(PlanId, "State", 2); }
		[WebMethod] public int MarkPlan(int PlanId, int State) { return Ok(PlanId, "State", State); }
		[WebMethod] public int UpdatePlan(int PlanId, string DateFrom, string DateTo, string Subject, string Content)
		{ return Ok(PlanId, "DateFrom", DateFrom, "DateTo", DateTo, "Subject", Subject, "Content", Content); }
		/// <summary>Adds a plan to do; returns its PlanId.</summary>
		[WebMethod] public int AddPlan(int UserId, string DateFrom, string DateTo, string Subject, string Content)
		{ return S.Change(() => (int)S.Add("DatePlans", "UserId", UserId, "DateFrom", DateFrom, "DateTo", DateTo, "Subject", Subject, "Content", Content, "State", 0)[0]); }
		/// <summary>The user's plans still to do.</summary>
		[WebMethod] public DataSet GetPlanBreviary(int UserId)
		{ return S.Read(() => S.Result("DatePlan", S.Rows("DatePlans").Where(r => (int)r["UserId"] == UserId && (int)r["State"] == 0), "PlanId, Subject, DateFrom, DateTo")); }
	}
}

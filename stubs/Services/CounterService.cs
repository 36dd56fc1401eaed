// Stand-in for CounterService.asmx, the visit counter of the web site 007 (its server is not in the suite); keeps the count in the shared Store.
using System.Data;
using System.Web.Services;
using S = UnionStubs.Store;

namespace UnionStubs
{
	public class CounterService : WebService
	{
		/// <summary>Counts one visit; returns the visits so far.</summary>
		[WebMethod] public int InsertCounter()
		{
			return S.Change(() => { DataRow r = S.Find("Counter", 1) ?? S.Add("Counter"); r["Count"] = (int)r["Count"] + 1; return (int)r["Count"]; });
		}
	}
}

using System.Data;
using System.Web.Services;
using System.Web.Services.Protocols;

namespace SysManager.IdCardService
{
	/// <summary>
	/// Client proxy (wsdl.exe style) of IdCardService.asmx: only the methods 003 calls.
	/// </summary>
	[WebServiceBinding(Name="IdCardServiceSoap", Namespace="http://tempuri.org/")]
	public class IdCardService : SoapHttpClientProtocol
	{
		[SoapDocumentMethod("http://tempuri.org/SelectDeptInfo", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
		public DataSet SelectDeptInfo(int kind, int deptId, byte[] PWD)
		{
			return (DataSet)this.Invoke("SelectDeptInfo", new object[] {kind, deptId, PWD})[0];
		}
		[SoapDocumentMethod("http://tempuri.org/SelectJobInfo", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
		public DataSet SelectJobInfo(int kind, int jobId, byte[] PWD)
		{
			return (DataSet)this.Invoke("SelectJobInfo", new object[] {kind, jobId, PWD})[0];
		}
		[SoapDocumentMethod("http://tempuri.org/InsertDeptInfo", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
		public int InsertDeptInfo(int kind, string name, string desc, byte[] PWD)
		{
			return (int)this.Invoke("InsertDeptInfo", new object[] {kind, name, desc, PWD})[0];
		}
		[SoapDocumentMethod("http://tempuri.org/InsertJobInfo", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
		public int InsertJobInfo(int kind, string name, string desc, byte[] PWD)
		{
			return (int)this.Invoke("InsertJobInfo", new object[] {kind, name, desc, PWD})[0];
		}
	}
}

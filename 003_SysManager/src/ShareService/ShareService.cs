using System.Data;
using System.Web.Services;
using System.Web.Services.Protocols;

namespace SysManager.ShareService
{
	/// <summary>
	/// Client proxy (wsdl.exe style) of ShareService.asmx: only the methods 003 calls.
	/// </summary>
	[WebServiceBinding(Name="ShareServiceSoap", Namespace="http://tempuri.org/")]
	public class ShareService : SoapHttpClientProtocol
	{
		[SoapDocumentMethod("http://tempuri.org/GetManagersByPurviewId", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
		public DataSet GetManagersByPurviewId(int roomId, byte[] PWD)
		{
			return (DataSet)this.Invoke("GetManagersByPurviewId", new object[] {roomId, PWD})[0];
		}
		[SoapDocumentMethod("http://tempuri.org/CheckPwd", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
		public DataSet CheckPwd(int userId, byte[] key, byte[] PWD)
		{
			return (DataSet)this.Invoke("CheckPwd", new object[] {userId, key, PWD})[0];
		}
		[SoapDocumentMethod("http://tempuri.org/GetUserByPurviewId", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
		public DataSet GetUserByPurviewId(int purviewId, byte[] PWD)
		{
			return (DataSet)this.Invoke("GetUserByPurviewId", new object[] {purviewId, PWD})[0];
		}
	}
}

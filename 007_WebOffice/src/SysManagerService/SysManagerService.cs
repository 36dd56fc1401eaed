namespace WebOffice.SysManagerService {
	using System.Data;

	/// <summary>SOAP client for SysManagerService (wsdl.exe style, the methods 007 calls).</summary>
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Web.Services.WebServiceBindingAttribute(Name="SysManagerServiceSoap", Namespace="http://tempuri.org/")]
	public class SysManagerService : System.Web.Services.Protocols.SoapHttpClientProtocol {

		public SysManagerService() {
			this.Url = "http://127.0.0.1/UnionService/SysManagerService.asmx";
		}

		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SelectOneInfo", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
		public int SelectOneInfo(byte[] regCode) {
			object[] results = this.Invoke("SelectOneInfo", new object[] {regCode});
			return ((int)(results[0]));
		}

		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SelectSubPurview", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
		public DataSet SelectSubPurview(int parentId, byte[] PWD) {
			object[] results = this.Invoke("SelectSubPurview", new object[] {parentId, PWD});
			return ((DataSet)(results[0]));
		}

		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SelectSpeechDocInfo", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
		public DataSet SelectSpeechDocInfo(int roomId, string docNum, string docName, string other, byte[] PWD) {
			object[] results = this.Invoke("SelectSpeechDocInfo", new object[] {roomId, docNum, docName, other, PWD});
			return ((DataSet)(results[0]));
		}
	}
}

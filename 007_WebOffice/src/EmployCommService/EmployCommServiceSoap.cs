namespace WebOffice.EmployCommService {
	using System.Data;

	/// <summary>SOAP client for EmployCommService (wsdl.exe style, the methods 007 calls).</summary>
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Web.Services.WebServiceBindingAttribute(Name="EmployCommServiceSoap", Namespace="http://tempuri.org/")]
	public class EmployCommService : System.Web.Services.Protocols.SoapHttpClientProtocol {

		public EmployCommService() {
			this.Url = "http://127.0.0.1/UnionService/EmployCommService.asmx";
		}

		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/CheckManagerPower", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
		public int CheckManagerPower(int purviewId, int userId) {
			object[] results = this.Invoke("CheckManagerPower", new object[] {purviewId, userId});
			return ((int)(results[0]));
		}

		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/InsertShareFileType", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
		public int InsertShareFileType(string name) {
			object[] results = this.Invoke("InsertShareFileType", new object[] {name});
			return ((int)(results[0]));
		}

		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/DeleteShareFileType", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
		public int DeleteShareFileType(int cd) {
			object[] results = this.Invoke("DeleteShareFileType", new object[] {cd});
			return ((int)(results[0]));
		}
	}
}

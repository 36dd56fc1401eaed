namespace WebOffice.OwnWorkService {
	using System.Data;

	/// <summary>SOAP client for OwnWorkService (wsdl.exe style, the methods 007 calls).</summary>
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Web.Services.WebServiceBindingAttribute(Name="OwnWorkServiceSoap", Namespace="http://tempuri.org/")]
	public class OwnWorkService : System.Web.Services.Protocols.SoapHttpClientProtocol {

		public OwnWorkService() {
			this.Url = "http://127.0.0.1/UnionService/OwnWorkService.asmx";
		}

		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetOwnCommByUserId", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
		public DataSet GetOwnCommByUserId(int userId) {
			object[] results = this.Invoke("GetOwnCommByUserId", new object[] {userId});
			return ((DataSet)(results[0]));
		}

		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetSpecialPersonCommInfo", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
		public DataSet GetSpecialPersonCommInfo(int personId) {
			object[] results = this.Invoke("GetSpecialPersonCommInfo", new object[] {personId});
			return ((DataSet)(results[0]));
		}

		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/AppendPersonCommInfo", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
		public int AppendPersonCommInfo(PersonInfo p) {
			object[] results = this.Invoke("AppendPersonCommInfo", new object[] {p});
			return ((int)(results[0]));
		}

		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/UpdatePersonCommInfo", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
		public int UpdatePersonCommInfo(PersonInfo p) {
			object[] results = this.Invoke("UpdatePersonCommInfo", new object[] {p});
			return ((int)(results[0]));
		}

		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/DeletePersonCommInfo", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
		public bool DeletePersonCommInfo(int personId) {
			object[] results = this.Invoke("DeletePersonCommInfo", new object[] {personId});
			return ((bool)(results[0]));
		}
	}

	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
	public class PersonInfo {
		public int PersonID;
		public int UserID;
		public string Name;
		public string sex;
		public string job;
		public string CompanyName;
		public string CompanyAddress;
		public string CompanyHomePage;
		public string HomeAddress;
		public string OfficePhone;
		public string HomePhone;
		public string Mobile;
		public string Bp;
		public string EMail;
	}
}

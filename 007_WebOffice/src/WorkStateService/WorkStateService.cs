namespace WebOffice.WorkStateService {
	using System.Data;

	/// <summary>SOAP client for WorkStateService (wsdl.exe style, the methods 007 calls).</summary>
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Web.Services.WebServiceBindingAttribute(Name="WorkStateServiceSoap", Namespace="http://tempuri.org/")]
	public class WorkStateService : System.Web.Services.Protocols.SoapHttpClientProtocol {

		public WorkStateService() {
			this.Url = "http://127.0.0.1/UnionService/WorkStateService.asmx";
		}

		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SelectWorkStateForList", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
		public DataSet SelectWorkStateForList(int type) {
			object[] results = this.Invoke("SelectWorkStateForList", new object[] {type});
			return ((DataSet)(results[0]));
		}

		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SelectWorkInfoDetail", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
		public DataSet SelectWorkInfoDetail(int workId) {
			object[] results = this.Invoke("SelectWorkInfoDetail", new object[] {workId});
			return ((DataSet)(results[0]));
		}

		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/InsertIntoWorkState", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
		public int InsertIntoWorkState(WorkState s, byte[] loginKey) {
			object[] results = this.Invoke("InsertIntoWorkState", new object[] {s, loginKey});
			return ((int)(results[0]));
		}

		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/InsertWorkState2", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
		public int InsertWorkState2(WorkState s) {
			object[] results = this.Invoke("InsertWorkState2", new object[] {s});
			return ((int)(results[0]));
		}

		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/UpdateWorkStateInfo", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
		public int UpdateWorkStateInfo(WorkState s) {
			object[] results = this.Invoke("UpdateWorkStateInfo", new object[] {s});
			return ((int)(results[0]));
		}

		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/DeleteWorkState", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
		public int DeleteWorkState(int[] workIds) {
			object[] results = this.Invoke("DeleteWorkState", new object[] {workIds});
			return ((int)(results[0]));
		}
	}

	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
	public class WorkState {
		public int WorkID;
		public string Caption;
		public string Content;
		public string Editer;
		public string EditOffice;
		public int Type;
	}
}

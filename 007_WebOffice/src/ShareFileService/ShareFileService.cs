namespace WebOffice.ShareFileService {
	using System.Data;

	/// <summary>SOAP client for ShareFileService (wsdl.exe style, the methods 007 calls).</summary>
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Web.Services.WebServiceBindingAttribute(Name="ShareFileServiceSoap", Namespace="http://tempuri.org/")]
	public class ShareFileService : System.Web.Services.Protocols.SoapHttpClientProtocol {

		public ShareFileService() {
			this.Url = "http://127.0.0.1/UnionService/ShareFileService.asmx";
		}

		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetShareFileTypeInfo", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
		public DataSet GetShareFileTypeInfo() {
			object[] results = this.Invoke("GetShareFileTypeInfo", new object[0]);
			return ((DataSet)(results[0]));
		}

		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/ChooseShareFile", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
		public DataSet ChooseShareFile(string name, int type, string provide, System.DateTime begin, System.DateTime end, int state) {
			object[] results = this.Invoke("ChooseShareFile", new object[] {name, type, provide, begin, end, state});
			return ((DataSet)(results[0]));
		}

		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetShareFileDetailInfo", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
		public DataSet GetShareFileDetailInfo(int fileId) {
			object[] results = this.Invoke("GetShareFileDetailInfo", new object[] {fileId});
			return ((DataSet)(results[0]));
		}

		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/AppendShareFileInfo", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
		public bool AppendShareFileInfo(ShareFileInfo f) {
			object[] results = this.Invoke("AppendShareFileInfo", new object[] {f});
			return ((bool)(results[0]));
		}

		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/ModifyShareFileInfo", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
		public bool ModifyShareFileInfo(ShareFileInfo f) {
			object[] results = this.Invoke("ModifyShareFileInfo", new object[] {f});
			return ((bool)(results[0]));
		}

		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/PublishShareFile", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
		public int PublishShareFile(int fileId, int state) {
			object[] results = this.Invoke("PublishShareFile", new object[] {fileId, state});
			return ((int)(results[0]));
		}

		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/DeleteShareFileInfo", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
		public int DeleteShareFileInfo(int[] fileIds) {
			object[] results = this.Invoke("DeleteShareFileInfo", new object[] {fileIds});
			return ((int)(results[0]));
		}
	}

	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
	public class ShareFileInfo {
		public int FileID;
		public string Name;
		public int Type;
		public string Provide;
		public string Content;
		public int State;
		public string Accessory;
	}
}

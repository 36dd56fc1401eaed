namespace WebOffice.EMail {
	using System.Data;

	/// <summary>SOAP client for EMailService (wsdl.exe style, the methods 007 calls).</summary>
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Web.Services.WebServiceBindingAttribute(Name="EMailServiceSoap", Namespace="http://tempuri.org/")]
	public class EMailService : System.Web.Services.Protocols.SoapHttpClientProtocol {

		public EMailService() {
			this.Url = "http://127.0.0.1/UnionService/EMailService.asmx";
		}

		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetReceivedCount", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
		public int GetReceivedCount(int ReceiverId) {
			object[] results = this.Invoke("GetReceivedCount", new object[] {ReceiverId});
			return ((int)(results[0]));
		}

		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetReceivedNewCount", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
		public int GetReceivedNewCount(int ReceiverId) {
			object[] results = this.Invoke("GetReceivedNewCount", new object[] {ReceiverId});
			return ((int)(results[0]));
		}

		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetSentCount", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
		public int GetSentCount(int SenderId) {
			object[] results = this.Invoke("GetSentCount", new object[] {SenderId});
			return ((int)(results[0]));
		}

		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetDraftCount", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
		public int GetDraftCount(int SenderId) {
			object[] results = this.Invoke("GetDraftCount", new object[] {SenderId});
			return ((int)(results[0]));
		}

		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetDeletedCount", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
		public int GetDeletedCount(int UserId) {
			object[] results = this.Invoke("GetDeletedCount", new object[] {UserId});
			return ((int)(results[0]));
		}

		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetDeletedNewCount", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
		public int GetDeletedNewCount(int UserId) {
			object[] results = this.Invoke("GetDeletedNewCount", new object[] {UserId});
			return ((int)(results[0]));
		}

		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetReceivedMailPartInfo", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
		public DataSet GetReceivedMailPartInfo(int UserNo, int StartRecord, int Count) {
			object[] results = this.Invoke("GetReceivedMailPartInfo", new object[] {UserNo, StartRecord, Count});
			return ((DataSet)(results[0]));
		}

		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetSendMailPartInfo", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
		public DataSet GetSendMailPartInfo(int UserNo, int StartRecord, int Count) {
			object[] results = this.Invoke("GetSendMailPartInfo", new object[] {UserNo, StartRecord, Count});
			return ((DataSet)(results[0]));
		}

		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetDraftMailPartInfo", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
		public DataSet GetDraftMailPartInfo(int SenderNo, int StartRecord, int Count) {
			object[] results = this.Invoke("GetDraftMailPartInfo", new object[] {SenderNo, StartRecord, Count});
			return ((DataSet)(results[0]));
		}

		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetDeletedMailPartInfo", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
		public DataSet GetDeletedMailPartInfo(int UserNo, int StartRecord, int Count) {
			object[] results = this.Invoke("GetDeletedMailPartInfo", new object[] {UserNo, StartRecord, Count});
			return ((DataSet)(results[0]));
		}

		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetReceivedMailDetailInfo", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
		public DataSet GetReceivedMailDetailInfo(int ReceivedID) {
			object[] results = this.Invoke("GetReceivedMailDetailInfo", new object[] {ReceivedID});
			return ((DataSet)(results[0]));
		}

		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetSendMailDetailInfo", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
		public DataSet GetSendMailDetailInfo(int SendedID) {
			object[] results = this.Invoke("GetSendMailDetailInfo", new object[] {SendedID});
			return ((DataSet)(results[0]));
		}

		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetDraftMailDetailInfo", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
		public DataSet GetDraftMailDetailInfo(int SenderNo, int DraftNo) {
			object[] results = this.Invoke("GetDraftMailDetailInfo", new object[] {SenderNo, DraftNo});
			return ((DataSet)(results[0]));
		}

		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SendMail", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
		public int SendMail(int SenderId, string Receivers, string Subject, string Copyto, string Content, short Priority, string FilePath, string[] ToIds, string[] NewAccessories, bool WillSave) {
			object[] results = this.Invoke("SendMail", new object[] {SenderId, Receivers, Subject, Copyto, Content, Priority, FilePath, ToIds, NewAccessories, WillSave});
			return ((int)(results[0]));
		}

		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SendMailWithoutAcc", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
		public int SendMailWithoutAcc(int SenderId, string Receivers, string Subject, string Copyto, string Content, short Priority, string[] ToIds, bool WillSave) {
			object[] results = this.Invoke("SendMailWithoutAcc", new object[] {SenderId, Receivers, Subject, Copyto, Content, Priority, ToIds, WillSave});
			return ((int)(results[0]));
		}

		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/EditDraft", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
		public int EditDraft(int DraftId, string Receivers, string Subject, string Copyto, string Content, short Priority, string FilePath) {
			object[] results = this.Invoke("EditDraft", new object[] {DraftId, Receivers, Subject, Copyto, Content, Priority, FilePath});
			return ((int)(results[0]));
		}

		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SaveDraft", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
		public int SaveDraft(int SenderId, string Receivers, string Subject, string Copyto, string Content, short Priority, string FilePath) {
			object[] results = this.Invoke("SaveDraft", new object[] {SenderId, Receivers, Subject, Copyto, Content, Priority, FilePath});
			return ((int)(results[0]));
		}

		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/TransferMail", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
		public int TransferMail(int BoxId, string MailId) {
			object[] results = this.Invoke("TransferMail", new object[] {BoxId, MailId});
			return ((int)(results[0]));
		}

		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/DeleteMail", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
		public bool DeleteMail(int BoxId, string MailId) {
			object[] results = this.Invoke("DeleteMail", new object[] {BoxId, MailId});
			return ((bool)(results[0]));
		}

		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/ClearBox", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
		public bool ClearBox(int BoxId, int UserId) {
			object[] results = this.Invoke("ClearBox", new object[] {BoxId, UserId});
			return ((bool)(results[0]));
		}

		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/RevertMail", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
		public bool RevertMail(string BoxId, string MailId) {
			object[] results = this.Invoke("RevertMail", new object[] {BoxId, MailId});
			return ((bool)(results[0]));
		}

		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/DeleteFromGarbage", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
		public int DeleteFromGarbage(string MailId, string MailBox) {
			object[] results = this.Invoke("DeleteFromGarbage", new object[] {MailId, MailBox});
			return ((int)(results[0]));
		}

		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetMailAccessories", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
		public string GetMailAccessories(string MailId, string MailBox) {
			object[] results = this.Invoke("GetMailAccessories", new object[] {MailId, MailBox});
			return ((string)(results[0]));
		}
	}
}

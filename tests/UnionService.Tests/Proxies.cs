// Test-side SOAP proxies (wsdl.exe style) for the hosted /UnionService EMailService and CommonInfoService: only the
// web methods the tests call, parameter names as the server declares them.
using System;
using System.Data;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

[WebServiceBinding(Name = "EMailServiceSoap", Namespace = Ns.T)]
public class EMail : SoapHttpClientProtocol
{
	public EMail() { Url = Ns.Base + "EMailService.asmx"; }
	object Call(string m, params object[] a) { return Invoke(m, a)[0]; }

	[SoapDocumentMethod(Ns.T + "GetReceivedCount")] public int GetReceivedCount(int ReceiverId) { return (int)Call("GetReceivedCount", ReceiverId); }
	[SoapDocumentMethod(Ns.T + "GetReceivedNewCount")] public int GetReceivedNewCount(int ReceiverId) { return (int)Call("GetReceivedNewCount", ReceiverId); }
	[SoapDocumentMethod(Ns.T + "GetSentCount")] public int GetSentCount(int SenderId) { return (int)Call("GetSentCount", SenderId); }
	[SoapDocumentMethod(Ns.T + "GetDraftCount")] public int GetDraftCount(int SenderId) { return (int)Call("GetDraftCount", SenderId); }
	[SoapDocumentMethod(Ns.T + "GetDeletedCount")] public int GetDeletedCount(int UserId) { return (int)Call("GetDeletedCount", UserId); }
	[SoapDocumentMethod(Ns.T + "GetDeletedNewCount")] public int GetDeletedNewCount(int UserId) { return (int)Call("GetDeletedNewCount", UserId); }
	[SoapDocumentMethod(Ns.T + "GetReceivedMailPartInfo")] public DataSet GetReceivedMailPartInfo(int UserNo, int StartRecord, int Count) { return (DataSet)Call("GetReceivedMailPartInfo", UserNo, StartRecord, Count); }
	[SoapDocumentMethod(Ns.T + "GetSendMailPartInfo")] public DataSet GetSendMailPartInfo(int UserNo, int StartRecord, int Count) { return (DataSet)Call("GetSendMailPartInfo", UserNo, StartRecord, Count); }
	[SoapDocumentMethod(Ns.T + "GetDraftMailPartInfo")] public DataSet GetDraftMailPartInfo(int SenderNo, int StartRecord, int Count) { return (DataSet)Call("GetDraftMailPartInfo", SenderNo, StartRecord, Count); }
	[SoapDocumentMethod(Ns.T + "GetDeletedMailPartInfo")] public DataSet GetDeletedMailPartInfo(int UserNo, int StartRecord, int Count) { return (DataSet)Call("GetDeletedMailPartInfo", UserNo, StartRecord, Count); }
	[SoapDocumentMethod(Ns.T + "GetReceivedMailDetailInfo")] public DataSet GetReceivedMailDetailInfo(int ReceivedID) { return (DataSet)Call("GetReceivedMailDetailInfo", ReceivedID); }
	[SoapDocumentMethod(Ns.T + "GetSendMailDetailInfo")] public DataSet GetSendMailDetailInfo(int SendedID) { return (DataSet)Call("GetSendMailDetailInfo", SendedID); }
	[SoapDocumentMethod(Ns.T + "GetDraftMailDetailInfo")] public DataSet GetDraftMailDetailInfo(int SenderNo, int DraftNo) { return (DataSet)Call("GetDraftMailDetailInfo", SenderNo, DraftNo); }
	[SoapDocumentMethod(Ns.T + "SendMail")]
	public int SendMail(int SenderId, string Receivers, string Subject, string Copyto, string Content, short Priority, string FilePath, string[] ToIds, string[] NewAccessories, bool WillSave)
	{ return (int)Call("SendMail", SenderId, Receivers, Subject, Copyto, Content, Priority, FilePath, ToIds, NewAccessories, WillSave); }
	[SoapDocumentMethod(Ns.T + "SendMailWithoutAcc")]
	public int SendMailWithoutAcc(int SenderId, string Receivers, string Subject, string Copyto, string Content, short Priority, string[] ToIds, bool WillSave)
	{ return (int)Call("SendMailWithoutAcc", SenderId, Receivers, Subject, Copyto, Content, Priority, ToIds, WillSave); }
	[SoapDocumentMethod(Ns.T + "SaveDraft")]
	public int SaveDraft(int SenderId, string Receivers, string Subject, string Copyto, string Content, short Priority, string FilePath)
	{ return (int)Call("SaveDraft", SenderId, Receivers, Subject, Copyto, Content, Priority, FilePath); }
	[SoapDocumentMethod(Ns.T + "EditDraft")]
	public int EditDraft(int DraftId, string Receivers, string Subject, string Copyto, string Content, short Priority, string FilePath)
	{ return (int)Call("EditDraft", DraftId, Receivers, Subject, Copyto, Content, Priority, FilePath); }
	[SoapDocumentMethod(Ns.T + "TransferMail")] public int TransferMail(int BoxId, string MailId) { return (int)Call("TransferMail", BoxId, MailId); }
	[SoapDocumentMethod(Ns.T + "DeleteMail")] public bool DeleteMail(int BoxId, string MailId) { return (bool)Call("DeleteMail", BoxId, MailId); }
	[SoapDocumentMethod(Ns.T + "ClearBox")] public bool ClearBox(int BoxId, int UserId) { return (bool)Call("ClearBox", BoxId, UserId); }
	[SoapDocumentMethod(Ns.T + "RevertMail")] public bool RevertMail(string BoxId, string MailId) { return (bool)Call("RevertMail", BoxId, MailId); }
	[SoapDocumentMethod(Ns.T + "DeleteFromGarbage")] public int DeleteFromGarbage(string MailId, string MailBox) { return (int)Call("DeleteFromGarbage", MailId, MailBox); }
	[SoapDocumentMethod(Ns.T + "GetMailAccessories")] public string GetMailAccessories(string MailId, string MailBox) { return (string)Call("GetMailAccessories", MailId, MailBox); }
}

[WebServiceBinding(Name = "CommonInfoServiceSoap", Namespace = Ns.T)]
public class CommonInfo : SoapHttpClientProtocol
{
	public CommonInfo() { Url = Ns.Base + "CommonInfoService.asmx"; }
	object Call(string m, params object[] a) { return Invoke(m, a)[0]; }

	[SoapDocumentMethod(Ns.T + "GetForumType")] public DataSet GetForumType() { return (DataSet)Call("GetForumType"); }
	[SoapDocumentMethod(Ns.T + "GetFormMaster")] public DataSet GetFormMaster(int typeid) { return (DataSet)Call("GetFormMaster", typeid); }
	[SoapDocumentMethod(Ns.T + "GetBBSInfo")] public DataSet GetBBSInfo(int UserNo, int TypeNo) { return (DataSet)Call("GetBBSInfo", UserNo, TypeNo); }
	[SoapDocumentMethod(Ns.T + "GetBBSAll")] public DataSet GetBBSAll(int count, int type) { return (DataSet)Call("GetBBSAll", count, type); }
	[SoapDocumentMethod(Ns.T + "GetOneBBS")] public DataSet GetOneBBS(int bbsid) { return (DataSet)Call("GetOneBBS", bbsid); }
	[SoapDocumentMethod(Ns.T + "CountBBS")] public int CountBBS(int typeid) { return (int)Call("CountBBS", typeid); }
	[SoapDocumentMethod(Ns.T + "CountType")] public int CountType(int typeid) { return (int)Call("CountType", typeid); }
	[SoapDocumentMethod(Ns.T + "UpdatePoints")] public int UpdatePoints(int bbsid) { return (int)Call("UpdatePoints", bbsid); }
	[SoapDocumentMethod(Ns.T + "UpdateReply")] public int UpdateReply(int bbsid) { return (int)Call("UpdateReply", bbsid); }
	[SoapDocumentMethod(Ns.T + "InsertBBS")] public bool InsertBBS(BBSClass bbs) { return (bool)Call("InsertBBS", bbs); }
	[SoapDocumentMethod(Ns.T + "InsertSurvey")] public bool InsertSurvey(Survey survey, BBSClass bbs, string[] Options) { return (bool)Call("InsertSurvey", survey, bbs, Options); }
	[SoapDocumentMethod(Ns.T + "UpdateSurveyInfo")] public bool UpdateSurveyInfo(int id) { return (bool)Call("UpdateSurveyInfo", id); }
	[SoapDocumentMethod(Ns.T + "ResultSurvey")] public DataSet ResultSurvey(int surveyid) { return (DataSet)Call("ResultSurvey", surveyid); }
	[SoapDocumentMethod(Ns.T + "GetSurveryResult")] public DataSet GetSurveryResult(int SurveyID) { return (DataSet)Call("GetSurveryResult", SurveyID); }
	[SoapDocumentMethod(Ns.T + "GetSurveryContent")] public DataSet GetSurveryContent(int SurveyID) { return (DataSet)Call("GetSurveryContent", SurveyID); }
}

[XmlType(Namespace = Ns.T)]
public class BBSClass
{
	public int BbsId, TypeId, RevertId;
	public string Subject;
	public DateTime PublishTime;
	public int AuthorId;
	public string Email, Content, Icon;
	public int ServeyId, Points, reply;
}

[XmlType(Namespace = Ns.T)]
public class Survey
{
	public string Subject, memo;
	public short type;
	public DateTime DateFrom, DateTo;
	public string SurveyOption;
	public int Points, CountOption;
}

static class Ns
{
	public const string T = "http://tempuri.org/";
	public const string Base = "http://127.0.0.1/UnionService/";
}

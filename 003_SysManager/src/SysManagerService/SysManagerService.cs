using System.Data;
using System.Web.Services;
using System.Web.Services.Protocols;

namespace SysManager.SysManagerService
{
	/// <summary>
	/// Client proxy (wsdl.exe style) of SysManagerService.asmx: only the methods 003 calls.
	/// </summary>
	[WebServiceBinding(Name="SysManagerServiceSoap", Namespace="http://tempuri.org/")]
	public class SysManagerService : SoapHttpClientProtocol
	{
		[SoapDocumentMethod("http://tempuri.org/TestLink", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
		public int TestLink(int a, int b, byte[] PWD)
		{
			return (int)this.Invoke("TestLink", new object[] {a, b, PWD})[0];
		}
		[SoapDocumentMethod("http://tempuri.org/CheckAdminPwd", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
		public int CheckAdminPwd(byte[] key, byte[] PWD)
		{
			return (int)this.Invoke("CheckAdminPwd", new object[] {key, PWD})[0];
		}
		[SoapDocumentMethod("http://tempuri.org/SelectSubPurview", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
		public DataSet SelectSubPurview(int parentId, byte[] PWD)
		{
			return (DataSet)this.Invoke("SelectSubPurview", new object[] {parentId, PWD})[0];
		}
		[SoapDocumentMethod("http://tempuri.org/SelectPurviewMaster", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
		public DataSet SelectPurviewMaster(int winWeb, int parent, byte[] PWD)
		{
			return (DataSet)this.Invoke("SelectPurviewMaster", new object[] {winWeb, parent, PWD})[0];
		}
		[SoapDocumentMethod("http://tempuri.org/InsertPurviewMasterInfo", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
		public int InsertPurviewMasterInfo(int parentId, string name, byte[] PWD)
		{
			return (int)this.Invoke("InsertPurviewMasterInfo", new object[] {parentId, name, PWD})[0];
		}
		[SoapDocumentMethod("http://tempuri.org/UpdatePurviewMaster", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
		public int UpdatePurviewMaster(int id, string name, byte[] PWD)
		{
			return (int)this.Invoke("UpdatePurviewMaster", new object[] {id, name, PWD})[0];
		}
		[SoapDocumentMethod("http://tempuri.org/DeletePurviewMaster", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
		public int DeletePurviewMaster(int id, int flag, byte[] PWD)
		{
			return (int)this.Invoke("DeletePurviewMaster", new object[] {id, flag, PWD})[0];
		}
		[SoapDocumentMethod("http://tempuri.org/DeleteUserFormPurviewDetail", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
		public int DeleteUserFormPurviewDetail(int purviewId, int userId, int flag, byte[] PWD)
		{
			return (int)this.Invoke("DeleteUserFormPurviewDetail", new object[] {purviewId, userId, flag, PWD})[0];
		}
		[SoapDocumentMethod("http://tempuri.org/SelectLibraryInfo", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
		public DataSet SelectLibraryInfo(int libId, byte[] PWD)
		{
			return (DataSet)this.Invoke("SelectLibraryInfo", new object[] {libId, PWD})[0];
		}
		[SoapDocumentMethod("http://tempuri.org/UpdateLibraryInfo", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
		public int UpdateLibraryInfo(int mode, int libId, string name, string desc, byte[] PWD)
		{
			return (int)this.Invoke("UpdateLibraryInfo", new object[] {mode, libId, name, desc, PWD})[0];
		}
		[SoapDocumentMethod("http://tempuri.org/UpdateDeptInfo", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
		public int UpdateDeptInfo(int mode, int deptId, string name, string desc, byte[] PWD)
		{
			return (int)this.Invoke("UpdateDeptInfo", new object[] {mode, deptId, name, desc, PWD})[0];
		}
		[SoapDocumentMethod("http://tempuri.org/DeleteDeptandUser", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
		public int DeleteDeptandUser(int deptId, int flag, byte[] PWD)
		{
			return (int)this.Invoke("DeleteDeptandUser", new object[] {deptId, flag, PWD})[0];
		}
		[SoapDocumentMethod("http://tempuri.org/UpdateJobInfo", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
		public int UpdateJobInfo(int mode, int jobId, string name, int priority, string desc, byte[] PWD)
		{
			return (int)this.Invoke("UpdateJobInfo", new object[] {mode, jobId, name, priority, desc, PWD})[0];
		}
		[SoapDocumentMethod("http://tempuri.org/DeleteJobInfo", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
		public int DeleteJobInfo(int jobId, int flag, byte[] PWD)
		{
			return (int)this.Invoke("DeleteJobInfo", new object[] {jobId, flag, PWD})[0];
		}
		[SoapDocumentMethod("http://tempuri.org/InsertUserSimpleInfo", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
		public int InsertUserSimpleInfo(string name, int deptId, byte[] loginKey, byte[] PWD)
		{
			return (int)this.Invoke("InsertUserSimpleInfo", new object[] {name, deptId, loginKey, PWD})[0];
		}
		[SoapDocumentMethod("http://tempuri.org/SelectStudentByDeptId", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
		public DataSet SelectStudentByDeptId(int deptId, byte[] PWD)
		{
			return (DataSet)this.Invoke("SelectStudentByDeptId", new object[] {deptId, PWD})[0];
		}
		[SoapDocumentMethod("http://tempuri.org/UpdateUserName", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
		public int UpdateUserName(int userId, string name, byte[] PWD)
		{
			return (int)this.Invoke("UpdateUserName", new object[] {userId, name, PWD})[0];
		}
		[SoapDocumentMethod("http://tempuri.org/DeleteUserInfo", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
		public int DeleteUserInfo(int userId, int flag, byte[] PWD)
		{
			return (int)this.Invoke("DeleteUserInfo", new object[] {userId, flag, PWD})[0];
		}
		[SoapDocumentMethod("http://tempuri.org/SelectUserAllInfoByUserId", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
		public DataSet SelectUserAllInfoByUserId(int userId, byte[] PWD)
		{
			return (DataSet)this.Invoke("SelectUserAllInfoByUserId", new object[] {userId, PWD})[0];
		}
		[SoapDocumentMethod("http://tempuri.org/UpdateUserInfo", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
		public int UpdateUserInfo(UserInfo ui, byte[] PWD)
		{
			return (int)this.Invoke("UpdateUserInfo", new object[] {ui, PWD})[0];
		}
		[SoapDocumentMethod("http://tempuri.org/SelectComputerByPurviewId", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
		public DataSet SelectComputerByPurviewId(int roomId, byte[] PWD)
		{
			return (DataSet)this.Invoke("SelectComputerByPurviewId", new object[] {roomId, PWD})[0];
		}
		[SoapDocumentMethod("http://tempuri.org/GetComputerByComputerId", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
		public DataSet GetComputerByComputerId(int id, byte[] PWD)
		{
			return (DataSet)this.Invoke("GetComputerByComputerId", new object[] {id, PWD})[0];
		}
		[SoapDocumentMethod("http://tempuri.org/InsertOneComputer", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
		public int InsertOneComputer(int roomId, string name, byte[] PWD)
		{
			return (int)this.Invoke("InsertOneComputer", new object[] {roomId, name, PWD})[0];
		}
		[SoapDocumentMethod("http://tempuri.org/InsertManyDetailComputer", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
		public int InsertManyDetailComputer(int roomId, int count, string prefix, int startNo, string startIp, byte[] PWD)
		{
			return (int)this.Invoke("InsertManyDetailComputer", new object[] {roomId, count, prefix, startNo, startIp, PWD})[0];
		}
		[SoapDocumentMethod("http://tempuri.org/UpdateComputerName", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
		public int UpdateComputerName(int id, string name, byte[] PWD)
		{
			return (int)this.Invoke("UpdateComputerName", new object[] {id, name, PWD})[0];
		}
		[SoapDocumentMethod("http://tempuri.org/UpdateComputerInfo", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
		public int UpdateComputerInfo(int id, string name, string ip, string desc, int state, byte[] PWD)
		{
			return (int)this.Invoke("UpdateComputerInfo", new object[] {id, name, ip, desc, state, PWD})[0];
		}
		[SoapDocumentMethod("http://tempuri.org/DeleteManyComputer", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
		public int[] DeleteManyComputer(int[] ids, int[] ops, byte[] PWD)
		{
			return (int[])this.Invoke("DeleteManyComputer", new object[] {ids, ops, PWD})[0];
		}
		[SoapDocumentMethod("http://tempuri.org/DelAllComputer", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
		public int DelAllComputer(int roomId, int flag, byte[] PWD)
		{
			return (int)this.Invoke("DelAllComputer", new object[] {roomId, flag, PWD})[0];
		}
		[SoapDocumentMethod("http://tempuri.org/SelectRateByPurviewId", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
		public DataSet SelectRateByPurviewId(int roomId, byte[] PWD)
		{
			return (DataSet)this.Invoke("SelectRateByPurviewId", new object[] {roomId, PWD})[0];
		}
		[SoapDocumentMethod("http://tempuri.org/UpdateRateByPurviewId", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
		public int UpdateRateByPurviewId(int roomId, float normalRate, float netRate, float otherRate, float cautionMoney, int idiea, float times, float flyTimes, int changeNormal, int changeOther, byte[] PWD)
		{
			return (int)this.Invoke("UpdateRateByPurviewId", new object[] {roomId, normalRate, netRate, otherRate, cautionMoney, idiea, times, flyTimes, changeNormal, changeOther, PWD})[0];
		}
		[SoapDocumentMethod("http://tempuri.org/SelectSpeechSeatInfo", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
		public DataSet SelectSpeechSeatInfo(int roomId, byte[] PWD)
		{
			return (DataSet)this.Invoke("SelectSpeechSeatInfo", new object[] {roomId, PWD})[0];
		}
		[SoapDocumentMethod("http://tempuri.org/InsertOneSpeechSeatInfo", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
		public int InsertOneSpeechSeatInfo(int roomId, string name, string desc, byte[] PWD)
		{
			return (int)this.Invoke("InsertOneSpeechSeatInfo", new object[] {roomId, name, desc, PWD})[0];
		}
		[SoapDocumentMethod("http://tempuri.org/ReNameSpeechSeatName", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
		public int ReNameSpeechSeatName(int seatId, string name, byte[] PWD)
		{
			return (int)this.Invoke("ReNameSpeechSeatName", new object[] {seatId, name, PWD})[0];
		}
		[SoapDocumentMethod("http://tempuri.org/DeleteSpeechSeatInfo", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
		public int[] DeleteSpeechSeatInfo(int[] seatIds, byte[] PWD)
		{
			return (int[])this.Invoke("DeleteSpeechSeatInfo", new object[] {seatIds, PWD})[0];
		}
		[SoapDocumentMethod("http://tempuri.org/MarkSpeechSeatInfo", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
		public int[] MarkSpeechSeatInfo(int[] seatIds, int[] marks, byte[] PWD)
		{
			return (int[])this.Invoke("MarkSpeechSeatInfo", new object[] {seatIds, marks, PWD})[0];
		}
		[SoapDocumentMethod("http://tempuri.org/UpdateSpeechSeatInfo", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
		public int UpdateSpeechSeatInfo(int seatId, string desc, byte[] PWD)
		{
			return (int)this.Invoke("UpdateSpeechSeatInfo", new object[] {seatId, desc, PWD})[0];
		}
		[SoapDocumentMethod("http://tempuri.org/SelectSpeechDocInfo", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
		public DataSet SelectSpeechDocInfo(int roomId, string docNum, string docName, string other, byte[] PWD)
		{
			return (DataSet)this.Invoke("SelectSpeechDocInfo", new object[] {roomId, docNum, docName, other, PWD})[0];
		}
		[SoapDocumentMethod("http://tempuri.org/SelectReason", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
		public DataSet SelectReason(int type, byte[] PWD)
		{
			return (DataSet)this.Invoke("SelectReason", new object[] {type, PWD})[0];
		}
		[SoapDocumentMethod("http://tempuri.org/InsertPayReason", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
		public int InsertPayReason(string reason, int type, byte[] PWD)
		{
			return (int)this.Invoke("InsertPayReason", new object[] {reason, type, PWD})[0];
		}
		[SoapDocumentMethod("http://tempuri.org/RenameReason", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
		public int RenameReason(int id, string reason, byte[] PWD)
		{
			return (int)this.Invoke("RenameReason", new object[] {id, reason, PWD})[0];
		}
		[SoapDocumentMethod("http://tempuri.org/DeleteReason", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
		public int DeleteReason(int id, byte[] PWD)
		{
			return (int)this.Invoke("DeleteReason", new object[] {id, PWD})[0];
		}
		[SoapDocumentMethod("http://tempuri.org/UpdateAdminPwd", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
		public int UpdateAdminPwd(byte[] oldKey, byte[] newKey, byte[] PWD)
		{
			return (int)this.Invoke("UpdateAdminPwd", new object[] {oldKey, newKey, PWD})[0];
		}
		[SoapDocumentMethod("http://tempuri.org/InsertUserToPurviewDetail", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
		public int InsertUserToPurviewDetail(int purviewId, int userId, byte[] PWD)
		{
			return (int)this.Invoke("InsertUserToPurviewDetail", new object[] {purviewId, userId, PWD})[0];
		}
		[SoapDocumentMethod("http://tempuri.org/InsertSpeechDocInfo", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
		public int InsertSpeechDocInfo(int roomId, string docNum, string docName, string pos, int nums, byte[] PWD)
		{
			return (int)this.Invoke("InsertSpeechDocInfo", new object[] {roomId, docNum, docName, pos, nums, PWD})[0];
		}
		[SoapDocumentMethod("http://tempuri.org/UpdateSpeechDocInfo", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
		public int UpdateSpeechDocInfo(int docId, string docNum, string docName, string pos, int nums, byte[] PWD)
		{
			return (int)this.Invoke("UpdateSpeechDocInfo", new object[] {docId, docNum, docName, pos, nums, PWD})[0];
		}
		[SoapDocumentMethod("http://tempuri.org/DeleteSpeechDocInfo", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
		public int[] DeleteSpeechDocInfo(int[] docIds, byte[] PWD)
		{
			return (int[])this.Invoke("DeleteSpeechDocInfo", new object[] {docIds, PWD})[0];
		}
	}
}

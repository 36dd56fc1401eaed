namespace WebOffice.UserWebService {
	using System.Data;

	/// <summary>SOAP client for UserControl (wsdl.exe style, the methods 007 calls).</summary>
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Web.Services.WebServiceBindingAttribute(Name="UserControlSoap", Namespace="http://tempuri.org/")]
	public class UserControl : System.Web.Services.Protocols.SoapHttpClientProtocol {

		public UserControl() {
			this.Url = "http://127.0.0.1/UnionService/UserWebService.asmx";
		}

		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/CheckUserValid", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
		public int CheckUserValid(string loginName, string password) {
			object[] results = this.Invoke("CheckUserValid", new object[] {loginName, password});
			return ((int)(results[0]));
		}

		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/CheckStuLogin", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
		public int CheckStuLogin(string stuNum, byte[] key) {
			object[] results = this.Invoke("CheckStuLogin", new object[] {stuNum, key});
			return ((int)(results[0]));
		}

		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetComanpyInfo", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
		public DataSet GetComanpyInfo() {
			object[] results = this.Invoke("GetComanpyInfo", new object[0]);
			return ((DataSet)(results[0]));
		}

		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetAllDeptInfo", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
		public DataSet GetAllDeptInfo(int kind, int deptId) {
			object[] results = this.Invoke("GetAllDeptInfo", new object[] {kind, deptId});
			return ((DataSet)(results[0]));
		}

		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetAllJobInfo", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
		public DataSet GetAllJobInfo(int kind, int jobId) {
			object[] results = this.Invoke("GetAllJobInfo", new object[] {kind, jobId});
			return ((DataSet)(results[0]));
		}

		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetDepartment", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
		public DataSet GetDepartment() {
			object[] results = this.Invoke("GetDepartment", new object[0]);
			return ((DataSet)(results[0]));
		}

		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetUsers", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
		public DataSet GetUsers(int deptId) {
			object[] results = this.Invoke("GetUsers", new object[] {deptId});
			return ((DataSet)(results[0]));
		}

		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetUserInfoByDept", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
		public DataSet GetUserInfoByDept(int deptId) {
			object[] results = this.Invoke("GetUserInfoByDept", new object[] {deptId});
			return ((DataSet)(results[0]));
		}

		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetUserBasicInfo", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
		public UserInfo GetUserBasicInfo(int userId) {
			object[] results = this.Invoke("GetUserBasicInfo", new object[] {userId});
			return ((UserInfo)(results[0]));
		}

		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/ModifyUserInfo", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
		public bool ModifyUserInfo(UserInfo u) {
			object[] results = this.Invoke("ModifyUserInfo", new object[] {u});
			return ((bool)(results[0]));
		}

		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/ModifyUserLoginInfo", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
		public int ModifyUserLoginInfo(int userId, byte[] oldKey, byte[] newKey) {
			object[] results = this.Invoke("ModifyUserLoginInfo", new object[] {userId, oldKey, newKey});
			return ((int)(results[0]));
		}

		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/UpdateUserPicture", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
		public int UpdateUserPicture(int userId, byte[] picture) {
			object[] results = this.Invoke("UpdateUserPicture", new object[] {userId, picture});
			return ((int)(results[0]));
		}

		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/StuGetSelfBalance", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
		public DataSet StuGetSelfBalance(string stuNum) {
			object[] results = this.Invoke("StuGetSelfBalance", new object[] {stuNum});
			return ((DataSet)(results[0]));
		}
	}

	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
	public class UserInfo {
		public int UserID;
		public string Name;
		public string Sex;
		public int DeptID;
		public short JobID;
		public string OfficePhone;
		public string HomePhone;
		public string Mobile;
		public string BP;
		public string HomeAddress;
		public string OfficeAddress;
		public string Email;
		public string Nick;
		public string ManageArea;
		public string Rank;
		public string Nation;
		public string NativePlace;
		public string BirthDay;
		public string BeginWorkTime;
		public string InPary;
		public string Edulevel;
		public string NowWorkTime;
		[System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
		public byte[] Picture;
	}
}

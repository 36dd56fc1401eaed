namespace WebOffice.IdCardService {
	using System.Data;

	/// <summary>SOAP client for IdCardService (wsdl.exe style, the methods 007 calls).</summary>
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Web.Services.WebServiceBindingAttribute(Name="IdCardServiceSoap", Namespace="http://tempuri.org/")]
	public class IdCardService : System.Web.Services.Protocols.SoapHttpClientProtocol {

		public IdCardService() {
			this.Url = "http://127.0.0.1/UnionService/IdCardService.asmx";
		}

		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SelectStudent", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
		public DataSet SelectStudent(int type, string stuNum, int stuId, byte[] PWD) {
			object[] results = this.Invoke("SelectStudent", new object[] {type, stuNum, stuId, PWD});
			return ((DataSet)(results[0]));
		}

		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SelectDeptInfo", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
		public DataSet SelectDeptInfo(int kind, int deptId, byte[] PWD) {
			object[] results = this.Invoke("SelectDeptInfo", new object[] {kind, deptId, PWD});
			return ((DataSet)(results[0]));
		}

		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SelectJobInfo", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
		public DataSet SelectJobInfo(int kind, int jobId, byte[] PWD) {
			object[] results = this.Invoke("SelectJobInfo", new object[] {kind, jobId, PWD});
			return ((DataSet)(results[0]));
		}

		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/UpdateLossStudent", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
		public int UpdateLossStudent(string stuNum, int delMark, byte[] PWD) {
			object[] results = this.Invoke("UpdateLossStudent", new object[] {stuNum, delMark, PWD});
			return ((int)(results[0]));
		}

		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/UpdateStudentSelf", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
		public int UpdateStudentSelf(StudentInfo info, byte[] PWD) {
			object[] results = this.Invoke("UpdateStudentSelf", new object[] {info, PWD});
			return ((int)(results[0]));
		}

		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/UpdateStuPwdSelf", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
		public int UpdateStuPwdSelf(string stuNum, byte[] newKey, byte[] masterPwd) {
			object[] results = this.Invoke("UpdateStuPwdSelf", new object[] {stuNum, newKey, masterPwd});
			return ((int)(results[0]));
		}
	}
}

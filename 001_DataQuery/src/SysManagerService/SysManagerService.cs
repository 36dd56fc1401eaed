namespace DataQuery.SysManagerService {
    using System;
    using System.Data;
    using System.Web.Services;
    using System.Web.Services.Description;
    using System.Web.Services.Protocols;

    /// <summary>
    /// SOAP client for SysManagerService.asmx: the methods 001 calls (link test, admin login, areas, door records).
    /// </summary>
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [WebServiceBindingAttribute(Name="SysManagerServiceSoap", Namespace="http://tempuri.org/")]
    public class SysManagerService : SoapHttpClientProtocol {

        public SysManagerService() {
            this.Url = "http://127.0.0.1/UnionService/SysManagerService.asmx";
        }

        [SoapDocumentMethodAttribute("http://tempuri.org/TestLink", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public int TestLink(int a, int b, byte[] PWD) {
            return ((int)(this.Invoke("TestLink", new object[] {a, b, PWD})[0]));
        }

        [SoapDocumentMethodAttribute("http://tempuri.org/CheckAdminPwd", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public int CheckAdminPwd(byte[] key, byte[] PWD) {
            return ((int)(this.Invoke("CheckAdminPwd", new object[] {key, PWD})[0]));
        }

        [SoapDocumentMethodAttribute("http://tempuri.org/SelectSubPurview", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public DataSet SelectSubPurview(int parentId, byte[] PWD) {
            return ((DataSet)(this.Invoke("SelectSubPurview", new object[] {parentId, PWD})[0]));
        }

        [SoapDocumentMethodAttribute("http://tempuri.org/SelectJanitorInfo", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public DataSet SelectJanitorInfo(int areaId, string stuNum, string stuName, string deptName, string jobName, DateTime begin, DateTime end, string opName, byte[] PWD) {
            return ((DataSet)(this.Invoke("SelectJanitorInfo", new object[] {areaId, stuNum, stuName, deptName, jobName, begin, end, opName, PWD})[0]));
        }

        [SoapDocumentMethodAttribute("http://tempuri.org/DeleteJanitorInfo", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public int DeleteJanitorInfo(int[] janitorIds, byte[] PWD) {
            return ((int)(this.Invoke("DeleteJanitorInfo", new object[] {janitorIds, PWD})[0]));
        }
    }
}

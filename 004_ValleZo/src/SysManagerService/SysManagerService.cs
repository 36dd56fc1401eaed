namespace ValleZo.SysManagerService {
    using System;
    using System.Data;
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Web.Services.Description;

    /// <summary>
    /// SOAP client for SysManagerService: only the methods ValleZo calls.
    /// </summary>
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [WebServiceBindingAttribute(Name="SysManagerServiceSoap", Namespace="http://tempuri.org/")]
    public class SysManagerService : SoapHttpClientProtocol {

        [SoapDocumentMethodAttribute("http://tempuri.org/TestLink", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public int TestLink(int a, int b, byte[] PWD) {
            return ((int)(this.Invoke("TestLink", new object[] {a, b, PWD})[0]));
        }

        [SoapDocumentMethodAttribute("http://tempuri.org/SelectSubPurview", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public DataSet SelectSubPurview(int parentId, byte[] PWD) {
            return ((DataSet)(this.Invoke("SelectSubPurview", new object[] {parentId, PWD})[0]));
        }

        [SoapDocumentMethodAttribute("http://tempuri.org/SelectComputerByPurviewId", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public DataSet SelectComputerByPurviewId(int roomId, byte[] PWD) {
            return ((DataSet)(this.Invoke("SelectComputerByPurviewId", new object[] {roomId, PWD})[0]));
        }

        [SoapDocumentMethodAttribute("http://tempuri.org/SelectRateByPurviewId", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public DataSet SelectRateByPurviewId(int roomId, byte[] PWD) {
            return ((DataSet)(this.Invoke("SelectRateByPurviewId", new object[] {roomId, PWD})[0]));
        }

        [SoapDocumentMethodAttribute("http://tempuri.org/GetStudentBalance", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public float GetStudentBalance(string stuNum, byte[] PWD) {
            return ((float)(this.Invoke("GetStudentBalance", new object[] {stuNum, PWD})[0]));
        }

        [SoapDocumentMethodAttribute("http://tempuri.org/insertCptRoomRecord", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public int insertCptRoomRecord(int comeType, int roomId, int computerId, string stuNum, DateTime begin, DateTime end, int normalTime, int netTime, float cost, int managerId, byte[] PWD) {
            return ((int)(this.Invoke("insertCptRoomRecord", new object[] {comeType, roomId, computerId, stuNum, begin, end, normalTime, netTime, cost, managerId, PWD})[0]));
        }
    }
}

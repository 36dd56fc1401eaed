namespace DataQuery.QueryService {
    using System;
    using System.Data;
    using System.Web.Services;
    using System.Web.Services.Description;
    using System.Web.Services.Protocols;

    /// <summary>
    /// SOAP client for QueryService.asmx: computer-room records, ID cards, returned cards and fee records.
    /// </summary>
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [WebServiceBindingAttribute(Name="QueryServiceSoap", Namespace="http://tempuri.org/")]
    public class QueryService : SoapHttpClientProtocol {

        public QueryService() {
            this.Url = "http://127.0.0.1/UnionService/QueryService.asmx";
        }

        [SoapDocumentMethodAttribute("http://tempuri.org/GetIdCardbyMark", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public DataSet GetIdCardbyMark(int mark, byte[] PWD) {
            return ((DataSet)(this.Invoke("GetIdCardbyMark", new object[] {mark, PWD})[0]));
        }

        [SoapDocumentMethodAttribute("http://tempuri.org/GetIdCardMf", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public DataSet GetIdCardMf(int mark, string stuNum, string stuName, string deptName, string jobName, byte[] PWD) {
            return ((DataSet)(this.Invoke("GetIdCardMf", new object[] {mark, stuNum, stuName, deptName, jobName, PWD})[0]));
        }

        [SoapDocumentMethodAttribute("http://tempuri.org/GetQuitCard", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public DataSet GetQuitCard(byte[] PWD) {
            return ((DataSet)(this.Invoke("GetQuitCard", new object[] {PWD})[0]));
        }

        [SoapDocumentMethodAttribute("http://tempuri.org/GetQuitCardMf", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public DataSet GetQuitCardMf(string stuNum, string stuName, string deptName, string jobName, byte[] PWD) {
            return ((DataSet)(this.Invoke("GetQuitCardMf", new object[] {stuNum, stuName, deptName, jobName, PWD})[0]));
        }

        [SoapDocumentMethodAttribute("http://tempuri.org/DeleteQuitCard", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public int DeleteQuitCard(int[] quitIds, byte[] PWD) {
            return ((int)(this.Invoke("DeleteQuitCard", new object[] {quitIds, PWD})[0]));
        }

        [SoapDocumentMethodAttribute("http://tempuri.org/SelectPaidRecord", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public DataSet SelectPaidRecord(int type, string stuNum, string stuName, string deptName, string jobName, DateTime begin, DateTime end, string userName, string payReason, byte[] PWD) {
            return ((DataSet)(this.Invoke("SelectPaidRecord", new object[] {type, stuNum, stuName, deptName, jobName, begin, end, userName, payReason, PWD})[0]));
        }

        [SoapDocumentMethodAttribute("http://tempuri.org/GetOtherPayRecord", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public DataSet GetOtherPayRecord(string stuNum, string stuName, string deptName, string jobName, DateTime begin, DateTime end, string userName, string payReason, byte[] PWD) {
            return ((DataSet)(this.Invoke("GetOtherPayRecord", new object[] {stuNum, stuName, deptName, jobName, begin, end, userName, payReason, PWD})[0]));
        }

        [SoapDocumentMethodAttribute("http://tempuri.org/SelectComputerRoomRecord", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public DataSet SelectComputerRoomRecord(int roomId, int stuType, DateTime begin, DateTime end, int markType, byte[] PWD) {
            return ((DataSet)(this.Invoke("SelectComputerRoomRecord", new object[] {roomId, stuType, begin, end, markType, PWD})[0]));
        }

        [SoapDocumentMethodAttribute("http://tempuri.org/SelectNetRoomMf", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public DataSet SelectNetRoomMf(int roomId, string computerName, string stuNum, string stuName, string userName, DateTime begin, DateTime end, byte[] PWD) {
            return ((DataSet)(this.Invoke("SelectNetRoomMf", new object[] {roomId, computerName, stuNum, stuName, userName, begin, end, PWD})[0]));
        }

        [SoapDocumentMethodAttribute("http://tempuri.org/DeleteComputerRoomRecord", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public int DeleteComputerRoomRecord(int[] recordIds, byte[] PWD) {
            return ((int)(this.Invoke("DeleteComputerRoomRecord", new object[] {recordIds, PWD})[0]));
        }
    }
}

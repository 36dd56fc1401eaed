namespace VidioRoom.SysManagerService {
    using System.Data;
    using System.Web.Services;
    using System.Web.Services.Protocols;

    /// <summary>
    /// SOAP client for SysManagerService (wsdl.exe style), only the methods 006 calls. Callers set Url to base + "/SysManagerService.asmx".
    /// </summary>
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="SysManagerServiceSoap", Namespace="http://tempuri.org/")]
    public class SysManagerService : System.Web.Services.Protocols.SoapHttpClientProtocol {

        public SysManagerService() {
            this.Url = "http://127.0.0.1/UnionService/SysManagerService.asmx";
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/TestLink", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int TestLink(int a, int b, byte[] PWD) {
            object[] results = this.Invoke("TestLink", new object[] {a, b, PWD});
            return ((int)(results[0]));
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SelectSubPurview", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public DataSet SelectSubPurview(int parentId, byte[] PWD) {
            object[] results = this.Invoke("SelectSubPurview", new object[] {parentId, PWD});
            return ((DataSet)(results[0]));
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SelectSpeechSeatInfo", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public DataSet SelectSpeechSeatInfo(int roomId, byte[] PWD) {
            object[] results = this.Invoke("SelectSpeechSeatInfo", new object[] {roomId, PWD});
            return ((DataSet)(results[0]));
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SelectStudentByStuId", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public DataSet SelectStudentByStuId(int stuId, byte[] PWD) {
            object[] results = this.Invoke("SelectStudentByStuId", new object[] {stuId, PWD});
            return ((DataSet)(results[0]));
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SelectSpeechDocInfo", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public DataSet SelectSpeechDocInfo(int roomId, string docNum, string docName, string other, byte[] PWD) {
            object[] results = this.Invoke("SelectSpeechDocInfo", new object[] {roomId, docNum, docName, other, PWD});
            return ((DataSet)(results[0]));
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SelectSpeechDocByDocId", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public DataSet SelectSpeechDocByDocId(int docId, byte[] PWD) {
            object[] results = this.Invoke("SelectSpeechDocByDocId", new object[] {docId, PWD});
            return ((DataSet)(results[0]));
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/UpdateSpeechInRoom", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int[] UpdateSpeechInRoom(int seatId, string stuNum, int[] docIds, byte[] PWD) {
            object[] results = this.Invoke("UpdateSpeechInRoom", new object[] {seatId, stuNum, docIds, PWD});
            return ((int[])(results[0]));
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SelectSpeechBorrowInfo", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public DataSet SelectSpeechBorrowInfo(int seatId, byte[] PWD) {
            object[] results = this.Invoke("SelectSpeechBorrowInfo", new object[] {seatId, PWD});
            return ((DataSet)(results[0]));
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/DeleteSpeechBorrowInfo", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int DeleteSpeechBorrowInfo(int seatId, byte[] PWD) {
            object[] results = this.Invoke("DeleteSpeechBorrowInfo", new object[] {seatId, PWD});
            return ((int)(results[0]));
        }
    }
}

namespace VidioRoom.ShareService {
    using System.Data;
    using System.Web.Services;
    using System.Web.Services.Protocols;

    /// <summary>
    /// SOAP client for ShareService (wsdl.exe style), only the methods 006 calls. Callers set Url to base + "/ShareService.asmx".
    /// </summary>
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="ShareServiceSoap", Namespace="http://tempuri.org/")]
    public class ShareService : System.Web.Services.Protocols.SoapHttpClientProtocol {

        public ShareService() {
            this.Url = "http://127.0.0.1/UnionService/ShareService.asmx";
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetManagersByPurviewId", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public DataSet GetManagersByPurviewId(int roomId, byte[] PWD) {
            object[] results = this.Invoke("GetManagersByPurviewId", new object[] {roomId, PWD});
            return ((DataSet)(results[0]));
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/CheckPwd", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public DataSet CheckPwd(int userId, byte[] key, byte[] PWD) {
            object[] results = this.Invoke("CheckPwd", new object[] {userId, key, PWD});
            return ((DataSet)(results[0]));
        }
    }
}

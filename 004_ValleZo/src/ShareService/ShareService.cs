namespace ValleZo.ShareService {
    using System.Data;
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Web.Services.Description;

    /// <summary>
    /// SOAP client for ShareService: only the methods ValleZo calls.
    /// </summary>
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [WebServiceBindingAttribute(Name="ShareServiceSoap", Namespace="http://tempuri.org/")]
    public class ShareService : SoapHttpClientProtocol {

        [SoapDocumentMethodAttribute("http://tempuri.org/GetManagersByPurviewId", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public DataSet GetManagersByPurviewId(int roomId, byte[] PWD) {
            return ((DataSet)(this.Invoke("GetManagersByPurviewId", new object[] {roomId, PWD})[0]));
        }

        [SoapDocumentMethodAttribute("http://tempuri.org/CheckPwd", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public DataSet CheckPwd(int userId, byte[] key, byte[] PWD) {
            return ((DataSet)(this.Invoke("CheckPwd", new object[] {userId, key, PWD})[0]));
        }
    }
}

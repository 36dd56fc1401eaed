namespace VidioRoom.IdCardService {
    using System.Data;
    using System.Web.Services;
    using System.Web.Services.Protocols;

    /// <summary>
    /// SOAP client for IdCardService (wsdl.exe style), only the methods 006 calls. Callers set Url to base + "/IdCardService.asmx".
    /// </summary>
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
    }
}

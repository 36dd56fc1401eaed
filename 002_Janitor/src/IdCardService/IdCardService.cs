namespace Janitor.IdCardService {
    using System.Data;
    using System.Web.Services;
    using System.Web.Services.Protocols;

    /// <summary>
    /// SOAP client for IdCardService, with the card look-up the door register calls.
    /// </summary>
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="IdCardServiceSoap", Namespace="http://tempuri.org/")]
    public class IdCardService : System.Web.Services.Protocols.SoapHttpClientProtocol {

        public IdCardService() {
            this.Url = "http://localhost/UnionService/IdCardService.asmx";
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SelectStudent", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public DataSet SelectStudent(int type, string stuNum, int stuId, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] PWD) {
            object[] results = this.Invoke("SelectStudent", new object[] {type, stuNum, stuId, PWD});
            return ((DataSet)(results[0]));
        }
    }
}

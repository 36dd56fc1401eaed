namespace ValleZo.IdCardService {
    using System.Data;
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Web.Services.Description;

    /// <summary>
    /// SOAP client for IdCardService: only the method ValleZo calls.
    /// </summary>
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [WebServiceBindingAttribute(Name="IdCardServiceSoap", Namespace="http://tempuri.org/")]
    public class IdCardService : SoapHttpClientProtocol {

        [SoapDocumentMethodAttribute("http://tempuri.org/SelectStudent", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public DataSet SelectStudent(int type, string stuNum, int stuId, byte[] PWD) {
            return ((DataSet)(this.Invoke("SelectStudent", new object[] {type, stuNum, stuId, PWD})[0]));
        }
    }
}

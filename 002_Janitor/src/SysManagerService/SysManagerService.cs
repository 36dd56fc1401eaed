namespace Janitor.SysManagerService {
    using System;
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;

    /// <summary>
    /// SOAP client for SysManagerService, with the methods the door register calls.
    /// </summary>
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="SysManagerServiceSoap", Namespace="http://tempuri.org/")]
    public class SysManagerService : System.Web.Services.Protocols.SoapHttpClientProtocol {

        public SysManagerService() {
            this.Url = "http://localhost/UnionService/SysManagerService.asmx";
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/TestLink", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int TestLink(int a, int b, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] PWD) {
            object[] results = this.Invoke("TestLink", new object[] {a, b, PWD});
            return ((int)(results[0]));
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/InsertJanitorInfo", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int[] InsertJanitorInfo(JanitorInfo[] infos, int areaId, int managerId, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] PWD) {
            object[] results = this.Invoke("InsertJanitorInfo", new object[] {infos, areaId, managerId, PWD});
            return ((int[])(results[0]));
        }
    }

    /// <summary>
    /// One check-out: the card, its check-in time and the memo.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public class JanitorInfo {

        public string StuNum;

        public System.DateTime InTime;

        public string MemoInfo;
    }
}

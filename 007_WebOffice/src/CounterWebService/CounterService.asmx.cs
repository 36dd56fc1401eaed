/*
 * Client proxy for a counter service. InsertCounter calls the remote operation synchronously and
 * casts the first reply element to int. The Begin/End pair runs the same call asynchronously. The
 * constructor sets a default endpoint, and callers can replace it through Url before calling.
 */
namespace WebOffice.CounterWebService {
    using System;
    using System.Diagnostics;
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.ComponentModel;

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="CounterServiceSoap", Namespace="http://tempuri.org/")]
    public class CounterService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        public CounterService() {
            this.Url = "http://localhost/UnionService/CounterService.asmx";
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/InsertCounter", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int InsertCounter() {
            // No arguments are sent; Invoke throws a SoapException if the server returns a fault.
            object[] results = this.Invoke("InsertCounter", new object[0]);
            return ((int)(results[0]));
        }
        
        public System.IAsyncResult BeginInsertCounter(System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("InsertCounter", new object[0], callback, asyncState);
        }

        /// <summary>
        /// Pass in the IAsyncResult from BeginInsertCounter; EndInvoke waits if the call is still
        /// running and rethrows any fault.
        /// </summary>
        public int EndInsertCounter(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((int)(results[0]));
        }
    }
}

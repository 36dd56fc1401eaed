/*
 * Client proxy for a remote plan service, in which every operation follows one pattern. The
 * arguments are packed into an object array and sent by Invoke as a wrapped literal SOAP message
 * under the operation name. The first reply element is cast to DataSet for queries or to int for
 * changes. Each operation also has a Begin/End pair that runs the same call asynchronously. No
 * state is held beyond the endpoint Url, which the constructor defaults and callers can replace
 * before any call.
 */
namespace WebOffice.DatePlanService {
    using System;
    using System.Diagnostics;
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.ComponentModel;
    using System.Data;

    /// <summary>
    /// These attributes make the debugger step over this class, open it in code view in the
    /// designer, and name the SOAP binding that the proxy methods belong to.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="DatePlanServiceSoap", Namespace="http://tempuri.org/")]
    public class DatePlanService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        public DatePlanService() {
            // Default endpoint. Setting Url after construction redirects every later call, because
            // each method reads it when it invokes.
            this.Url = "http://localhost/UnionService/DatePlanService.asmx";
        }
        
        /// <summary>
        /// The SOAP action and the request and response namespaces must match those the service
        /// publishes, so that the message is matched to its operation.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/DatePlanAll", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet DatePlanAll() {
            // A server fault surfaces here as a SoapException.
            object[] results = this.Invoke("DatePlanAll", new object[0]);
            return ((System.Data.DataSet)(results[0]));
        }
        
        public System.IAsyncResult BeginDatePlanAll(System.AsyncCallback callback, object asyncState) {
            // The callback fires when the reply arrives; asyncState is handed back untouched
            // through the IAsyncResult.
            return this.BeginInvoke("DatePlanAll", new object[0], callback, asyncState);
        }

        /// <summary>
        /// This must receive the IAsyncResult from BeginDatePlanAll; it waits if the call is still
        /// running and rethrows any fault.
        /// </summary>
        public System.Data.DataSet EndDatePlanAll(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((System.Data.DataSet)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/DatePlanBasic", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet DatePlanBasic(int UserId, int Type) {
            // Invoke serializes the array by position against this method's parameter list, so the
            // order UserId then Type must match the signature.
            object[] results = this.Invoke("DatePlanBasic", new object[] {
                        UserId,
                        Type});
            return ((System.Data.DataSet)(results[0]));
        }
        
        public System.IAsyncResult BeginDatePlanBasic(int UserId, int Type, System.AsyncCallback callback, object asyncState) {
            // The argument order is the same as in the synchronous call; swapping the two ints
            // would send each value under the other's element name without any error.
            return this.BeginInvoke("DatePlanBasic", new object[] {
                        UserId,
                        Type}, callback, asyncState);
        }

        public System.Data.DataSet EndDatePlanBasic(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((System.Data.DataSet)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/DatePlanInfo", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet DatePlanInfo(int PlanId) {
            // PlanId is boxed into a single-element array, and the first reply element is cast to
            // the plan's DataSet.
            object[] results = this.Invoke("DatePlanInfo", new object[] {
                        PlanId});
            return ((System.Data.DataSet)(results[0]));
        }
        
        public System.IAsyncResult BeginDatePlanInfo(int PlanId, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("DatePlanInfo", new object[] {
                        PlanId}, callback, asyncState);
        }

        public System.Data.DataSet EndDatePlanInfo(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((System.Data.DataSet)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/MarkPlanDeleted", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int MarkPlanDeleted(int PlanId) {
            // The server's int reply is returned unchanged, and callers decide what values such as
            // zero mean.
            object[] results = this.Invoke("MarkPlanDeleted", new object[] {
                        PlanId});
            return ((int)(results[0]));
        }
        
        public System.IAsyncResult BeginMarkPlanDeleted(int PlanId, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("MarkPlanDeleted", new object[] {
                        PlanId}, callback, asyncState);
        }

        /// <summary>
        /// Waits for the MarkPlanDeleted call begun with this IAsyncResult and returns its int
        /// reply.
        /// </summary>
        public int EndMarkPlanDeleted(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((int)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/MarkPlan", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int MarkPlan(int PlanId, int State) {
            // PlanId and State are sent in that order, and State is passed through without any
            // range check on this side.
            object[] results = this.Invoke("MarkPlan", new object[] {
                        PlanId,
                        State});
            return ((int)(results[0]));
        }
        
        public System.IAsyncResult BeginMarkPlan(int PlanId, int State, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("MarkPlan", new object[] {
                        PlanId,
                        State}, callback, asyncState);
        }

        /// <summary>
        /// Rethrows any fault from the asynchronous MarkPlan call before the cast.
        /// </summary>
        public int EndMarkPlan(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((int)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/UpdatePlan", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int UpdatePlan(int PlanId, string DateFrom, string DateTo, string Subject, string Content) {
            // The dates are sent as the strings given, unparsed and unvalidated here, and the five
            // values are serialized in signature order.
            object[] results = this.Invoke("UpdatePlan", new object[] {
                        PlanId,
                        DateFrom,
                        DateTo,
                        Subject,
                        Content});
            return ((int)(results[0]));
        }
        
        public System.IAsyncResult BeginUpdatePlan(int PlanId, string DateFrom, string DateTo, string Subject, string Content, System.AsyncCallback callback, object asyncState) {
            // The five arguments must stay in UpdatePlan's parameter order, since adjacent string
            // arguments could be swapped without any error.
            return this.BeginInvoke("UpdatePlan", new object[] {
                        PlanId,
                        DateFrom,
                        DateTo,
                        Subject,
                        Content}, callback, asyncState);
        }

        /// <summary>
        /// EndInvoke returns the reply elements in order, and index 0 holds the operation's return
        /// value.
        /// </summary>
        public int EndUpdatePlan(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((int)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/AddPlan", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int AddPlan(int UserId, string DateFrom, string DateTo, string Subject, string Content) {
            // Differs from UpdatePlan only in taking UserId instead of PlanId; the int result is
            // returned as the server sends it.
            object[] results = this.Invoke("AddPlan", new object[] {
                        UserId,
                        DateFrom,
                        DateTo,
                        Subject,
                        Content});
            return ((int)(results[0]));
        }
        
        public System.IAsyncResult BeginAddPlan(int UserId, string DateFrom, string DateTo, string Subject, string Content, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("AddPlan", new object[] {
                        UserId,
                        DateFrom,
                        DateTo,
                        Subject,
                        Content}, callback, asyncState);
        }

        /// <summary>
        /// Casts the first reply element to int, as the synchronous AddPlan does; call it once for
        /// each BeginAddPlan result.
        /// </summary>
        public int EndAddPlan(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((int)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetPlanBreviary", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet GetPlanBreviary(int UserId) {
            // Sends only UserId and returns the DataSet reply for that user.
            object[] results = this.Invoke("GetPlanBreviary", new object[] {
                        UserId});
            return ((System.Data.DataSet)(results[0]));
        }
        
        public System.IAsyncResult BeginGetPlanBreviary(int UserId, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetPlanBreviary", new object[] {
                        UserId}, callback, asyncState);
        }

        /// <summary>
        /// Unboxes the DataSet from the finished call; the IAsyncResult must come from
        /// BeginGetPlanBreviary.
        /// </summary>
        public System.Data.DataSet EndGetPlanBreviary(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((System.Data.DataSet)(results[0]));
        }
    }
}

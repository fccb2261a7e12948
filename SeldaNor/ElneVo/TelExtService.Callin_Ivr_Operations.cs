/*
 * Client proxy operations that send call-in list, IVR list and work-time requests to a SOAP web
 * service and return its replies. Each request carries the HeaderValue member as a SOAP header.
 * Each of the eleven operations has four parts: a blocking method that calls Invoke and unpacks
 * the returned object array; an Async overload that forwards a null user state; an Async overload
 * that lazily builds a SendOrPostCallback field and calls InvokeAsync; and a private
 * On...OperationCompleted method that turns the framework's completion data into the operation's
 * own Completed event. Every blocking method reads its reply the same way: element 0 is the return
 * value, element 1 becomes strFlag and element 2 becomes strReturnMsg.
 */
namespace SeldaNor.ElneVo {
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using System.Data;
    
    
    public partial class TelExtService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <summary>
        /// Sends the 32 call-in settings synchronously and blocks until the service replies. The
        /// SOAP action and namespaces come from the SoapDocumentMethod attribute. With the wrapped
        /// literal style, each parameter is written as a child element named after the C#
        /// parameter, so renaming a parameter changes what is sent even though the code still
        /// compiles. A SOAP fault comes back as an exception thrown by Invoke, and then neither out
        /// string is set.
        /// </summary>
        [System.Web.Services.Protocols.SoapHeaderAttribute("HeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/ZJCreateNum400CallinList", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int ZJCreateNum400CallinList(int EnterNO, string Number400, string CallInName, int CallInType, int IsShowCallTone, int IsEvaluate, int IsPlayWorker, int IsRecWorker, int IsLeaveWord, int IsCallZJ, int IsWorkTime, int NoWorkerTimeType, string WelcomeFile, string WorkCallFile, string TransferFile, string WaitFile, string EvaluateFile, string NoWorkerTimeFile, string WorkerAnswerFile, string CallWorkerBeforeFile, int MaxUseLine, int ACDType, int ShowCallerIDType, string ShowCallerID, int CallInUnit, decimal CallInUnitFee, int ADFeeHold, decimal ADFee, int AllDayMaxCallIn, int CallerDayMaxCallIn, int IsDayMaxCallIn, int Status, out string strFlag, out string strReturnMsg) {
            // The name given to Invoke must match this method's name, because the framework looks
            // up the method's SOAP metadata by that name. The array must list the arguments in
            // declaration order, since values are matched to parameters by position.
            object[] results = this.Invoke("ZJCreateNum400CallinList", new object[] {
                        EnterNO,
                        Number400,
                        CallInName,
                        CallInType,
                        IsShowCallTone,
                        IsEvaluate,
                        IsPlayWorker,
                        IsRecWorker,
                        IsLeaveWord,
                        IsCallZJ,
                        IsWorkTime,
                        NoWorkerTimeType,
                        WelcomeFile,
                        WorkCallFile,
                        TransferFile,
                        WaitFile,
                        EvaluateFile,
                        NoWorkerTimeFile,
                        WorkerAnswerFile,
                        CallWorkerBeforeFile,
                        MaxUseLine,
                        ACDType,
                        ShowCallerIDType,
                        ShowCallerID,
                        CallInUnit,
                        CallInUnitFee,
                        ADFeeHold,
                        ADFee,
                        AllDayMaxCallIn,
                        CallerDayMaxCallIn,
                        IsDayMaxCallIn,
                        Status});
            // The reply array follows the same positional rule: the return value first, then each
            // out parameter in declaration order, which puts strFlag at element 1.
            strFlag = ((string)(results[1]));
            // strReturnMsg is the second out parameter, hence element 2. Swapping the two out
            // parameters in the signature would swap these two indexes as well.
            strReturnMsg = ((string)(results[2]));
            // Create returns an int, while the update and delete calls in this file return bool.
            // What the number means is decided by the service.
            return ((int)(results[0]));
        }
        
        /// <summary>
        /// Starts the create call without waiting and without a user state by forwarding null. The
        /// outcome then arrives only through the ZJCreateNum400CallinListCompleted event.
        /// </summary>
        public void ZJCreateNum400CallinListAsync(int EnterNO, string Number400, string CallInName, int CallInType, int IsShowCallTone, int IsEvaluate, int IsPlayWorker, int IsRecWorker, int IsLeaveWord, int IsCallZJ, int IsWorkTime, int NoWorkerTimeType, string WelcomeFile, string WorkCallFile, string TransferFile, string WaitFile, string EvaluateFile, string NoWorkerTimeFile, string WorkerAnswerFile, string CallWorkerBeforeFile, int MaxUseLine, int ACDType, int ShowCallerIDType, string ShowCallerID, int CallInUnit, decimal CallInUnitFee, int ADFeeHold, decimal ADFee, int AllDayMaxCallIn, int CallerDayMaxCallIn, int IsDayMaxCallIn, int Status) {
            this.ZJCreateNum400CallinListAsync(EnterNO, Number400, CallInName, CallInType, IsShowCallTone, IsEvaluate, IsPlayWorker, IsRecWorker, IsLeaveWord, IsCallZJ, IsWorkTime, NoWorkerTimeType, WelcomeFile, WorkCallFile, TransferFile, WaitFile, EvaluateFile, NoWorkerTimeFile, WorkerAnswerFile, CallWorkerBeforeFile, MaxUseLine, ACDType, ShowCallerIDType, ShowCallerID, CallInUnit, CallInUnitFee, ADFeeHold, ADFee, AllDayMaxCallIn, CallerDayMaxCallIn, IsDayMaxCallIn, Status, null);
        }
        
        /// <summary>
        /// Returns once the request is started. userState is handed back unchanged in the completed
        /// event args, so a caller can match each reply to its request. It is also the token that
        /// CancelAsync takes to cancel this call.
        /// </summary>
        public void ZJCreateNum400CallinListAsync(int EnterNO, string Number400, string CallInName, int CallInType, int IsShowCallTone, int IsEvaluate, int IsPlayWorker, int IsRecWorker, int IsLeaveWord, int IsCallZJ, int IsWorkTime, int NoWorkerTimeType, string WelcomeFile, string WorkCallFile, string TransferFile, string WaitFile, string EvaluateFile, string NoWorkerTimeFile, string WorkerAnswerFile, string CallWorkerBeforeFile, int MaxUseLine, int ACDType, int ShowCallerIDType, string ShowCallerID, int CallInUnit, decimal CallInUnitFee, int ADFeeHold, decimal ADFee, int AllDayMaxCallIn, int CallerDayMaxCallIn, int IsDayMaxCallIn, int Status, object userState) {
            // The callback delegate is built on the first asynchronous call and then kept in the
            // field, so later calls on the same proxy reuse it. Without it, InvokeAsync would have
            // no method to deliver the reply to.
            if ((this.ZJCreateNum400CallinListOperationCompleted == null)) {
                this.ZJCreateNum400CallinListOperationCompleted = new System.Threading.SendOrPostCallback(this.OnZJCreateNum400CallinListOperationCompleted);
            }
            // The same 32 values in the same order as the blocking call. InvokeAsync serializes
            // them now and passes the decoded reply, or the error, to the callback when the call
            // ends.
            this.InvokeAsync("ZJCreateNum400CallinList", new object[] {
                        EnterNO,
                        Number400,
                        CallInName,
                        CallInType,
                        IsShowCallTone,
                        IsEvaluate,
                        IsPlayWorker,
                        IsRecWorker,
                        IsLeaveWord,
                        IsCallZJ,
                        IsWorkTime,
                        NoWorkerTimeType,
                        WelcomeFile,
                        WorkCallFile,
                        TransferFile,
                        WaitFile,
                        EvaluateFile,
                        NoWorkerTimeFile,
                        WorkerAnswerFile,
                        CallWorkerBeforeFile,
                        MaxUseLine,
                        ACDType,
                        ShowCallerIDType,
                        ShowCallerID,
                        CallInUnit,
                        CallInUnitFee,
                        ADFeeHold,
                        ADFee,
                        AllDayMaxCallIn,
                        CallerDayMaxCallIn,
                        IsDayMaxCallIn,
                        Status}, this.ZJCreateNum400CallinListOperationCompleted, userState);
        }
        
        /// <summary>
        /// Called by the framework when the asynchronous create ends. arg is the
        /// InvokeCompletedEventArgs for that call.
        /// </summary>
        private void OnZJCreateNum400CallinListOperationCompleted(object arg) {
            // With no subscriber, the reply, including any error, is dropped without notice.
            if ((this.ZJCreateNum400CallinListCompleted != null)) {
                // The cast is needed because SendOrPostCallback hands over a plain object.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results, Error, Cancelled and UserState are passed on as received. This method
                // reads none of them itself; turning the array into the int result and the two
                // strings is left to ZJCreateNum400CallinListCompletedEventArgs.
                this.ZJCreateNum400CallinListCompleted(this, new ZJCreateNum400CallinListCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Updates a call-in entry identified by EnterNO, Number400 and ShortNum. It sends the same
        /// settings as the create call plus ShortNum, 33 values in all, and returns the service's
        /// bool.
        /// </summary>
        [System.Web.Services.Protocols.SoapHeaderAttribute("HeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/ZJUpdateCallinList", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool ZJUpdateCallinList(int EnterNO, string Number400, string ShortNum, string CallInName, int CallInType, int IsShowCallTone, int IsEvaluate, int IsPlayWorker, int IsRecWorker, int IsLeaveWord, int IsCallZJ, int IsWorkTime, int NoWorkerTimeType, string WelcomeFile, string WorkCallFile, string TransferFile, string WaitFile, string EvaluateFile, string NoWorkerTimeFile, string WorkerAnswerFile, string CallWorkerBeforeFile, int MaxUseLine, int ACDType, int ShowCallerIDType, string ShowCallerID, int CallInUnit, decimal CallInUnitFee, int ADFeeHold, decimal ADFee, int AllDayMaxCallIn, int CallerDayMaxCallIn, int IsDayMaxCallIn, int Status, out string strFlag, out string strReturnMsg) {
            // ShortNum is third here, so every later value sits one position further on than in
            // the create call. For example, CallInName is element 3 here and element 2 there, so
            // each array must follow its own method's signature.
            object[] results = this.Invoke("ZJUpdateCallinList", new object[] {
                        EnterNO,
                        Number400,
                        ShortNum,
                        CallInName,
                        CallInType,
                        IsShowCallTone,
                        IsEvaluate,
                        IsPlayWorker,
                        IsRecWorker,
                        IsLeaveWord,
                        IsCallZJ,
                        IsWorkTime,
                        NoWorkerTimeType,
                        WelcomeFile,
                        WorkCallFile,
                        TransferFile,
                        WaitFile,
                        EvaluateFile,
                        NoWorkerTimeFile,
                        WorkerAnswerFile,
                        CallWorkerBeforeFile,
                        MaxUseLine,
                        ACDType,
                        ShowCallerIDType,
                        ShowCallerID,
                        CallInUnit,
                        CallInUnitFee,
                        ADFeeHold,
                        ADFee,
                        AllDayMaxCallIn,
                        CallerDayMaxCallIn,
                        IsDayMaxCallIn,
                        Status});
            // Same reply layout as the create call: strFlag is element 1 and strReturnMsg is
            // element 2.
            strFlag = ((string)(results[1]));
            strReturnMsg = ((string)(results[2]));
            // Unlike the create call, the return value is unboxed as bool.
            return ((bool)(results[0]));
        }
        
        /// <summary>
        /// Null-state shortcut for the asynchronous update. The reply comes only through
        /// ZJUpdateCallinListCompleted.
        /// </summary>
        public void ZJUpdateCallinListAsync(int EnterNO, string Number400, string ShortNum, string CallInName, int CallInType, int IsShowCallTone, int IsEvaluate, int IsPlayWorker, int IsRecWorker, int IsLeaveWord, int IsCallZJ, int IsWorkTime, int NoWorkerTimeType, string WelcomeFile, string WorkCallFile, string TransferFile, string WaitFile, string EvaluateFile, string NoWorkerTimeFile, string WorkerAnswerFile, string CallWorkerBeforeFile, int MaxUseLine, int ACDType, int ShowCallerIDType, string ShowCallerID, int CallInUnit, decimal CallInUnitFee, int ADFeeHold, decimal ADFee, int AllDayMaxCallIn, int CallerDayMaxCallIn, int IsDayMaxCallIn, int Status) {
            this.ZJUpdateCallinListAsync(EnterNO, Number400, ShortNum, CallInName, CallInType, IsShowCallTone, IsEvaluate, IsPlayWorker, IsRecWorker, IsLeaveWord, IsCallZJ, IsWorkTime, NoWorkerTimeType, WelcomeFile, WorkCallFile, TransferFile, WaitFile, EvaluateFile, NoWorkerTimeFile, WorkerAnswerFile, CallWorkerBeforeFile, MaxUseLine, ACDType, ShowCallerIDType, ShowCallerID, CallInUnit, CallInUnitFee, ADFeeHold, ADFee, AllDayMaxCallIn, CallerDayMaxCallIn, IsDayMaxCallIn, Status, null);
        }
        
        /// <summary>
        /// Asynchronous update. userState comes back untouched in the completed event args and
        /// identifies this call to CancelAsync.
        /// </summary>
        public void ZJUpdateCallinListAsync(int EnterNO, string Number400, string ShortNum, string CallInName, int CallInType, int IsShowCallTone, int IsEvaluate, int IsPlayWorker, int IsRecWorker, int IsLeaveWord, int IsCallZJ, int IsWorkTime, int NoWorkerTimeType, string WelcomeFile, string WorkCallFile, string TransferFile, string WaitFile, string EvaluateFile, string NoWorkerTimeFile, string WorkerAnswerFile, string CallWorkerBeforeFile, int MaxUseLine, int ACDType, int ShowCallerIDType, string ShowCallerID, int CallInUnit, decimal CallInUnitFee, int ADFeeHold, decimal ADFee, int AllDayMaxCallIn, int CallerDayMaxCallIn, int IsDayMaxCallIn, int Status, object userState) {
            // The delegate is created once and reused for every later asynchronous update on this
            // proxy instance.
            if ((this.ZJUpdateCallinListOperationCompleted == null)) {
                this.ZJUpdateCallinListOperationCompleted = new System.Threading.SendOrPostCallback(this.OnZJUpdateCallinListOperationCompleted);
            }
            // The 33 values in the blocking method's order, with ShortNum third. Reordering them
            // here but not there would make the two paths send different requests.
            this.InvokeAsync("ZJUpdateCallinList", new object[] {
                        EnterNO,
                        Number400,
                        ShortNum,
                        CallInName,
                        CallInType,
                        IsShowCallTone,
                        IsEvaluate,
                        IsPlayWorker,
                        IsRecWorker,
                        IsLeaveWord,
                        IsCallZJ,
                        IsWorkTime,
                        NoWorkerTimeType,
                        WelcomeFile,
                        WorkCallFile,
                        TransferFile,
                        WaitFile,
                        EvaluateFile,
                        NoWorkerTimeFile,
                        WorkerAnswerFile,
                        CallWorkerBeforeFile,
                        MaxUseLine,
                        ACDType,
                        ShowCallerIDType,
                        ShowCallerID,
                        CallInUnit,
                        CallInUnitFee,
                        ADFeeHold,
                        ADFee,
                        AllDayMaxCallIn,
                        CallerDayMaxCallIn,
                        IsDayMaxCallIn,
                        Status}, this.ZJUpdateCallinListOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion handler for the asynchronous update.
        /// </summary>
        private void OnZJUpdateCallinListOperationCompleted(object arg) {
            // No subscriber means the reply and any error are ignored.
            if ((this.ZJUpdateCallinListCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Forwards the raw array, the error, the cancel flag and the user state. Reading
                // the bool and the out strings happens in ZJUpdateCallinListCompletedEventArgs,
                // not here.
                this.ZJUpdateCallinListCompleted(this, new ZJUpdateCallinListCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Changes only the Status of one call-in entry. Like the update and delete calls, it
        /// identifies the entry by EnterNO, Number400 and ShortNum; no other setting is sent.
        /// </summary>
        [System.Web.Services.Protocols.SoapHeaderAttribute("HeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/ZJUpdateCallinStatus", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool ZJUpdateCallinStatus(int EnterNO, string Number400, string ShortNum, int Status, out string strFlag, out string strReturnMsg) {
            // Four values, in the same order as the signature.
            object[] results = this.Invoke("ZJUpdateCallinStatus", new object[] {
                        EnterNO,
                        Number400,
                        ShortNum,
                        Status});
            // For a three-element reply whose first element is true, elements 1 and 2 are copied
            // into strFlag and strReturnMsg and the method returns true.
            strFlag = ((string)(results[1]));
            strReturnMsg = ((string)(results[2]));
            // The bool comes from element 0, the wrapped response's first child.
            return ((bool)(results[0]));
        }
        
        /// <summary>
        /// Starts the status change with a null user state.
        /// </summary>
        public void ZJUpdateCallinStatusAsync(int EnterNO, string Number400, string ShortNum, int Status) {
            this.ZJUpdateCallinStatusAsync(EnterNO, Number400, ShortNum, Status, null);
        }
        
        /// <summary>
        /// Asynchronous status change. The result is reported through
        /// ZJUpdateCallinStatusCompleted, together with the given userState.
        /// </summary>
        public void ZJUpdateCallinStatusAsync(int EnterNO, string Number400, string ShortNum, int Status, object userState) {
            // The callback field is filled on the first asynchronous status call and kept for
            // later ones.
            if ((this.ZJUpdateCallinStatusOperationCompleted == null)) {
                this.ZJUpdateCallinStatusOperationCompleted = new System.Threading.SendOrPostCallback(this.OnZJUpdateCallinStatusOperationCompleted);
            }
            // Same four values and order as the blocking method.
            this.InvokeAsync("ZJUpdateCallinStatus", new object[] {
                        EnterNO,
                        Number400,
                        ShortNum,
                        Status}, this.ZJUpdateCallinStatusOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion handler for the asynchronous status change.
        /// </summary>
        private void OnZJUpdateCallinStatusOperationCompleted(object arg) {
            // Without a subscriber nothing is raised and the outcome is lost.
            if ((this.ZJUpdateCallinStatusCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Wraps the framework's data in ZJUpdateCallinStatusCompletedEventArgs without
                // reading the array here.
                this.ZJUpdateCallinStatusCompleted(this, new ZJUpdateCallinStatusCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Deletes one call-in entry identified by EnterNO, Number400 and ShortNum. The two
        /// attributes are listed in the reverse order from the methods above; attribute order has
        /// no effect, so the header and SOAP settings are the same.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/ZJDeleteCallinList", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("HeaderValue")]
        public bool ZJDeleteCallinList(int EnterNO, string Number400, string ShortNum, out string strFlag, out string strReturnMsg) {
            // Three values, matched by position to the three input parameters.
            object[] results = this.Invoke("ZJDeleteCallinList", new object[] {
                        EnterNO,
                        Number400,
                        ShortNum});
            // The out strings are filled from elements 1 and 2 of the reply, as in every blocking
            // method here.
            strFlag = ((string)(results[1]));
            strReturnMsg = ((string)(results[2]));
            // element 0 is read as the bool outcome.
            return ((bool)(results[0]));
        }
        
        /// <summary>
        /// Null-state form of the asynchronous delete.
        /// </summary>
        public void ZJDeleteCallinListAsync(int EnterNO, string Number400, string ShortNum) {
            this.ZJDeleteCallinListAsync(EnterNO, Number400, ShortNum, null);
        }
        
        /// <summary>
        /// Asynchronous delete. The reply arrives through ZJDeleteCallinListCompleted, carrying
        /// userState back.
        /// </summary>
        public void ZJDeleteCallinListAsync(int EnterNO, string Number400, string ShortNum, object userState) {
            // The completion delegate is created only once per proxy instance.
            if ((this.ZJDeleteCallinListOperationCompleted == null)) {
                this.ZJDeleteCallinListOperationCompleted = new System.Threading.SendOrPostCallback(this.OnZJDeleteCallinListOperationCompleted);
            }
            // Same three values as the blocking delete.
            this.InvokeAsync("ZJDeleteCallinList", new object[] {
                        EnterNO,
                        Number400,
                        ShortNum}, this.ZJDeleteCallinListOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion handler for the asynchronous delete.
        /// </summary>
        private void OnZJDeleteCallinListOperationCompleted(object arg) {
            // Skipped when nothing subscribes, so a failed delete with no listener goes unnoticed.
            if ((this.ZJDeleteCallinListCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Passes the reply data on unchanged inside ZJDeleteCallinListCompletedEventArgs.
                this.ZJDeleteCallinListCompleted(this, new ZJDeleteCallinListCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Fetches the IVR entries of one 400 number as a DataTable. The table is built on the
        /// client from the schema and data in the reply, so its columns come from the service's
        /// reply rather than from any type in this class.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/ZJGetNumber400IVRList", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("HeaderValue")]
        public System.Data.DataTable ZJGetNumber400IVRList(int EnterNO, string Number400, out string strFlag, out string strReturnMsg) {
            // Only the enterprise number and the 400 number are sent.
            object[] results = this.Invoke("ZJGetNumber400IVRList", new object[] {
                        EnterNO,
                        Number400});
            strFlag = ((string)(results[1]));
            strReturnMsg = ((string)(results[2]));
            // element 0 holds the deserialized table, cast back to DataTable.
            return ((System.Data.DataTable)(results[0]));
        }
        
        /// <summary>
        /// Null-state form of the asynchronous IVR list fetch.
        /// </summary>
        public void ZJGetNumber400IVRListAsync(int EnterNO, string Number400) {
            this.ZJGetNumber400IVRListAsync(EnterNO, Number400, null);
        }
        
        /// <summary>
        /// Asynchronous IVR list fetch. The table reaches callers only through
        /// ZJGetNumber400IVRListCompleted.
        /// </summary>
        public void ZJGetNumber400IVRListAsync(int EnterNO, string Number400, object userState) {
            // The delegate is built on first use and reused afterwards.
            if ((this.ZJGetNumber400IVRListOperationCompleted == null)) {
                this.ZJGetNumber400IVRListOperationCompleted = new System.Threading.SendOrPostCallback(this.OnZJGetNumber400IVRListOperationCompleted);
            }
            // Same two values as the blocking fetch.
            this.InvokeAsync("ZJGetNumber400IVRList", new object[] {
                        EnterNO,
                        Number400}, this.ZJGetNumber400IVRListOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion handler for the asynchronous IVR list fetch.
        /// </summary>
        private void OnZJGetNumber400IVRListOperationCompleted(object arg) {
            // With no subscriber, the fetched table is discarded.
            if ((this.ZJGetNumber400IVRListCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Passes the raw results on. The DataTable inside element 0 is left for
                // ZJGetNumber400IVRListCompletedEventArgs to expose.
                this.ZJGetNumber400IVRListCompleted(this, new ZJGetNumber400IVRListCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Same request as ZJGetNumber400IVRList, but the reply's first element is returned as a
        /// string. Nothing here parses that text, so a caller who needs rows must read it, while
        /// the DataTable variant gets rows through deserialization.
        /// </summary>
        [System.Web.Services.Protocols.SoapHeaderAttribute("HeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/ZJGetNumber400IVRList_xml", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string ZJGetNumber400IVRList_xml(int EnterNO, string Number400, out string strFlag, out string strReturnMsg) {
            // Sends the same two values as the DataTable variant under a separate operation name.
            object[] results = this.Invoke("ZJGetNumber400IVRList_xml", new object[] {
                        EnterNO,
                        Number400});
            strFlag = ((string)(results[1]));
            strReturnMsg = ((string)(results[2]));
            // element 0 is cast to string instead of DataTable.
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// Null-state form of the asynchronous string fetch.
        /// </summary>
        public void ZJGetNumber400IVRList_xmlAsync(int EnterNO, string Number400) {
            this.ZJGetNumber400IVRList_xmlAsync(EnterNO, Number400, null);
        }
        
        /// <summary>
        /// Asynchronous string fetch. The text arrives through ZJGetNumber400IVRList_xmlCompleted.
        /// </summary>
        public void ZJGetNumber400IVRList_xmlAsync(int EnterNO, string Number400, object userState) {
            // The callback field is assigned once and reused.
            if ((this.ZJGetNumber400IVRList_xmlOperationCompleted == null)) {
                this.ZJGetNumber400IVRList_xmlOperationCompleted = new System.Threading.SendOrPostCallback(this.OnZJGetNumber400IVRList_xmlOperationCompleted);
            }
            // Same two values as the blocking string fetch.
            this.InvokeAsync("ZJGetNumber400IVRList_xml", new object[] {
                        EnterNO,
                        Number400}, this.ZJGetNumber400IVRList_xmlOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion handler for the asynchronous string fetch.
        /// </summary>
        private void OnZJGetNumber400IVRList_xmlOperationCompleted(object arg) {
            // Nothing is raised if no handler is attached.
            if ((this.ZJGetNumber400IVRList_xmlCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Wraps the framework's results in ZJGetNumber400IVRList_xmlCompletedEventArgs as
                // they are.
                this.ZJGetNumber400IVRList_xmlCompleted(this, new ZJGetNumber400IVRList_xmlCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Adds an IVR entry under a 400 number, sending 16 values and returning the service's int.
        /// RerurnKey is used as spelled. With the wrapped literal style that spelling is the
        /// element name sent, so changing it on the client alone changes the request.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/ZJAddNumber400IVRList", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("HeaderValue")]
        public int ZJAddNumber400IVRList(int EnterNO, string Number400, string IVRName, int CallInID, int IsTopSel, string UserSelect, int IVRType, string IVRFile, string KeyLen, string WXKey, string RerurnKey, int ACDID, int WorkerGroupID, int IsCheckLogin, int IsLastWorker, int NoWorkSelect, out string strFlag, out string strReturnMsg) {
            // The 16 values follow the signature's order, with Number400 second and NoWorkSelect
            // last.
            object[] results = this.Invoke("ZJAddNumber400IVRList", new object[] {
                        EnterNO,
                        Number400,
                        IVRName,
                        CallInID,
                        IsTopSel,
                        UserSelect,
                        IVRType,
                        IVRFile,
                        KeyLen,
                        WXKey,
                        RerurnKey,
                        ACDID,
                        WorkerGroupID,
                        IsCheckLogin,
                        IsLastWorker,
                        NoWorkSelect});
            // Reply layout as elsewhere: strFlag at element 1, strReturnMsg at element 2.
            strFlag = ((string)(results[1]));
            strReturnMsg = ((string)(results[2]));
            // Like the create call-in call, the add returns an int rather than a bool.
            return ((int)(results[0]));
        }
        
        /// <summary>
        /// Null-state form of the asynchronous IVR add.
        /// </summary>
        public void ZJAddNumber400IVRListAsync(int EnterNO, string Number400, string IVRName, int CallInID, int IsTopSel, string UserSelect, int IVRType, string IVRFile, string KeyLen, string WXKey, string RerurnKey, int ACDID, int WorkerGroupID, int IsCheckLogin, int IsLastWorker, int NoWorkSelect) {
            this.ZJAddNumber400IVRListAsync(EnterNO, Number400, IVRName, CallInID, IsTopSel, UserSelect, IVRType, IVRFile, KeyLen, WXKey, RerurnKey, ACDID, WorkerGroupID, IsCheckLogin, IsLastWorker, NoWorkSelect, null);
        }
        
        /// <summary>
        /// Asynchronous IVR add. userState is handed back in ZJAddNumber400IVRListCompleted.
        /// </summary>
        public void ZJAddNumber400IVRListAsync(int EnterNO, string Number400, string IVRName, int CallInID, int IsTopSel, string UserSelect, int IVRType, string IVRFile, string KeyLen, string WXKey, string RerurnKey, int ACDID, int WorkerGroupID, int IsCheckLogin, int IsLastWorker, int NoWorkSelect, object userState) {
            // The callback delegate is built once per proxy and kept for later calls.
            if ((this.ZJAddNumber400IVRListOperationCompleted == null)) {
                this.ZJAddNumber400IVRListOperationCompleted = new System.Threading.SendOrPostCallback(this.OnZJAddNumber400IVRListOperationCompleted);
            }
            // Same 16 values and order as the blocking add.
            this.InvokeAsync("ZJAddNumber400IVRList", new object[] {
                        EnterNO,
                        Number400,
                        IVRName,
                        CallInID,
                        IsTopSel,
                        UserSelect,
                        IVRType,
                        IVRFile,
                        KeyLen,
                        WXKey,
                        RerurnKey,
                        ACDID,
                        WorkerGroupID,
                        IsCheckLogin,
                        IsLastWorker,
                        NoWorkSelect}, this.ZJAddNumber400IVRListOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion handler for the asynchronous IVR add.
        /// </summary>
        private void OnZJAddNumber400IVRListOperationCompleted(object arg) {
            // Without subscribers the result of the add is ignored.
            if ((this.ZJAddNumber400IVRListCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Forwards results, error, cancel flag and state to
                // ZJAddNumber400IVRListCompletedEventArgs.
                this.ZJAddNumber400IVRListCompleted(this, new ZJAddNumber400IVRListCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Updates an IVR entry chosen by IVRID rather than by Number400. IVRID takes the second
        /// position that Number400 holds in the add call, and the remaining 14 settings match the
        /// add call one for one.
        /// </summary>
        [System.Web.Services.Protocols.SoapHeaderAttribute("HeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/ZJUpdateNumber400IVRList", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool ZJUpdateNumber400IVRList(int EnterNO, int IVRID, string IVRName, int CallInID, int IsTopSel, string UserSelect, int IVRType, string IVRFile, string KeyLen, string WXKey, string RerurnKey, int ACDID, int WorkerGroupID, int IsCheckLogin, int IsLastWorker, int NoWorkSelect, out string strFlag, out string strReturnMsg) {
            // IVRID is element 1 of this array where the add call has Number400. The other
            // positions are the same as in the add.
            object[] results = this.Invoke("ZJUpdateNumber400IVRList", new object[] {
                        EnterNO,
                        IVRID,
                        IVRName,
                        CallInID,
                        IsTopSel,
                        UserSelect,
                        IVRType,
                        IVRFile,
                        KeyLen,
                        WXKey,
                        RerurnKey,
                        ACDID,
                        WorkerGroupID,
                        IsCheckLogin,
                        IsLastWorker,
                        NoWorkSelect});
            // strFlag and strReturnMsg are read from elements 1 and 2.
            strFlag = ((string)(results[1]));
            strReturnMsg = ((string)(results[2]));
            // The update reports its outcome as a bool, unlike the add's int.
            return ((bool)(results[0]));
        }
        
        /// <summary>
        /// Null-state form of the asynchronous IVR update.
        /// </summary>
        public void ZJUpdateNumber400IVRListAsync(int EnterNO, int IVRID, string IVRName, int CallInID, int IsTopSel, string UserSelect, int IVRType, string IVRFile, string KeyLen, string WXKey, string RerurnKey, int ACDID, int WorkerGroupID, int IsCheckLogin, int IsLastWorker, int NoWorkSelect) {
            this.ZJUpdateNumber400IVRListAsync(EnterNO, IVRID, IVRName, CallInID, IsTopSel, UserSelect, IVRType, IVRFile, KeyLen, WXKey, RerurnKey, ACDID, WorkerGroupID, IsCheckLogin, IsLastWorker, NoWorkSelect, null);
        }
        
        /// <summary>
        /// Asynchronous IVR update. The result arrives through ZJUpdateNumber400IVRListCompleted.
        /// </summary>
        public void ZJUpdateNumber400IVRListAsync(int EnterNO, int IVRID, string IVRName, int CallInID, int IsTopSel, string UserSelect, int IVRType, string IVRFile, string KeyLen, string WXKey, string RerurnKey, int ACDID, int WorkerGroupID, int IsCheckLogin, int IsLastWorker, int NoWorkSelect, object userState) {
            // The delegate is created on the first call and reused after that.
            if ((this.ZJUpdateNumber400IVRListOperationCompleted == null)) {
                this.ZJUpdateNumber400IVRListOperationCompleted = new System.Threading.SendOrPostCallback(this.OnZJUpdateNumber400IVRListOperationCompleted);
            }
            // Same 16 values as the blocking update, with IVRID second.
            this.InvokeAsync("ZJUpdateNumber400IVRList", new object[] {
                        EnterNO,
                        IVRID,
                        IVRName,
                        CallInID,
                        IsTopSel,
                        UserSelect,
                        IVRType,
                        IVRFile,
                        KeyLen,
                        WXKey,
                        RerurnKey,
                        ACDID,
                        WorkerGroupID,
                        IsCheckLogin,
                        IsLastWorker,
                        NoWorkSelect}, this.ZJUpdateNumber400IVRListOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion handler for the asynchronous IVR update.
        /// </summary>
        private void OnZJUpdateNumber400IVRListOperationCompleted(object arg) {
            // Does nothing when no handler is attached.
            if ((this.ZJUpdateNumber400IVRListCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Passes the framework's data into ZJUpdateNumber400IVRListCompletedEventArgs
                // unchanged.
                this.ZJUpdateNumber400IVRListCompleted(this, new ZJUpdateNumber400IVRListCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Deletes an IVR entry. Unlike the update, which sends only IVRID, this call sends both
        /// Number400 and IVRID.
        /// </summary>
        [System.Web.Services.Protocols.SoapHeaderAttribute("HeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/ZJDeleteNumber400IVRList", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool ZJDeleteNumber400IVRList(int EnterNO, string Number400, int IVRID, out string strFlag, out string strReturnMsg) {
            // Three values: enterprise number, 400 number, then IVRID.
            object[] results = this.Invoke("ZJDeleteNumber400IVRList", new object[] {
                        EnterNO,
                        Number400,
                        IVRID});
            // The two out strings come from elements 1 and 2, as in the other calls.
            strFlag = ((string)(results[1]));
            strReturnMsg = ((string)(results[2]));
            // The bool outcome is element 0.
            return ((bool)(results[0]));
        }
        
        /// <summary>
        /// Null-state form of the asynchronous IVR delete.
        /// </summary>
        public void ZJDeleteNumber400IVRListAsync(int EnterNO, string Number400, int IVRID) {
            this.ZJDeleteNumber400IVRListAsync(EnterNO, Number400, IVRID, null);
        }
        
        /// <summary>
        /// Asynchronous IVR delete. userState is returned with ZJDeleteNumber400IVRListCompleted.
        /// </summary>
        public void ZJDeleteNumber400IVRListAsync(int EnterNO, string Number400, int IVRID, object userState) {
            // The callback field is assigned once and then reused.
            if ((this.ZJDeleteNumber400IVRListOperationCompleted == null)) {
                this.ZJDeleteNumber400IVRListOperationCompleted = new System.Threading.SendOrPostCallback(this.OnZJDeleteNumber400IVRListOperationCompleted);
            }
            // Same three values in the same order as the blocking delete.
            this.InvokeAsync("ZJDeleteNumber400IVRList", new object[] {
                        EnterNO,
                        Number400,
                        IVRID}, this.ZJDeleteNumber400IVRListOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion handler for the asynchronous IVR delete.
        /// </summary>
        private void OnZJDeleteNumber400IVRListOperationCompleted(object arg) {
            // With no subscriber the outcome is not reported anywhere.
            if ((this.ZJDeleteNumber400IVRListCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Wraps the raw reply data in ZJDeleteNumber400IVRListCompletedEventArgs.
                this.ZJDeleteNumber400IVRListCompleted(this, new ZJDeleteNumber400IVRListCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Fetches work-time entries as a DataTable. The request names only the enterprise through
        /// EnterNO; no 400 number is sent.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/ZJGetEnterWorkTimeList", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("HeaderValue")]
        public System.Data.DataTable ZJGetEnterWorkTimeList(int EnterNO, out string strFlag, out string strReturnMsg) {
            // A one-element array, since EnterNO is the only input.
            object[] results = this.Invoke("ZJGetEnterWorkTimeList", new object[] {
                        EnterNO});
            // The out strings are read from elements 1 and 2 as in every other call.
            strFlag = ((string)(results[1]));
            strReturnMsg = ((string)(results[2]));
            // element 0 is cast to DataTable.
            return ((System.Data.DataTable)(results[0]));
        }
        
        /// <summary>
        /// Null-state form of the asynchronous work-time fetch.
        /// </summary>
        public void ZJGetEnterWorkTimeListAsync(int EnterNO) {
            this.ZJGetEnterWorkTimeListAsync(EnterNO, null);
        }
        
        /// <summary>
        /// Asynchronous work-time fetch. The table comes back through
        /// ZJGetEnterWorkTimeListCompleted.
        /// </summary>
        public void ZJGetEnterWorkTimeListAsync(int EnterNO, object userState) {
            // The delegate is created once per proxy.
            if ((this.ZJGetEnterWorkTimeListOperationCompleted == null)) {
                this.ZJGetEnterWorkTimeListOperationCompleted = new System.Threading.SendOrPostCallback(this.OnZJGetEnterWorkTimeListOperationCompleted);
            }
            // The single EnterNO value, as in the blocking fetch.
            this.InvokeAsync("ZJGetEnterWorkTimeList", new object[] {
                        EnterNO}, this.ZJGetEnterWorkTimeListOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion handler for the asynchronous work-time fetch.
        /// </summary>
        private void OnZJGetEnterWorkTimeListOperationCompleted(object arg) {
            // Nothing happens if no handler is attached.
            if ((this.ZJGetEnterWorkTimeListCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Passes the results on to ZJGetEnterWorkTimeListCompletedEventArgs without
                // reading them.
                this.ZJGetEnterWorkTimeListCompleted(this, new ZJGetEnterWorkTimeListCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// String form of the work-time fetch. It sends the same EnterNO but returns element 0 as
        /// unparsed text, not as a DataTable.
        /// </summary>
        [System.Web.Services.Protocols.SoapHeaderAttribute("HeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/ZJGetEnterWorkTimeList_xml", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string ZJGetEnterWorkTimeList_xml(int EnterNO, out string strFlag, out string strReturnMsg) {
            // The only value sent is EnterNO.
            object[] results = this.Invoke("ZJGetEnterWorkTimeList_xml", new object[] {
                        EnterNO});
            // Same reply layout: flag at element 1, message at element 2.
            strFlag = ((string)(results[1]));
            strReturnMsg = ((string)(results[2]));
            // The first element is cast to string.
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// Null-state form of the asynchronous string work-time fetch.
        /// </summary>
        public void ZJGetEnterWorkTimeList_xmlAsync(int EnterNO) {
            this.ZJGetEnterWorkTimeList_xmlAsync(EnterNO, null);
        }
        
        /// <summary>
        /// Asynchronous string work-time fetch. The text is delivered through
        /// ZJGetEnterWorkTimeList_xmlCompleted with the given userState.
        /// </summary>
        public void ZJGetEnterWorkTimeList_xmlAsync(int EnterNO, object userState) {
            // The delegate is built on first use and kept for later calls.
            if ((this.ZJGetEnterWorkTimeList_xmlOperationCompleted == null)) {
                this.ZJGetEnterWorkTimeList_xmlOperationCompleted = new System.Threading.SendOrPostCallback(this.OnZJGetEnterWorkTimeList_xmlOperationCompleted);
            }
            // Sends the single EnterNO value.
            this.InvokeAsync("ZJGetEnterWorkTimeList_xml", new object[] {
                        EnterNO}, this.ZJGetEnterWorkTimeList_xmlOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion handler for the asynchronous string work-time fetch.
        /// </summary>
        private void OnZJGetEnterWorkTimeList_xmlOperationCompleted(object arg) {
            // With no subscriber the returned text is discarded.
            if ((this.ZJGetEnterWorkTimeList_xmlCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Forwards results, error, cancel flag and state to
                // ZJGetEnterWorkTimeList_xmlCompletedEventArgs unchanged.
                this.ZJGetEnterWorkTimeList_xmlCompleted(this, new ZJGetEnterWorkTimeList_xmlCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
    }
}

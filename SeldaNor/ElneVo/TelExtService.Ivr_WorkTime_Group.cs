namespace SeldaNor.ElneVo {
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using System.ComponentModel;
    using System.Data;
    
    
    public partial class TelExtService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
#if TELEXT_EVENTS_REPEATED // these events repeat TelExtService.cs, where they are built
        /// <remarks/>
        public event ZJGetNumber400IVRListCompletedEventHandler ZJGetNumber400IVRListCompleted;
        
        /// <remarks/>
        public event ZJGetNumber400IVRList_xmlCompletedEventHandler ZJGetNumber400IVRList_xmlCompleted;
        
        /// <remarks/>
        public event ZJAddNumber400IVRListCompletedEventHandler ZJAddNumber400IVRListCompleted;
        
        /// <remarks/>
        public event ZJUpdateNumber400IVRListCompletedEventHandler ZJUpdateNumber400IVRListCompleted;
        
        /// <remarks/>
        public event ZJDeleteNumber400IVRListCompletedEventHandler ZJDeleteNumber400IVRListCompleted;
        
        /// <remarks/>
        public event ZJGetEnterWorkTimeListCompletedEventHandler ZJGetEnterWorkTimeListCompleted;
        
        /// <remarks/>
        public event ZJGetEnterWorkTimeList_xmlCompletedEventHandler ZJGetEnterWorkTimeList_xmlCompleted;
        
        /// <remarks/>
        public event ZJAddEnterWorkTimeListCompletedEventHandler ZJAddEnterWorkTimeListCompleted;
        
        /// <remarks/>
        public event ZJUpdateEnterWorkTimeListCompletedEventHandler ZJUpdateEnterWorkTimeListCompleted;
        
        /// <remarks/>
        public event ZJDeleteEnterWorkTimeListCompletedEventHandler ZJDeleteEnterWorkTimeListCompleted;
        
        /// <remarks/>
        public event ZJGetBlackNumberListCompletedEventHandler ZJGetBlackNumberListCompleted;
        
        /// <remarks/>
        public event ZJGetBlackNumberList_xmlCompletedEventHandler ZJGetBlackNumberList_xmlCompleted;
        
        /// <remarks/>
        public event ZJAddBlackNumberCompletedEventHandler ZJAddBlackNumberCompleted;
        
        /// <remarks/>
        public event ZJDeleteBlackNumberCompletedEventHandler ZJDeleteBlackNumberCompleted;
        
        /// <remarks/>
        public event ZJGetEnterWorkerGroupListCompletedEventHandler ZJGetEnterWorkerGroupListCompleted;
        
        /// <remarks/>
        public event ZJGetEnterWorkerGroupList_xmlCompletedEventHandler ZJGetEnterWorkerGroupList_xmlCompleted;
        
        /// <remarks/>
        public event ZJAddEnterWorkerGroupCompletedEventHandler ZJAddEnterWorkerGroupCompleted;
#endif
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("HeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/ZJAddEnterAgentWorkerGroup", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int ZJAddEnterAgentWorkerGroup(int EnterNO, string WorkerGroupWeb, string WorkerGroupMark, int IsAgentGroup, int IsLeaveSMS, int LeaveSMSType, string LeaveSMSNumber, out string strFlag, out string strReturnMsg) {
            // The argument array must match the declared parameter order of the web method,
            // because Invoke maps each element to the method's parameters by position.
            object[] results = this.Invoke("ZJAddEnterAgentWorkerGroup", new object[] {
                        EnterNO,
                        WorkerGroupWeb,
                        WorkerGroupMark,
                        IsAgentGroup,
                        IsLeaveSMS,
                        LeaveSMSType,
                        LeaveSMSNumber});
            // The casts assume the response always holds three elements; a shorter array throws
            // IndexOutOfRangeException, and a SOAP fault is thrown from Invoke before this line is
            // reached.
            strFlag = ((string)(results[1]));
            strReturnMsg = ((string)(results[2]));
            // The service's return value comes back at index 0 and the out parameters follow in
            // declared order, so results[1] is strFlag and results[2] is strReturnMsg; reordering
            // the out parameters would swap these casts. This call returns an int, unlike the
            // update and delete calls, which return a bool.
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public void ZJAddEnterAgentWorkerGroupAsync(int EnterNO, string WorkerGroupWeb, string WorkerGroupMark, int IsAgentGroup, int IsLeaveSMS, int LeaveSMSType, string LeaveSMSNumber) {
            // Passing a null userState means concurrent calls cannot be told apart in the
            // completed handler; use the overload with userState to match responses to requests.
            this.ZJAddEnterAgentWorkerGroupAsync(EnterNO, WorkerGroupWeb, WorkerGroupMark, IsAgentGroup, IsLeaveSMS, LeaveSMSType, LeaveSMSNumber, null);
        }
        
        /// <remarks/>
        public void ZJAddEnterAgentWorkerGroupAsync(int EnterNO, string WorkerGroupWeb, string WorkerGroupMark, int IsAgentGroup, int IsLeaveSMS, int LeaveSMSType, string LeaveSMSNumber, object userState) {
            // The callback delegate is created on first use and reused after that, so every
            // asynchronous call shares one SendOrPostCallback instead of allocating a new one each
            // time.
            if ((this.ZJAddEnterAgentWorkerGroupOperationCompleted == null)) {
                this.ZJAddEnterAgentWorkerGroupOperationCompleted = new System.Threading.SendOrPostCallback(this.OnZJAddEnterAgentWorkerGroupOperationCompleted);
            }
            // InvokeAsync returns at once; the result arrives later on the captured
            // synchronization context, which on a UI thread raises the completed event back on
            // that thread.
            this.InvokeAsync("ZJAddEnterAgentWorkerGroup", new object[] {
                        EnterNO,
                        WorkerGroupWeb,
                        WorkerGroupMark,
                        IsAgentGroup,
                        IsLeaveSMS,
                        LeaveSMSType,
                        LeaveSMSNumber}, this.ZJAddEnterAgentWorkerGroupOperationCompleted, userState);
        }
        
        /// <summary>
        /// Runs when the asynchronous call ends, whether it succeeded, failed or was cancelled; the
        /// error and cancel flags travel inside the event args rather than being thrown here.
        /// </summary>
        private void OnZJAddEnterAgentWorkerGroupOperationCompleted(object arg) {
            // With no subscriber the result is dropped without notice, so a caller must attach to
            // the completed event before starting the call.
            if ((this.ZJAddEnterAgentWorkerGroupCompleted != null)) {
                // The framework always passes an InvokeCompletedEventArgs here, which makes the
                // cast safe for callbacks registered by this class.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ZJAddEnterAgentWorkerGroupCompleted(this, new ZJAddEnterAgentWorkerGroupCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("HeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/ZJUpdateEnterWorkerGroup", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool ZJUpdateEnterWorkerGroup(int EnterNO, int WGID, string WorkerGroupWeb, string WorkerGroupMark, int IsAgentGroup, int IsLeaveSMS, int LeaveSMSType, string LeaveSMSNumber, out string strFlag, out string strReturnMsg) {
            // WGID comes second, after EnterNO, and names the group to change; it is not part of
            // the add call, where the service assigns it.
            object[] results = this.Invoke("ZJUpdateEnterWorkerGroup", new object[] {
                        EnterNO,
                        WGID,
                        WorkerGroupWeb,
                        WorkerGroupMark,
                        IsAgentGroup,
                        IsLeaveSMS,
                        LeaveSMSType,
                        LeaveSMSNumber});
            strFlag = ((string)(results[1]));
            strReturnMsg = ((string)(results[2]));
            // Same layout as the add call: index 0 is the bool result and indexes 1 and 2 are the
            // flag and message, in the order of the out parameters.
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void ZJUpdateEnterWorkerGroupAsync(int EnterNO, int WGID, string WorkerGroupWeb, string WorkerGroupMark, int IsAgentGroup, int IsLeaveSMS, int LeaveSMSType, string LeaveSMSNumber) {
            this.ZJUpdateEnterWorkerGroupAsync(EnterNO, WGID, WorkerGroupWeb, WorkerGroupMark, IsAgentGroup, IsLeaveSMS, LeaveSMSType, LeaveSMSNumber, null);
        }
        
        /// <remarks/>
        public void ZJUpdateEnterWorkerGroupAsync(int EnterNO, int WGID, string WorkerGroupWeb, string WorkerGroupMark, int IsAgentGroup, int IsLeaveSMS, int LeaveSMSType, string LeaveSMSNumber, object userState) {
            if ((this.ZJUpdateEnterWorkerGroupOperationCompleted == null)) {
                this.ZJUpdateEnterWorkerGroupOperationCompleted = new System.Threading.SendOrPostCallback(this.OnZJUpdateEnterWorkerGroupOperationCompleted);
            }
            this.InvokeAsync("ZJUpdateEnterWorkerGroup", new object[] {
                        EnterNO,
                        WGID,
                        WorkerGroupWeb,
                        WorkerGroupMark,
                        IsAgentGroup,
                        IsLeaveSMS,
                        LeaveSMSType,
                        LeaveSMSNumber}, this.ZJUpdateEnterWorkerGroupOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion is reported only through the event; when Error is set, reading the result
        /// properties of the event args throws instead of returning a value.
        /// </summary>
        private void OnZJUpdateEnterWorkerGroupOperationCompleted(object arg) {
            if ((this.ZJUpdateEnterWorkerGroupCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ZJUpdateEnterWorkerGroupCompleted(this, new ZJUpdateEnterWorkerGroupCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("HeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/ZJDeleteEnterWorkerGroup", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool ZJDeleteEnterWorkerGroup(int EnterNO, int WGID, out string strFlag, out string strReturnMsg) {
            // Only the enterprise number and the group id are sent; the delete matches on both.
            object[] results = this.Invoke("ZJDeleteEnterWorkerGroup", new object[] {
                        EnterNO,
                        WGID});
            strFlag = ((string)(results[1]));
            strReturnMsg = ((string)(results[2]));
            // The bool result and the flag and message are read in the same positions as in the
            // update call.
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void ZJDeleteEnterWorkerGroupAsync(int EnterNO, int WGID) {
            this.ZJDeleteEnterWorkerGroupAsync(EnterNO, WGID, null);
        }
        
        /// <remarks/>
        public void ZJDeleteEnterWorkerGroupAsync(int EnterNO, int WGID, object userState) {
            if ((this.ZJDeleteEnterWorkerGroupOperationCompleted == null)) {
                this.ZJDeleteEnterWorkerGroupOperationCompleted = new System.Threading.SendOrPostCallback(this.OnZJDeleteEnterWorkerGroupOperationCompleted);
            }
            this.InvokeAsync("ZJDeleteEnterWorkerGroup", new object[] {
                        EnterNO,
                        WGID}, this.ZJDeleteEnterWorkerGroupOperationCompleted, userState);
        }
        
        /// <summary>
        /// This handler follows the same pattern as the others: it is silent when nobody subscribes
        /// and forwards Error, Cancelled and UserState unchanged.
        /// </summary>
        private void OnZJDeleteEnterWorkerGroupOperationCompleted(object arg) {
            if ((this.ZJDeleteEnterWorkerGroupCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ZJDeleteEnterWorkerGroupCompleted(this, new ZJDeleteEnterWorkerGroupCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("HeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/ZJGetEnterAllWorkerList", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataTable ZJGetEnterAllWorkerList(int EnterNO, out string strFlag, out string strReturnMsg) {
            // The only argument is the enterprise number, and the call fetches every worker of
            // that enterprise in a single response.
            object[] results = this.Invoke("ZJGetEnterAllWorkerList", new object[] {
                        EnterNO});
            strFlag = ((string)(results[1]));
            strReturnMsg = ((string)(results[2]));
            // The table comes back in deserialized form; check strFlag and strReturnMsg before
            // using it, because the cast succeeds even when the table is null.
            return ((System.Data.DataTable)(results[0]));
        }
        
        /// <remarks/>
        public void ZJGetEnterAllWorkerListAsync(int EnterNO) {
            this.ZJGetEnterAllWorkerListAsync(EnterNO, null);
        }
        
        /// <remarks/>
        public void ZJGetEnterAllWorkerListAsync(int EnterNO, object userState) {
            if ((this.ZJGetEnterAllWorkerListOperationCompleted == null)) {
                this.ZJGetEnterAllWorkerListOperationCompleted = new System.Threading.SendOrPostCallback(this.OnZJGetEnterAllWorkerListOperationCompleted);
            }
            // As with the other asynchronous methods, the OperationCompleted delegate is reused
            // and the outcome is delivered only through ZJGetEnterAllWorkerListCompleted.
            this.InvokeAsync("ZJGetEnterAllWorkerList", new object[] {
                        EnterNO}, this.ZJGetEnterAllWorkerListOperationCompleted, userState);
        }
        
        /// <summary>
        /// Called on the synchronization context captured when the call was started, not on the
        /// network thread.
        /// </summary>
        private void OnZJGetEnterAllWorkerListOperationCompleted(object arg) {
            if ((this.ZJGetEnterAllWorkerListCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ZJGetEnterAllWorkerListCompleted(this, new ZJGetEnterAllWorkerListCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
    }
}

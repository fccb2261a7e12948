namespace SeldaNor.ElneVo {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="TelExtServiceSoap", Namespace="http://tempuri.org/")]
    public partial class TelExtService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        private Header headerValueField;
        private System.Threading.SendOrPostCallback ZJAddEnterAgentWorkerGroupOperationCompleted;
        private System.Threading.SendOrPostCallback ZJUpdateEnterWorkerGroupOperationCompleted;
        private System.Threading.SendOrPostCallback ZJDeleteEnterWorkerGroupOperationCompleted;
        private System.Threading.SendOrPostCallback ZJGetEnterAllWorkerListOperationCompleted;
        private System.Threading.SendOrPostCallback ZJGetEnterAllWorkerList_xmlOperationCompleted;
        private System.Threading.SendOrPostCallback ZJGetEnterWorkerListOperationCompleted;
        private System.Threading.SendOrPostCallback ZJGetEnterWorkerList_xmlOperationCompleted;
        private System.Threading.SendOrPostCallback ZJAddEnterWorkerListOperationCompleted;
        private System.Threading.SendOrPostCallback ZJAddEnterAgentWorkerListOperationCompleted;
        private System.Threading.SendOrPostCallback ZJUpdateEnterWorkerListOperationCompleted;
        private System.Threading.SendOrPostCallback ZJUpdateEnterAgentWorkerListOperationCompleted;
        private System.Threading.SendOrPostCallback ZJDeleteEnterWorkerListOperationCompleted;
        private System.Threading.SendOrPostCallback ZJUpdateEnterWorkerStatusOperationCompleted;
        private System.Threading.SendOrPostCallback ZJEditWorkGroup_QOperationCompleted;
        private System.Threading.SendOrPostCallback ZJUpdateEnterWorkerGroupLeaveSMSOperationCompleted;
        private System.Threading.SendOrPostCallback ZJGetCallInLogListOperationCompleted;
        private System.Threading.SendOrPostCallback ZJGetCallInLogList_xmlOperationCompleted;
        private System.Threading.SendOrPostCallback ZJGetCallInLogListByShortNumOperationCompleted;
        private System.Threading.SendOrPostCallback ZJGetCallInLogListByShortNum_xmlOperationCompleted;
        private System.Threading.SendOrPostCallback ZJGetCallInLogList_IDOperationCompleted;
        private System.Threading.SendOrPostCallback ZJGetCallInLogList_ID_xmlOperationCompleted;
        private System.Threading.SendOrPostCallback ZJGetCallInLogList_DateOperationCompleted;
        private System.Threading.SendOrPostCallback ZJGetCallInLogList_Date_xmlOperationCompleted;
        private System.Threading.SendOrPostCallback ZJGetCallInLogList_CallIDOperationCompleted;
        private System.Threading.SendOrPostCallback ZJGetCallInLogList_CallID_xmlOperationCompleted;
        private System.Threading.SendOrPostCallback ZJGetWorkerCallInLogListOperationCompleted;
        private System.Threading.SendOrPostCallback ZJGetWorkerCallInLogList_xmlOperationCompleted;
        private System.Threading.SendOrPostCallback ZJGetWorkerCallInLogListByShortNumOperationCompleted;
        private System.Threading.SendOrPostCallback ZJGetWorkerCallInLogListByShortNum_xmlOperationCompleted;
        private System.Threading.SendOrPostCallback ZJGetWorkerCallInLogList_IDOperationCompleted;
        private System.Threading.SendOrPostCallback ZJGetWorkerCallInLogList_ID_xmlOperationCompleted;
        private System.Threading.SendOrPostCallback ZJGetWorkerCallInLogList_DateOperationCompleted;
        private System.Threading.SendOrPostCallback ZJGetWorkerCallInLogList_Date_xmlOperationCompleted;
        private System.Threading.SendOrPostCallback ZJGetWorkerCallInLogList_CallIDOperationCompleted;
        private System.Threading.SendOrPostCallback ZJGetWorkerCallInLogList_CallID_xmlOperationCompleted;
        private System.Threading.SendOrPostCallback GetRecorderWavOperationCompleted;
        private System.Threading.SendOrPostCallback ZJGet_WorkerOnCallLogListOperationCompleted;
        private System.Threading.SendOrPostCallback ZJGet_WorkerOnCallLogList_xmlOperationCompleted;
        private System.Threading.SendOrPostCallback ZJGet_WorkerOnCallLogListByShortNumOperationCompleted;
        private System.Threading.SendOrPostCallback ZJGet_WorkerOnCallLogListByShortNum_xmlOperationCompleted;
        private System.Threading.SendOrPostCallback ZJGet_WorkerOnCallLogList_IDOperationCompleted;
        private System.Threading.SendOrPostCallback ZJGet_WorkerOnCallLogList_ID_xmlOperationCompleted;
        private System.Threading.SendOrPostCallback ZJGet_WorkerOnCallLogList_DateOperationCompleted;
        private System.Threading.SendOrPostCallback ZJGet_WorkerOnCallLogList_Date_xmlOperationCompleted;
        private System.Threading.SendOrPostCallback ZJGet_WorkerOnCallLogList_CallIDOperationCompleted;
        private System.Threading.SendOrPostCallback ZJGet_WorkerOnCallLogList_CallID_xmlOperationCompleted;
        private System.Threading.SendOrPostCallback ZJGet_WEB800CallLogListOperationCompleted;
        private System.Threading.SendOrPostCallback ZJGet_WEB800CallLogList_xmlOperationCompleted;
        private System.Threading.SendOrPostCallback ZJGet_WEB800CallLogListByShortNumOperationCompleted;
        private System.Threading.SendOrPostCallback ZJGet_WEB800CallLogListByShortNum_xmlOperationCompleted;
        private System.Threading.SendOrPostCallback ZJGet_WEB800CallLogList_IDOperationCompleted;
        private System.Threading.SendOrPostCallback ZJGet_WEB800CallLogList_ID_xmlOperationCompleted;
        private System.Threading.SendOrPostCallback ZJGet_WEB800CallLogList_DateOperationCompleted;
        private System.Threading.SendOrPostCallback ZJGet_WEB800CallLogList_Date_xmlOperationCompleted;
        private System.Threading.SendOrPostCallback ZJGet_SMSMtLogListOperationCompleted;
        private System.Threading.SendOrPostCallback ZJGet_SMSMtLogList_xmlOperationCompleted;
        private System.Threading.SendOrPostCallback ZJGetSMSMtLogList_DateOperationCompleted;
        private System.Threading.SendOrPostCallback ZJGetSMSMtLogList_Date_xmlOperationCompleted;
        private System.Threading.SendOrPostCallback ZJGetEnterDayReportOperationCompleted;
        private System.Threading.SendOrPostCallback ZJGetEnterDayReport_xmlOperationCompleted;
        private System.Threading.SendOrPostCallback ZJGetEnterDayReport_DateOperationCompleted;
        private System.Threading.SendOrPostCallback ZJGetEnterDayReport_Date_xmlOperationCompleted;
        private System.Threading.SendOrPostCallback ZJGetEnterMonthFeeInfoOperationCompleted;
        private System.Threading.SendOrPostCallback ZJGetEnterMonthFeeInfo_XMLOperationCompleted;
        private System.Threading.SendOrPostCallback ZJGetEnterInCountSequence_DateOperationCompleted;
        private System.Threading.SendOrPostCallback ZJGetEnterInCountSequence_Date_xmlOperationCompleted;
        private System.Threading.SendOrPostCallback ZJGetEnterInHoldSequence_DateOperationCompleted;
        private System.Threading.SendOrPostCallback ZJGetEnterInHoldSequence_Date_xmlOperationCompleted;
        private System.Threading.SendOrPostCallback ZJAddWEBCallWEBIDOperationCompleted;
        private System.Threading.SendOrPostCallback ZJGetWEBCallWEBIDListOperationCompleted;
        private System.Threading.SendOrPostCallback ZJGetWEBCallWEBIDList_xmlOperationCompleted;
        private System.Threading.SendOrPostCallback ZJGetWEBCallWebSendCallerOperationCompleted;
        private System.Threading.SendOrPostCallback ZJGetWEBCallWebSendCaller2OperationCompleted;
        private System.Threading.SendOrPostCallback ZJGetWEBCallWebSendCallerByShortNumOperationCompleted;
        private System.Threading.SendOrPostCallback ZJGetWEBCallWEBCallIDListOperationCompleted;
        private System.Threading.SendOrPostCallback ZJGetWEBCallWEBCallIDList_xmlOperationCompleted;
        private System.Threading.SendOrPostCallback HelloWorldOperationCompleted;
        private System.Threading.SendOrPostCallback ZJGetAgentBalanceOperationCompleted;
        private System.Threading.SendOrPostCallback ZJGetAgentBalance_xmlOperationCompleted;
        private System.Threading.SendOrPostCallback ZJGetAgentPayListOperationCompleted;
        private System.Threading.SendOrPostCallback ZJGetAgentPayList_xmlOperationCompleted;
        private System.Threading.SendOrPostCallback ZJGetVoiceListOperationCompleted;
        private System.Threading.SendOrPostCallback ZJGetVoiceList_xmlOperationCompleted;
        private System.Threading.SendOrPostCallback ZJGetAllEnterBalanceOperationCompleted;
        private System.Threading.SendOrPostCallback ZJGetAllEnterBalance_xmlOperationCompleted;
        private System.Threading.SendOrPostCallback ZJGetAllEnterAutoPayOperationCompleted;
        private System.Threading.SendOrPostCallback ZJGetAllEnterAutoPay_xmlOperationCompleted;
        private System.Threading.SendOrPostCallback ZJGetAllEnterNoAutoPayOperationCompleted;
        private System.Threading.SendOrPostCallback ZJGetAllEnterNoAutoPay_xmlOperationCompleted;
        private System.Threading.SendOrPostCallback ZJGetEnterNoCallInFeeCustOperationCompleted;
        private System.Threading.SendOrPostCallback ZJGetEnterNoCallInFeeCust_xmlOperationCompleted;
        private System.Threading.SendOrPostCallback ZJGetEnterNoCallOutFeeCustOperationCompleted;
        private System.Threading.SendOrPostCallback ZJGetEnterNoCallOutFeeCust_xmlOperationCompleted;
        private System.Threading.SendOrPostCallback ZJGetEnterNoSMSFeeCustOperationCompleted;
        private System.Threading.SendOrPostCallback ZJGetEnterNoSMSFeeCust_xmlOperationCompleted;
        private System.Threading.SendOrPostCallback ZJGetAgentAllCallInListOperationCompleted;
        private System.Threading.SendOrPostCallback ZJGetAgentAllCallInList_xmlOperationCompleted;
        private System.Threading.SendOrPostCallback ZJGetAgentCallInListNoUsedOperationCompleted;
        private System.Threading.SendOrPostCallback ZJGetAgentCallInListNoUsed_xmlOperationCompleted;
        private System.Threading.SendOrPostCallback ZJGetAgentCallInListByNumber400OperationCompleted;
        private System.Threading.SendOrPostCallback ZJGetAgentCallInListByNumber400_xmlOperationCompleted;
        private System.Threading.SendOrPostCallback ZJGetAgentAllShortNumListByAllCallInIDOperationCompleted;
        private System.Threading.SendOrPostCallback ZJGetAgentAllShortNumListByAllCallInID_xmlOperationCompleted;
        private System.Threading.SendOrPostCallback ZJGetAgentNoUsedShortNumListByAllCallInIDOperationCompleted;
        private System.Threading.SendOrPostCallback ZJGetAgentNoUsedShortNumListByAllCallInID_xmlOperationCompleted;
        private System.Threading.SendOrPostCallback ZJGetAgentShortNumByAllCallInIDOperationCompleted;
        private System.Threading.SendOrPostCallback ZJGetAgentShortNumByAllCallInID_xmlOperationCompleted;
        private System.Threading.SendOrPostCallback ZJSetShortNumStatusOperationCompleted;
        private System.Threading.SendOrPostCallback ZJGetProvinceInfoOperationCompleted;
        private System.Threading.SendOrPostCallback ZJGetProvinceInfo_xmlOperationCompleted;
        private System.Threading.SendOrPostCallback ZJGetCityInfoOperationCompleted;
        private System.Threading.SendOrPostCallback ZJGetCityInfo_xmlOperationCompleted;
        private System.Threading.SendOrPostCallback ZJGetEnterInfoOperationCompleted;
        private System.Threading.SendOrPostCallback ZJGetEnterInfo_xmlOperationCompleted;
        private System.Threading.SendOrPostCallback ZJGetEnterShortNumListOperationCompleted;
        private System.Threading.SendOrPostCallback ZJGetEnterShortNumList_xmlOperationCompleted;
        private System.Threading.SendOrPostCallback ZJEnterPayAddOperationCompleted;
        private System.Threading.SendOrPostCallback ZJGetAllPayAddListOperationCompleted;
        private System.Threading.SendOrPostCallback ZJGetAllPayAddList_xmlOperationCompleted;
        private System.Threading.SendOrPostCallback ZJEnterSubtractFeeOperationCompleted;
        private System.Threading.SendOrPostCallback ZJGetAllSubtractFeeListOperationCompleted;
        private System.Threading.SendOrPostCallback ZJGetAllSubtractFeeList_xmlOperationCompleted;
        private System.Threading.SendOrPostCallback ZJEnterPayAddBackOperationCompleted;
        private System.Threading.SendOrPostCallback ZJGetAllBackFeeListOperationCompleted;
        private System.Threading.SendOrPostCallback ZJGetAllBackFeeList_xmlOperationCompleted;
        private System.Threading.SendOrPostCallback ZJUpdateEnterStautsOperationCompleted;
        private System.Threading.SendOrPostCallback ZJCreateEnterInfoOperationCompleted;
        private System.Threading.SendOrPostCallback ZJUpadteEnterInfoOperationCompleted;
        private System.Threading.SendOrPostCallback ZJGetEnterAddTionOperationCompleted;
        private System.Threading.SendOrPostCallback ZJGetEnterAddTion_xmlOperationCompleted;
        private System.Threading.SendOrPostCallback ZJUpdateEnterAddTionOperationCompleted;
        private System.Threading.SendOrPostCallback ZJDeleteEnterInfoOperationCompleted;
        private System.Threading.SendOrPostCallback ZJCallBack400NumOperationCompleted;
        private System.Threading.SendOrPostCallback ZJCallBackShortNumOperationCompleted;
        private System.Threading.SendOrPostCallback ZJGetEnterCallinListOperationCompleted;
        private System.Threading.SendOrPostCallback ZJGetEnterCallinList_xmlOperationCompleted;
        private System.Threading.SendOrPostCallback ZJCreateShortCallinListOperationCompleted;
        private System.Threading.SendOrPostCallback ZJCreateNum400CallinListOperationCompleted;
        private System.Threading.SendOrPostCallback ZJUpdateCallinListOperationCompleted;
        private System.Threading.SendOrPostCallback ZJUpdateCallinStatusOperationCompleted;
        private System.Threading.SendOrPostCallback ZJDeleteCallinListOperationCompleted;
        private System.Threading.SendOrPostCallback ZJGetNumber400IVRListOperationCompleted;
        private System.Threading.SendOrPostCallback ZJGetNumber400IVRList_xmlOperationCompleted;
        private System.Threading.SendOrPostCallback ZJAddNumber400IVRListOperationCompleted;
        private System.Threading.SendOrPostCallback ZJUpdateNumber400IVRListOperationCompleted;
        private System.Threading.SendOrPostCallback ZJDeleteNumber400IVRListOperationCompleted;
        private System.Threading.SendOrPostCallback ZJGetEnterWorkTimeListOperationCompleted;
        private System.Threading.SendOrPostCallback ZJGetEnterWorkTimeList_xmlOperationCompleted;
        private System.Threading.SendOrPostCallback ZJAddEnterWorkTimeListOperationCompleted;
        private System.Threading.SendOrPostCallback ZJUpdateEnterWorkTimeListOperationCompleted;
        private System.Threading.SendOrPostCallback ZJDeleteEnterWorkTimeListOperationCompleted;
        private System.Threading.SendOrPostCallback ZJGetBlackNumberListOperationCompleted;
        private System.Threading.SendOrPostCallback ZJGetBlackNumberList_xmlOperationCompleted;
        private System.Threading.SendOrPostCallback ZJAddBlackNumberOperationCompleted;
        private System.Threading.SendOrPostCallback ZJDeleteBlackNumberOperationCompleted;
        private System.Threading.SendOrPostCallback ZJGetEnterWorkerGroupListOperationCompleted;
        private System.Threading.SendOrPostCallback ZJGetEnterWorkerGroupList_xmlOperationCompleted;
        private System.Threading.SendOrPostCallback ZJAddEnterWorkerGroupOperationCompleted;
        private bool useDefaultCredentialsSetExplicitly;

        public TelExtService() {
            this.Url = global::SeldaNor.Properties.Settings.Default.SeldaNor_ElneVo_TelExtService;
            if ((this.IsLocalFileSystemWebService(this.Url) == true)) {
                this.UseDefaultCredentials = true;
                this.useDefaultCredentialsSetExplicitly = false;
            }
            else {
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }

        public Header HeaderValue {
            get {
                return this.headerValueField;
            }
            set {
                this.headerValueField = value;
            }
        }

        public new string Url {
            get {
                return base.Url;
            }
            set {
                if ((((this.IsLocalFileSystemWebService(base.Url) == true) 
                            && (this.useDefaultCredentialsSetExplicitly == false)) 
                            && (this.IsLocalFileSystemWebService(value) == false))) {
                    base.UseDefaultCredentials = false;
                }
                base.Url = value;
            }
        }

        public new bool UseDefaultCredentials {
            get {
                return base.UseDefaultCredentials;
            }
            set {
                base.UseDefaultCredentials = value;
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }

        public event ZJAddEnterAgentWorkerGroupCompletedEventHandler ZJAddEnterAgentWorkerGroupCompleted;

        public event ZJUpdateEnterWorkerGroupCompletedEventHandler ZJUpdateEnterWorkerGroupCompleted;

        public event ZJDeleteEnterWorkerGroupCompletedEventHandler ZJDeleteEnterWorkerGroupCompleted;

        public event ZJGetEnterAllWorkerListCompletedEventHandler ZJGetEnterAllWorkerListCompleted;

        public event ZJGetEnterAllWorkerList_xmlCompletedEventHandler ZJGetEnterAllWorkerList_xmlCompleted;

        public event ZJGetEnterWorkerListCompletedEventHandler ZJGetEnterWorkerListCompleted;

        public event ZJGetEnterWorkerList_xmlCompletedEventHandler ZJGetEnterWorkerList_xmlCompleted;

        public event ZJAddEnterWorkerListCompletedEventHandler ZJAddEnterWorkerListCompleted;

        public event ZJAddEnterAgentWorkerListCompletedEventHandler ZJAddEnterAgentWorkerListCompleted;

        public event ZJUpdateEnterWorkerListCompletedEventHandler ZJUpdateEnterWorkerListCompleted;

        public event ZJUpdateEnterAgentWorkerListCompletedEventHandler ZJUpdateEnterAgentWorkerListCompleted;

        public event ZJDeleteEnterWorkerListCompletedEventHandler ZJDeleteEnterWorkerListCompleted;

        public event ZJUpdateEnterWorkerStatusCompletedEventHandler ZJUpdateEnterWorkerStatusCompleted;

        public event ZJEditWorkGroup_QCompletedEventHandler ZJEditWorkGroup_QCompleted;

        public event ZJUpdateEnterWorkerGroupLeaveSMSCompletedEventHandler ZJUpdateEnterWorkerGroupLeaveSMSCompleted;

        public event ZJGetCallInLogListCompletedEventHandler ZJGetCallInLogListCompleted;

        public event ZJGetCallInLogList_xmlCompletedEventHandler ZJGetCallInLogList_xmlCompleted;

        public event ZJGetCallInLogListByShortNumCompletedEventHandler ZJGetCallInLogListByShortNumCompleted;

        public event ZJGetCallInLogListByShortNum_xmlCompletedEventHandler ZJGetCallInLogListByShortNum_xmlCompleted;

        public event ZJGetCallInLogList_IDCompletedEventHandler ZJGetCallInLogList_IDCompleted;

        public event ZJGetCallInLogList_ID_xmlCompletedEventHandler ZJGetCallInLogList_ID_xmlCompleted;

        public event ZJGetCallInLogList_DateCompletedEventHandler ZJGetCallInLogList_DateCompleted;

        public event ZJGetCallInLogList_Date_xmlCompletedEventHandler ZJGetCallInLogList_Date_xmlCompleted;

        public event ZJGetCallInLogList_CallIDCompletedEventHandler ZJGetCallInLogList_CallIDCompleted;

        public event ZJGetCallInLogList_CallID_xmlCompletedEventHandler ZJGetCallInLogList_CallID_xmlCompleted;

        public event ZJGetWorkerCallInLogListCompletedEventHandler ZJGetWorkerCallInLogListCompleted;

        public event ZJGetWorkerCallInLogList_xmlCompletedEventHandler ZJGetWorkerCallInLogList_xmlCompleted;

        public event ZJGetWorkerCallInLogListByShortNumCompletedEventHandler ZJGetWorkerCallInLogListByShortNumCompleted;

        public event ZJGetWorkerCallInLogListByShortNum_xmlCompletedEventHandler ZJGetWorkerCallInLogListByShortNum_xmlCompleted;

        public event ZJGetWorkerCallInLogList_IDCompletedEventHandler ZJGetWorkerCallInLogList_IDCompleted;

        public event ZJGetWorkerCallInLogList_ID_xmlCompletedEventHandler ZJGetWorkerCallInLogList_ID_xmlCompleted;

        public event ZJGetWorkerCallInLogList_DateCompletedEventHandler ZJGetWorkerCallInLogList_DateCompleted;

        public event ZJGetWorkerCallInLogList_Date_xmlCompletedEventHandler ZJGetWorkerCallInLogList_Date_xmlCompleted;

        public event ZJGetWorkerCallInLogList_CallIDCompletedEventHandler ZJGetWorkerCallInLogList_CallIDCompleted;

        public event ZJGetWorkerCallInLogList_CallID_xmlCompletedEventHandler ZJGetWorkerCallInLogList_CallID_xmlCompleted;

        public event GetRecorderWavCompletedEventHandler GetRecorderWavCompleted;

        public event ZJGet_WorkerOnCallLogListCompletedEventHandler ZJGet_WorkerOnCallLogListCompleted;

        public event ZJGet_WorkerOnCallLogList_xmlCompletedEventHandler ZJGet_WorkerOnCallLogList_xmlCompleted;

        public event ZJGet_WorkerOnCallLogListByShortNumCompletedEventHandler ZJGet_WorkerOnCallLogListByShortNumCompleted;

        public event ZJGet_WorkerOnCallLogListByShortNum_xmlCompletedEventHandler ZJGet_WorkerOnCallLogListByShortNum_xmlCompleted;

        public event ZJGet_WorkerOnCallLogList_IDCompletedEventHandler ZJGet_WorkerOnCallLogList_IDCompleted;

        public event ZJGet_WorkerOnCallLogList_ID_xmlCompletedEventHandler ZJGet_WorkerOnCallLogList_ID_xmlCompleted;

        public event ZJGet_WorkerOnCallLogList_DateCompletedEventHandler ZJGet_WorkerOnCallLogList_DateCompleted;

        public event ZJGet_WorkerOnCallLogList_Date_xmlCompletedEventHandler ZJGet_WorkerOnCallLogList_Date_xmlCompleted;

        public event ZJGet_WorkerOnCallLogList_CallIDCompletedEventHandler ZJGet_WorkerOnCallLogList_CallIDCompleted;

        public event ZJGet_WorkerOnCallLogList_CallID_xmlCompletedEventHandler ZJGet_WorkerOnCallLogList_CallID_xmlCompleted;

        public event ZJGet_WEB800CallLogListCompletedEventHandler ZJGet_WEB800CallLogListCompleted;

        public event ZJGet_WEB800CallLogList_xmlCompletedEventHandler ZJGet_WEB800CallLogList_xmlCompleted;

        public event ZJGet_WEB800CallLogListByShortNumCompletedEventHandler ZJGet_WEB800CallLogListByShortNumCompleted;

        public event ZJGet_WEB800CallLogListByShortNum_xmlCompletedEventHandler ZJGet_WEB800CallLogListByShortNum_xmlCompleted;

        public event ZJGet_WEB800CallLogList_IDCompletedEventHandler ZJGet_WEB800CallLogList_IDCompleted;

        public event ZJGet_WEB800CallLogList_ID_xmlCompletedEventHandler ZJGet_WEB800CallLogList_ID_xmlCompleted;

        public event ZJGet_WEB800CallLogList_DateCompletedEventHandler ZJGet_WEB800CallLogList_DateCompleted;

        public event ZJGet_WEB800CallLogList_Date_xmlCompletedEventHandler ZJGet_WEB800CallLogList_Date_xmlCompleted;

        public event ZJGet_SMSMtLogListCompletedEventHandler ZJGet_SMSMtLogListCompleted;

        public event ZJGet_SMSMtLogList_xmlCompletedEventHandler ZJGet_SMSMtLogList_xmlCompleted;

        public event ZJGetSMSMtLogList_DateCompletedEventHandler ZJGetSMSMtLogList_DateCompleted;

        public event ZJGetSMSMtLogList_Date_xmlCompletedEventHandler ZJGetSMSMtLogList_Date_xmlCompleted;

        public event ZJGetEnterDayReportCompletedEventHandler ZJGetEnterDayReportCompleted;

        public event ZJGetEnterDayReport_xmlCompletedEventHandler ZJGetEnterDayReport_xmlCompleted;

        public event ZJGetEnterDayReport_DateCompletedEventHandler ZJGetEnterDayReport_DateCompleted;

        public event ZJGetEnterDayReport_Date_xmlCompletedEventHandler ZJGetEnterDayReport_Date_xmlCompleted;

        public event ZJGetEnterMonthFeeInfoCompletedEventHandler ZJGetEnterMonthFeeInfoCompleted;

        public event ZJGetEnterMonthFeeInfo_XMLCompletedEventHandler ZJGetEnterMonthFeeInfo_XMLCompleted;

        public event ZJGetEnterInCountSequence_DateCompletedEventHandler ZJGetEnterInCountSequence_DateCompleted;

        public event ZJGetEnterInCountSequence_Date_xmlCompletedEventHandler ZJGetEnterInCountSequence_Date_xmlCompleted;

        public event ZJGetEnterInHoldSequence_DateCompletedEventHandler ZJGetEnterInHoldSequence_DateCompleted;

        public event ZJGetEnterInHoldSequence_Date_xmlCompletedEventHandler ZJGetEnterInHoldSequence_Date_xmlCompleted;

        public event ZJAddWEBCallWEBIDCompletedEventHandler ZJAddWEBCallWEBIDCompleted;

        public event ZJGetWEBCallWEBIDListCompletedEventHandler ZJGetWEBCallWEBIDListCompleted;

        public event ZJGetWEBCallWEBIDList_xmlCompletedEventHandler ZJGetWEBCallWEBIDList_xmlCompleted;

        public event ZJGetWEBCallWebSendCallerCompletedEventHandler ZJGetWEBCallWebSendCallerCompleted;

        public event ZJGetWEBCallWebSendCaller2CompletedEventHandler ZJGetWEBCallWebSendCaller2Completed;

        public event ZJGetWEBCallWebSendCallerByShortNumCompletedEventHandler ZJGetWEBCallWebSendCallerByShortNumCompleted;

        public event ZJGetWEBCallWEBCallIDListCompletedEventHandler ZJGetWEBCallWEBCallIDListCompleted;

        public event ZJGetWEBCallWEBCallIDList_xmlCompletedEventHandler ZJGetWEBCallWEBCallIDList_xmlCompleted;

        public event HelloWorldCompletedEventHandler HelloWorldCompleted;

        public event ZJGetAgentBalanceCompletedEventHandler ZJGetAgentBalanceCompleted;

        public event ZJGetAgentBalance_xmlCompletedEventHandler ZJGetAgentBalance_xmlCompleted;

        public event ZJGetAgentPayListCompletedEventHandler ZJGetAgentPayListCompleted;

        public event ZJGetAgentPayList_xmlCompletedEventHandler ZJGetAgentPayList_xmlCompleted;

        public event ZJGetVoiceListCompletedEventHandler ZJGetVoiceListCompleted;

        public event ZJGetVoiceList_xmlCompletedEventHandler ZJGetVoiceList_xmlCompleted;

        public event ZJGetAllEnterBalanceCompletedEventHandler ZJGetAllEnterBalanceCompleted;

        public event ZJGetAllEnterBalance_xmlCompletedEventHandler ZJGetAllEnterBalance_xmlCompleted;

        public event ZJGetAllEnterAutoPayCompletedEventHandler ZJGetAllEnterAutoPayCompleted;

        public event ZJGetAllEnterAutoPay_xmlCompletedEventHandler ZJGetAllEnterAutoPay_xmlCompleted;

        public event ZJGetAllEnterNoAutoPayCompletedEventHandler ZJGetAllEnterNoAutoPayCompleted;

        public event ZJGetAllEnterNoAutoPay_xmlCompletedEventHandler ZJGetAllEnterNoAutoPay_xmlCompleted;

        public event ZJGetEnterNoCallInFeeCustCompletedEventHandler ZJGetEnterNoCallInFeeCustCompleted;

        public event ZJGetEnterNoCallInFeeCust_xmlCompletedEventHandler ZJGetEnterNoCallInFeeCust_xmlCompleted;

        public event ZJGetEnterNoCallOutFeeCustCompletedEventHandler ZJGetEnterNoCallOutFeeCustCompleted;

        public event ZJGetEnterNoCallOutFeeCust_xmlCompletedEventHandler ZJGetEnterNoCallOutFeeCust_xmlCompleted;

        public event ZJGetEnterNoSMSFeeCustCompletedEventHandler ZJGetEnterNoSMSFeeCustCompleted;

        public event ZJGetEnterNoSMSFeeCust_xmlCompletedEventHandler ZJGetEnterNoSMSFeeCust_xmlCompleted;

        public event ZJGetAgentAllCallInListCompletedEventHandler ZJGetAgentAllCallInListCompleted;

        public event ZJGetAgentAllCallInList_xmlCompletedEventHandler ZJGetAgentAllCallInList_xmlCompleted;

        public event ZJGetAgentCallInListNoUsedCompletedEventHandler ZJGetAgentCallInListNoUsedCompleted;

        public event ZJGetAgentCallInListNoUsed_xmlCompletedEventHandler ZJGetAgentCallInListNoUsed_xmlCompleted;

        public event ZJGetAgentCallInListByNumber400CompletedEventHandler ZJGetAgentCallInListByNumber400Completed;

        public event ZJGetAgentCallInListByNumber400_xmlCompletedEventHandler ZJGetAgentCallInListByNumber400_xmlCompleted;

        public event ZJGetAgentAllShortNumListByAllCallInIDCompletedEventHandler ZJGetAgentAllShortNumListByAllCallInIDCompleted;

        public event ZJGetAgentAllShortNumListByAllCallInID_xmlCompletedEventHandler ZJGetAgentAllShortNumListByAllCallInID_xmlCompleted;

        public event ZJGetAgentNoUsedShortNumListByAllCallInIDCompletedEventHandler ZJGetAgentNoUsedShortNumListByAllCallInIDCompleted;

        public event ZJGetAgentNoUsedShortNumListByAllCallInID_xmlCompletedEventHandler ZJGetAgentNoUsedShortNumListByAllCallInID_xmlCompleted;

        public event ZJGetAgentShortNumByAllCallInIDCompletedEventHandler ZJGetAgentShortNumByAllCallInIDCompleted;

        public event ZJGetAgentShortNumByAllCallInID_xmlCompletedEventHandler ZJGetAgentShortNumByAllCallInID_xmlCompleted;

        public event ZJSetShortNumStatusCompletedEventHandler ZJSetShortNumStatusCompleted;

        public event ZJGetProvinceInfoCompletedEventHandler ZJGetProvinceInfoCompleted;

        public event ZJGetProvinceInfo_xmlCompletedEventHandler ZJGetProvinceInfo_xmlCompleted;

        public event ZJGetCityInfoCompletedEventHandler ZJGetCityInfoCompleted;

        public event ZJGetCityInfo_xmlCompletedEventHandler ZJGetCityInfo_xmlCompleted;

        public event ZJGetEnterInfoCompletedEventHandler ZJGetEnterInfoCompleted;

        public event ZJGetEnterInfo_xmlCompletedEventHandler ZJGetEnterInfo_xmlCompleted;

        public event ZJGetEnterShortNumListCompletedEventHandler ZJGetEnterShortNumListCompleted;

        public event ZJGetEnterShortNumList_xmlCompletedEventHandler ZJGetEnterShortNumList_xmlCompleted;

        public event ZJEnterPayAddCompletedEventHandler ZJEnterPayAddCompleted;

        public event ZJGetAllPayAddListCompletedEventHandler ZJGetAllPayAddListCompleted;

        public event ZJGetAllPayAddList_xmlCompletedEventHandler ZJGetAllPayAddList_xmlCompleted;

        public event ZJEnterSubtractFeeCompletedEventHandler ZJEnterSubtractFeeCompleted;

        public event ZJGetAllSubtractFeeListCompletedEventHandler ZJGetAllSubtractFeeListCompleted;

        public event ZJGetAllSubtractFeeList_xmlCompletedEventHandler ZJGetAllSubtractFeeList_xmlCompleted;

        public event ZJEnterPayAddBackCompletedEventHandler ZJEnterPayAddBackCompleted;

        public event ZJGetAllBackFeeListCompletedEventHandler ZJGetAllBackFeeListCompleted;

        public event ZJGetAllBackFeeList_xmlCompletedEventHandler ZJGetAllBackFeeList_xmlCompleted;

        public event ZJUpdateEnterStautsCompletedEventHandler ZJUpdateEnterStautsCompleted;

        public event ZJCreateEnterInfoCompletedEventHandler ZJCreateEnterInfoCompleted;

        public event ZJUpadteEnterInfoCompletedEventHandler ZJUpadteEnterInfoCompleted;

        public event ZJGetEnterAddTionCompletedEventHandler ZJGetEnterAddTionCompleted;

        public event ZJGetEnterAddTion_xmlCompletedEventHandler ZJGetEnterAddTion_xmlCompleted;

        public event ZJUpdateEnterAddTionCompletedEventHandler ZJUpdateEnterAddTionCompleted;

        public event ZJDeleteEnterInfoCompletedEventHandler ZJDeleteEnterInfoCompleted;

        public event ZJCallBack400NumCompletedEventHandler ZJCallBack400NumCompleted;

        public event ZJCallBackShortNumCompletedEventHandler ZJCallBackShortNumCompleted;

        public event ZJGetEnterCallinListCompletedEventHandler ZJGetEnterCallinListCompleted;

        public event ZJGetEnterCallinList_xmlCompletedEventHandler ZJGetEnterCallinList_xmlCompleted;

        public event ZJCreateShortCallinListCompletedEventHandler ZJCreateShortCallinListCompleted;

        public event ZJCreateNum400CallinListCompletedEventHandler ZJCreateNum400CallinListCompleted;

        public event ZJUpdateCallinListCompletedEventHandler ZJUpdateCallinListCompleted;

        public event ZJUpdateCallinStatusCompletedEventHandler ZJUpdateCallinStatusCompleted;

        public event ZJDeleteCallinListCompletedEventHandler ZJDeleteCallinListCompleted;

        public event ZJGetNumber400IVRListCompletedEventHandler ZJGetNumber400IVRListCompleted;

        public event ZJGetNumber400IVRList_xmlCompletedEventHandler ZJGetNumber400IVRList_xmlCompleted;

        public event ZJAddNumber400IVRListCompletedEventHandler ZJAddNumber400IVRListCompleted;

        public event ZJUpdateNumber400IVRListCompletedEventHandler ZJUpdateNumber400IVRListCompleted;

        public event ZJDeleteNumber400IVRListCompletedEventHandler ZJDeleteNumber400IVRListCompleted;

        public event ZJGetEnterWorkTimeListCompletedEventHandler ZJGetEnterWorkTimeListCompleted;

        public event ZJGetEnterWorkTimeList_xmlCompletedEventHandler ZJGetEnterWorkTimeList_xmlCompleted;

        public event ZJAddEnterWorkTimeListCompletedEventHandler ZJAddEnterWorkTimeListCompleted;

        public event ZJUpdateEnterWorkTimeListCompletedEventHandler ZJUpdateEnterWorkTimeListCompleted;

        public event ZJDeleteEnterWorkTimeListCompletedEventHandler ZJDeleteEnterWorkTimeListCompleted;

        public event ZJGetBlackNumberListCompletedEventHandler ZJGetBlackNumberListCompleted;

        public event ZJGetBlackNumberList_xmlCompletedEventHandler ZJGetBlackNumberList_xmlCompleted;

        public event ZJAddBlackNumberCompletedEventHandler ZJAddBlackNumberCompleted;

        public event ZJDeleteBlackNumberCompletedEventHandler ZJDeleteBlackNumberCompleted;

        public event ZJGetEnterWorkerGroupListCompletedEventHandler ZJGetEnterWorkerGroupListCompleted;

        public event ZJGetEnterWorkerGroupList_xmlCompletedEventHandler ZJGetEnterWorkerGroupList_xmlCompleted;

        public event ZJAddEnterWorkerGroupCompletedEventHandler ZJAddEnterWorkerGroupCompleted;
    }
}

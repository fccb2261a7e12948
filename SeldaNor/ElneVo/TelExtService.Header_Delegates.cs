// The parts of the TelExtService client that no other file holds: the SOAP header with the login, the three
// operations Ser_Call calls, the generated helper the constructor calls, the events' delegate types and the
// completion arguments that the On...Completed methods raise.
namespace SeldaNor.ElneVo {
    using System.ComponentModel;

    public partial class TelExtService {

        /// <summary>
        /// Synchronous SOAP call. Invoke serializes the three inputs into a wrapped, literal
        /// request under the SOAP action named in the attribute and blocks until the reply arrives.
        /// It returns the reply's values in an array with the return value first, followed by the
        /// out parameters in declared order. The login travels as a SOAP header taken from the
        /// member named HeaderValue.
        /// </summary>
        [System.Web.Services.Protocols.SoapHeaderAttribute("HeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/ZJGetCallInLogListByShortNum", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataTable ZJGetCallInLogListByShortNum(int ShortNum, System.DateTime BeginTime, System.DateTime EndTime, out string TotalCount, out string TotalPage) {
            // The string must equal this method's name, because Invoke looks the method up by that
            // name to read its SOAP attributes. Values are matched to parameters by position, and
            // in the wrapped style each parameter's name becomes its XML element name, so renaming
            // a parameter changes the request sent.
            object[] results = this.Invoke("ZJGetCallInLogListByShortNum", new object[] {
                        ShortNum,
                        BeginTime,
                        EndTime});
            // TotalCount and TotalPage arrive as strings, not numbers, so callers have to parse
            // them before using them in paging arithmetic.
            TotalCount = ((string)(results[1]));
            TotalPage = ((string)(results[2]));
            return ((System.Data.DataTable)(results[0]));
        }

        /// <summary>
        /// Same reply shape as the ShortNum query, but keyed by EnterNO. The XML serializer writes
        /// BeginTime and EndTime according to their DateTimeKind: a Local value carries the
        /// server's UTC offset, an Unspecified one carries none, and a Utc one is marked as UTC.
        /// </summary>
        [System.Web.Services.Protocols.SoapHeaderAttribute("HeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/ZJGetCallInLogList_Date", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataTable ZJGetCallInLogList_Date(int EnterNO, System.DateTime BeginTime, System.DateTime EndTime, out string TotalCount, out string TotalPage) {
            // Putting EnterNO anywhere but first in this array would send it under the BeginTime
            // element name, because position alone ties each value to a parameter.
            object[] results = this.Invoke("ZJGetCallInLogList_Date", new object[] {
                        EnterNO,
                        BeginTime,
                        EndTime});
            TotalCount = ((string)(results[1]));
            TotalPage = ((string)(results[2]));
            return ((System.Data.DataTable)(results[0]));
        }

        /// <summary>
        /// Unlike the two list queries, this operation returns an int. The unboxing cast throws
        /// NullReferenceException if results[0] is null and InvalidCastException if it holds any
        /// type other than a boxed int.
        /// </summary>
        [System.Web.Services.Protocols.SoapHeaderAttribute("HeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/ZJGetWEBCallWebSendCallerByShortNum", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int ZJGetWEBCallWebSendCallerByShortNum(int WEBID, int ShortNum, int CallType, string sCaller, string sCallerShow, string sCalledShow, out string strFlag, out string strReturnMsg) {
            // sCaller, sCallerShow and sCalledShow are all strings, so swapping two of them here
            // compiles without error and sends each value under the other's element name.
            object[] results = this.Invoke("ZJGetWEBCallWebSendCallerByShortNum", new object[] {
                        WEBID,
                        ShortNum,
                        CallType,
                        sCaller,
                        sCallerShow,
                        sCalledShow});
            // strFlag and strReturnMsg are passed back exactly as received; nothing here parses
            // them or checks them against the int result.
            strFlag = ((string)(results[1]));
            strReturnMsg = ((string)(results[2]));
            return ((int)(results[0]));
        }

        private bool IsLocalFileSystemWebService(string url) {
            if (((url == null) 
                        || (url == string.Empty))) {
                return false;
            }
            // new Uri needs an absolute URI, so a relative or malformed string throws
            // UriFormatException here instead of returning false.
            System.Uri wsUri = new System.Uri(url);
            // Uri.Port falls back to the scheme's default when no port is written: an https URL on
            // localhost with no port has port 443 and fails the check.
            if (((wsUri.Port >= 1024) 
                        && (string.Compare(wsUri.Host, "localHost", System.StringComparison.OrdinalIgnoreCase) == 0))) {
                return true;
            }
            return false;
        }
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://tempuri.org/", IsNullable=false)]
    public partial class Header : System.Web.Services.Protocols.SoapHeader {
        /// <summary>
        /// This is the SoapHeader type that the operations above send through HeaderValue. The XML
        /// serializer writes its public fields as LoginID and Pwd child elements in declaration
        /// order, and a field left null is omitted from the header.
        /// </summary>
        public string LoginID;
        /// <summary>
        /// Both fields are public and mutable, so each request sends whatever values the
        /// HeaderValue instance holds at the moment of the call.
        /// </summary>
        public string Pwd;
    }

    // The events of operations that have no method here are never raised: their handlers take the plain completion arguments.
    public delegate void ZJAddEnterAgentWorkerGroupCompletedEventHandler(object sender, ZJAddEnterAgentWorkerGroupCompletedEventArgs e);
    /// <summary>
    /// Each of these delegate types names its own argument class. In C#, delegate types never
    /// convert to one another even when their shapes match, so an instance of this type cannot be
    /// stored where the Delete handler type is expected, although one method can be wrapped in
    /// both.
    /// </summary>
    public delegate void ZJUpdateEnterWorkerGroupCompletedEventHandler(object sender, ZJUpdateEnterWorkerGroupCompletedEventArgs e);
    public delegate void ZJDeleteEnterWorkerGroupCompletedEventHandler(object sender, ZJDeleteEnterWorkerGroupCompletedEventArgs e);
    /// <summary>
    /// The plain list operation gets its own argument class, while the _xml variant on the next
    /// line takes AsyncCompletedEventArgs, so handlers for the two need different signatures.
    /// </summary>
    public delegate void ZJGetEnterAllWorkerListCompletedEventHandler(object sender, ZJGetEnterAllWorkerListCompletedEventArgs e);
    /// <summary>
    /// From here through the ZJUpdateEnterStauts handler, every delegate takes
    /// AsyncCompletedEventArgs. One method with the signature (object, AsyncCompletedEventArgs) can
    /// therefore be attached to any of them by method group conversion, and e offers only Error,
    /// Cancelled and UserState.
    /// </summary>
    public delegate void ZJGetEnterAllWorkerList_xmlCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void ZJGetEnterWorkerListCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void ZJGetEnterWorkerList_xmlCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void ZJAddEnterWorkerListCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void ZJAddEnterAgentWorkerListCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void ZJUpdateEnterWorkerListCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void ZJUpdateEnterAgentWorkerListCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void ZJDeleteEnterWorkerListCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void ZJUpdateEnterWorkerStatusCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void ZJEditWorkGroup_QCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void ZJUpdateEnterWorkerGroupLeaveSMSCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void ZJGetCallInLogListCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void ZJGetCallInLogList_xmlCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    /// <summary>
    /// The synchronous method of this name above returns its DataTable, TotalCount and TotalPage
    /// directly, but this handler's argument type has no member for any of them.
    /// </summary>
    public delegate void ZJGetCallInLogListByShortNumCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void ZJGetCallInLogListByShortNum_xmlCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void ZJGetCallInLogList_IDCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void ZJGetCallInLogList_ID_xmlCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    /// <summary>
    /// Likewise, the table and the two counts that the synchronous _Date query returns have no
    /// place in AsyncCompletedEventArgs.
    /// </summary>
    public delegate void ZJGetCallInLogList_DateCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void ZJGetCallInLogList_Date_xmlCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void ZJGetCallInLogList_CallIDCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void ZJGetCallInLogList_CallID_xmlCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void ZJGetWorkerCallInLogListCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void ZJGetWorkerCallInLogList_xmlCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void ZJGetWorkerCallInLogListByShortNumCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void ZJGetWorkerCallInLogListByShortNum_xmlCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void ZJGetWorkerCallInLogList_IDCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void ZJGetWorkerCallInLogList_ID_xmlCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void ZJGetWorkerCallInLogList_DateCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void ZJGetWorkerCallInLogList_Date_xmlCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void ZJGetWorkerCallInLogList_CallIDCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void ZJGetWorkerCallInLogList_CallID_xmlCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void GetRecorderWavCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void ZJGet_WorkerOnCallLogListCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void ZJGet_WorkerOnCallLogList_xmlCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void ZJGet_WorkerOnCallLogListByShortNumCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void ZJGet_WorkerOnCallLogListByShortNum_xmlCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void ZJGet_WorkerOnCallLogList_IDCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void ZJGet_WorkerOnCallLogList_ID_xmlCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void ZJGet_WorkerOnCallLogList_DateCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void ZJGet_WorkerOnCallLogList_Date_xmlCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void ZJGet_WorkerOnCallLogList_CallIDCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void ZJGet_WorkerOnCallLogList_CallID_xmlCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void ZJGet_WEB800CallLogListCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void ZJGet_WEB800CallLogList_xmlCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void ZJGet_WEB800CallLogListByShortNumCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void ZJGet_WEB800CallLogListByShortNum_xmlCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void ZJGet_WEB800CallLogList_IDCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void ZJGet_WEB800CallLogList_ID_xmlCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void ZJGet_WEB800CallLogList_DateCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void ZJGet_WEB800CallLogList_Date_xmlCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void ZJGet_SMSMtLogListCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void ZJGet_SMSMtLogList_xmlCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void ZJGetSMSMtLogList_DateCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void ZJGetSMSMtLogList_Date_xmlCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void ZJGetEnterDayReportCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void ZJGetEnterDayReport_xmlCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void ZJGetEnterDayReport_DateCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void ZJGetEnterDayReport_Date_xmlCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void ZJGetEnterMonthFeeInfoCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void ZJGetEnterMonthFeeInfo_XMLCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void ZJGetEnterInCountSequence_DateCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void ZJGetEnterInCountSequence_Date_xmlCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void ZJGetEnterInHoldSequence_DateCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void ZJGetEnterInHoldSequence_Date_xmlCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void ZJAddWEBCallWEBIDCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void ZJGetWEBCallWEBIDListCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void ZJGetWEBCallWEBIDList_xmlCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void ZJGetWEBCallWebSendCallerCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void ZJGetWEBCallWebSendCaller2CompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    /// <summary>
    /// The int result, strFlag and strReturnMsg of the synchronous call above are likewise not
    /// reachable through these arguments.
    /// </summary>
    public delegate void ZJGetWEBCallWebSendCallerByShortNumCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void ZJGetWEBCallWEBCallIDListCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void ZJGetWEBCallWEBCallIDList_xmlCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void HelloWorldCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void ZJGetAgentBalanceCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void ZJGetAgentBalance_xmlCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void ZJGetAgentPayListCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void ZJGetAgentPayList_xmlCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void ZJGetVoiceListCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void ZJGetVoiceList_xmlCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void ZJGetAllEnterBalanceCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void ZJGetAllEnterBalance_xmlCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void ZJGetAllEnterAutoPayCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void ZJGetAllEnterAutoPay_xmlCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void ZJGetAllEnterNoAutoPayCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void ZJGetAllEnterNoAutoPay_xmlCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void ZJGetEnterNoCallInFeeCustCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void ZJGetEnterNoCallInFeeCust_xmlCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void ZJGetEnterNoCallOutFeeCustCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void ZJGetEnterNoCallOutFeeCust_xmlCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void ZJGetEnterNoSMSFeeCustCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void ZJGetEnterNoSMSFeeCust_xmlCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void ZJGetAgentAllCallInListCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void ZJGetAgentAllCallInList_xmlCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void ZJGetAgentCallInListNoUsedCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void ZJGetAgentCallInListNoUsed_xmlCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void ZJGetAgentCallInListByNumber400CompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void ZJGetAgentCallInListByNumber400_xmlCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void ZJGetAgentAllShortNumListByAllCallInIDCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void ZJGetAgentAllShortNumListByAllCallInID_xmlCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void ZJGetAgentNoUsedShortNumListByAllCallInIDCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void ZJGetAgentNoUsedShortNumListByAllCallInID_xmlCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void ZJGetAgentShortNumByAllCallInIDCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void ZJGetAgentShortNumByAllCallInID_xmlCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void ZJSetShortNumStatusCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void ZJGetProvinceInfoCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void ZJGetProvinceInfo_xmlCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void ZJGetCityInfoCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void ZJGetCityInfo_xmlCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void ZJGetEnterInfoCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void ZJGetEnterInfo_xmlCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void ZJGetEnterShortNumListCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void ZJGetEnterShortNumList_xmlCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void ZJEnterPayAddCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void ZJGetAllPayAddListCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void ZJGetAllPayAddList_xmlCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void ZJEnterSubtractFeeCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void ZJGetAllSubtractFeeListCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void ZJGetAllSubtractFeeList_xmlCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void ZJEnterPayAddBackCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void ZJGetAllBackFeeListCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void ZJGetAllBackFeeList_xmlCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void ZJUpdateEnterStautsCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    /// <summary>
    /// From here to the end of the list, each handler takes an argument type named after its
    /// operation instead of AsyncCompletedEventArgs.
    /// </summary>
    public delegate void ZJCreateEnterInfoCompletedEventHandler(object sender, ZJCreateEnterInfoCompletedEventArgs e);
    public delegate void ZJUpadteEnterInfoCompletedEventHandler(object sender, ZJUpadteEnterInfoCompletedEventArgs e);
    public delegate void ZJGetEnterAddTionCompletedEventHandler(object sender, ZJGetEnterAddTionCompletedEventArgs e);
    /// <summary>
    /// Here the _xml variant has its own argument type, unlike the _xml delegates earlier in the
    /// list, so its handler signature differs from that of ZJGetEnterAddTionCompletedEventHandler.
    /// </summary>
    public delegate void ZJGetEnterAddTion_xmlCompletedEventHandler(object sender, ZJGetEnterAddTion_xmlCompletedEventArgs e);
    public delegate void ZJUpdateEnterAddTionCompletedEventHandler(object sender, ZJUpdateEnterAddTionCompletedEventArgs e);
    public delegate void ZJDeleteEnterInfoCompletedEventHandler(object sender, ZJDeleteEnterInfoCompletedEventArgs e);
    public delegate void ZJCallBack400NumCompletedEventHandler(object sender, ZJCallBack400NumCompletedEventArgs e);
    public delegate void ZJCallBackShortNumCompletedEventHandler(object sender, ZJCallBackShortNumCompletedEventArgs e);
    public delegate void ZJGetEnterCallinListCompletedEventHandler(object sender, ZJGetEnterCallinListCompletedEventArgs e);
    public delegate void ZJGetEnterCallinList_xmlCompletedEventHandler(object sender, ZJGetEnterCallinList_xmlCompletedEventArgs e);
    public delegate void ZJCreateShortCallinListCompletedEventHandler(object sender, ZJCreateShortCallinListCompletedEventArgs e);
    public delegate void ZJCreateNum400CallinListCompletedEventHandler(object sender, ZJCreateNum400CallinListCompletedEventArgs e);
    public delegate void ZJUpdateCallinListCompletedEventHandler(object sender, ZJUpdateCallinListCompletedEventArgs e);
    public delegate void ZJUpdateCallinStatusCompletedEventHandler(object sender, ZJUpdateCallinStatusCompletedEventArgs e);
    public delegate void ZJDeleteCallinListCompletedEventHandler(object sender, ZJDeleteCallinListCompletedEventArgs e);
    public delegate void ZJGetNumber400IVRListCompletedEventHandler(object sender, ZJGetNumber400IVRListCompletedEventArgs e);
    public delegate void ZJGetNumber400IVRList_xmlCompletedEventHandler(object sender, ZJGetNumber400IVRList_xmlCompletedEventArgs e);
    public delegate void ZJAddNumber400IVRListCompletedEventHandler(object sender, ZJAddNumber400IVRListCompletedEventArgs e);
    public delegate void ZJUpdateNumber400IVRListCompletedEventHandler(object sender, ZJUpdateNumber400IVRListCompletedEventArgs e);
    public delegate void ZJDeleteNumber400IVRListCompletedEventHandler(object sender, ZJDeleteNumber400IVRListCompletedEventArgs e);
    public delegate void ZJGetEnterWorkTimeListCompletedEventHandler(object sender, ZJGetEnterWorkTimeListCompletedEventArgs e);
    public delegate void ZJGetEnterWorkTimeList_xmlCompletedEventHandler(object sender, ZJGetEnterWorkTimeList_xmlCompletedEventArgs e);
    public delegate void ZJAddEnterWorkTimeListCompletedEventHandler(object sender, ZJAddEnterWorkTimeListCompletedEventArgs e);
    public delegate void ZJUpdateEnterWorkTimeListCompletedEventHandler(object sender, ZJUpdateEnterWorkTimeListCompletedEventArgs e);
    public delegate void ZJDeleteEnterWorkTimeListCompletedEventHandler(object sender, ZJDeleteEnterWorkTimeListCompletedEventArgs e);
    public delegate void ZJGetBlackNumberListCompletedEventHandler(object sender, ZJGetBlackNumberListCompletedEventArgs e);
    public delegate void ZJGetBlackNumberList_xmlCompletedEventHandler(object sender, ZJGetBlackNumberList_xmlCompletedEventArgs e);
    public delegate void ZJAddBlackNumberCompletedEventHandler(object sender, ZJAddBlackNumberCompletedEventArgs e);
    public delegate void ZJDeleteBlackNumberCompletedEventHandler(object sender, ZJDeleteBlackNumberCompletedEventArgs e);
    public delegate void ZJGetEnterWorkerGroupListCompletedEventHandler(object sender, ZJGetEnterWorkerGroupListCompletedEventArgs e);
    public delegate void ZJGetEnterWorkerGroupList_xmlCompletedEventHandler(object sender, ZJGetEnterWorkerGroupList_xmlCompletedEventArgs e);
    public delegate void ZJAddEnterWorkerGroupCompletedEventHandler(object sender, ZJAddEnterWorkerGroupCompletedEventArgs e);

    /// <summary>
    /// Each argument class below has the same shape. Its internal constructor takes the reply
    /// array, the exception, the cancelled flag and the caller's state object, and passes only the
    /// last three to AsyncCompletedEventArgs. None declares a field, a property or a Result.
    /// </summary>
    public class ZJAddEnterAgentWorkerGroupCompletedEventArgs : AsyncCompletedEventArgs {
        /// <summary>
        /// The constructor is internal, so only code in this assembly can create these arguments;
        /// other assemblies can read them when they are raised but cannot build their own, for
        /// example in tests.
        /// </summary>
        internal ZJAddEnterAgentWorkerGroupCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
        }
    }

    /// <summary>
    /// Error returns the exception handed to the constructor, so a non-null Error means the call
    /// failed and there is no reply to read.
    /// </summary>
    public class ZJAddNumber400IVRListCompletedEventArgs : AsyncCompletedEventArgs {
        internal ZJAddNumber400IVRListCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
        }
    }

    /// <summary>
    /// UserState returns the userState object passed to the constructor, which lets one handler
    /// tell apart several calls that are in flight at the same time.
    /// </summary>
    public class ZJCallBack400NumCompletedEventArgs : AsyncCompletedEventArgs {
        internal ZJCallBack400NumCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
        }
    }

    /// <summary>
    /// Reading Error, Cancelled or UserState never throws. AsyncCompletedEventArgs raises stored
    /// errors only when a derived class calls RaiseExceptionIfNecessary, which none of these
    /// classes does, so handlers must check Error and Cancelled themselves.
    /// </summary>
    public class ZJCallBackShortNumCompletedEventArgs : AsyncCompletedEventArgs {
        internal ZJCallBackShortNumCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
        }
    }

    /// <summary>
    /// The class adds no members, so a handler that treats e as AsyncCompletedEventArgs loses
    /// nothing.
    /// </summary>
    public class ZJCreateEnterInfoCompletedEventArgs : AsyncCompletedEventArgs {
        internal ZJCreateEnterInfoCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
        }
    }

    /// <summary>
    /// These classes are public and not sealed, but their constructors are internal, so subclasses
    /// can be declared only inside this assembly.
    /// </summary>
    public class ZJCreateNum400CallinListCompletedEventArgs : AsyncCompletedEventArgs {
        internal ZJCreateNum400CallinListCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
        }
    }

    public class ZJCreateShortCallinListCompletedEventArgs : AsyncCompletedEventArgs {
        internal ZJCreateShortCallinListCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
        }
    }

    public class ZJDeleteCallinListCompletedEventArgs : AsyncCompletedEventArgs {
        internal ZJDeleteCallinListCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
        }
    }

    public class ZJDeleteEnterInfoCompletedEventArgs : AsyncCompletedEventArgs {
        internal ZJDeleteEnterInfoCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
        }
    }

    public class ZJDeleteEnterWorkerGroupCompletedEventArgs : AsyncCompletedEventArgs {
        internal ZJDeleteEnterWorkerGroupCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
        }
    }

    public class ZJDeleteNumber400IVRListCompletedEventArgs : AsyncCompletedEventArgs {
        internal ZJDeleteNumber400IVRListCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
        }
    }

    /// <summary>
    /// This type and its _xml counterpart below are unrelated apart from the shared base: neither
    /// converts to the other, so a handler for one cannot receive the other's arguments.
    /// </summary>
    public class ZJGetEnterAddTionCompletedEventArgs : AsyncCompletedEventArgs {
        internal ZJGetEnterAddTionCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
        }
    }

    public class ZJGetEnterAddTion_xmlCompletedEventArgs : AsyncCompletedEventArgs {
        internal ZJGetEnterAddTion_xmlCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
        }
    }

    /// <summary>
    /// This argument type belongs to ZJGetEnterAllWorkerListCompletedEventHandler, one of the four
    /// delegates before the AsyncCompletedEventArgs run that take a class of their own.
    /// </summary>
    public class ZJGetEnterAllWorkerListCompletedEventArgs : AsyncCompletedEventArgs {
        internal ZJGetEnterAllWorkerListCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
        }
    }

    public class ZJGetEnterCallinListCompletedEventArgs : AsyncCompletedEventArgs {
        internal ZJGetEnterCallinListCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
        }
    }

    public class ZJGetEnterCallinList_xmlCompletedEventArgs : AsyncCompletedEventArgs {
        internal ZJGetEnterCallinList_xmlCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
        }
    }

    public class ZJGetEnterWorkTimeListCompletedEventArgs : AsyncCompletedEventArgs {
        internal ZJGetEnterWorkTimeListCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
        }
    }

    public class ZJGetNumber400IVRListCompletedEventArgs : AsyncCompletedEventArgs {
        internal ZJGetNumber400IVRListCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
        }
    }

    public class ZJGetNumber400IVRList_xmlCompletedEventArgs : AsyncCompletedEventArgs {
        internal ZJGetNumber400IVRList_xmlCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
        }
    }

    public class ZJUpadteEnterInfoCompletedEventArgs : AsyncCompletedEventArgs {
        internal ZJUpadteEnterInfoCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
        }
    }

    public class ZJUpdateCallinListCompletedEventArgs : AsyncCompletedEventArgs {
        internal ZJUpdateCallinListCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
        }
    }

    /// <summary>
    /// The base class accepts a non-null Error and Cancelled true together, so a handler decides
    /// for itself which condition it checks first.
    /// </summary>
    public class ZJUpdateCallinStatusCompletedEventArgs : AsyncCompletedEventArgs {
        internal ZJUpdateCallinStatusCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
        }
    }

    public class ZJUpdateEnterAddTionCompletedEventArgs : AsyncCompletedEventArgs {
        internal ZJUpdateEnterAddTionCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
        }
    }

    public class ZJUpdateEnterWorkerGroupCompletedEventArgs : AsyncCompletedEventArgs {
        internal ZJUpdateEnterWorkerGroupCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
        }
    }

    public class ZJUpdateNumber400IVRListCompletedEventArgs : AsyncCompletedEventArgs {
        internal ZJUpdateNumber400IVRListCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
        }
    }
}

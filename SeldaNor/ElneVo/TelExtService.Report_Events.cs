/*
 * Declares the public completion events of a SOAP client proxy class that derives from
 * SoapHttpClientProtocol, the .NET base for calling XML Web services over HTTP. The class is
 * partial, so these declarations merge with any other parts of it at compile time. Each event has
 * its own handler delegate type, so each subscription is typed separately.
 */
namespace SeldaNor.ElneVo {
    using System.Web.Services;
    using System.CodeDom.Compiler;
    using System.Xml.Serialization;
    
    
    public partial class TelExtService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        /// <summary>
        /// A field-like event combines handlers added with += into one delegate and stays null
        /// until someone subscribes, so code that raises it must check for null first.
        /// </summary>
        public event ZJGet_WEB800CallLogList_xmlCompletedEventHandler ZJGet_WEB800CallLogList_xmlCompleted;

        /// <summary>
        /// This event and the next form a pair whose names differ only by an _xml suffix, a pattern
        /// that covers most of the events here.
        /// </summary>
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

        /// <summary>
        /// The suffix here is uppercase _XML, unlike the lowercase _xml elsewhere, and the handler
        /// type name matches that spelling.
        /// </summary>
        public event ZJGetEnterMonthFeeInfo_XMLCompletedEventHandler ZJGetEnterMonthFeeInfo_XMLCompleted;

        public event ZJGetEnterInCountSequence_DateCompletedEventHandler ZJGetEnterInCountSequence_DateCompleted;

        public event ZJGetEnterInCountSequence_Date_xmlCompletedEventHandler ZJGetEnterInCountSequence_Date_xmlCompleted;

        public event ZJGetEnterInHoldSequence_DateCompletedEventHandler ZJGetEnterInHoldSequence_DateCompleted;

        public event ZJGetEnterInHoldSequence_Date_xmlCompletedEventHandler ZJGetEnterInHoldSequence_Date_xmlCompleted;

        /// <summary>
        /// These last two events have no _xml counterpart here.
        /// </summary>
        public event ZJAddWEBCallWEBIDCompletedEventHandler ZJAddWEBCallWEBIDCompleted;

        public event ZJGetWEBCallWEBIDListCompletedEventHandler ZJGetWEBCallWEBIDListCompleted;
    }
}

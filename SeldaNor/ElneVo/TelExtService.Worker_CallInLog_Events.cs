/*
 * Exposes completion events for the worker-group, worker-list, worker-status and call-in-log
 * operations of the TelExtService SOAP client. Each operation has a plain and an _xml form, and
 * each form gets its own event. Every event uses explicit add and remove accessors. These fold the
 * subscriber into, or out of, a separate class member with the delegate += and -= operators, so
 * subscribing to one event never touches another.
 */
namespace SeldaNor.ElneVo {
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    
    
    public partial class TelExtService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        /// <remarks/>
        public event ZJUpdateEnterWorkerGroupCompletedEventHandler ZJUpdateEnterWorkerGroupCompleted {
            // Delegate += combines invocation lists, so adding the same handler twice puts it in
            // the list twice and it runs twice per invocation; adding null leaves the member as it
            // was.
            add { m += value; }
            // Delegate -= removes only the last matching occurrence of the handler. Removing a
            // handler that was never added changes nothing, and removing the sole handler leaves
            // the member null.
            remove { m -= value; }
        }
        
        /// <remarks/>
        public event ZJDeleteEnterWorkerGroupCompletedEventHandler ZJDeleteEnterWorkerGroupCompleted {
            add { n += value; }
            remove { n -= value; }
        }
        
        /// <remarks/>
        public event ZJGetEnterAllWorkerListCompletedEventHandler ZJGetEnterAllWorkerListCompleted {
            add { o += value; }
            remove { o -= value; }
        }
        
        /// <remarks/>
        public event ZJGetEnterAllWorkerList_xmlCompletedEventHandler ZJGetEnterAllWorkerList_xmlCompleted {
            // The _xml form keeps its subscribers in its own member, so a handler added to
            // ZJGetEnterAllWorkerListCompleted is not registered here, and the reverse also holds.
            add { p += value; }
            remove { p -= value; }
        }
        
        /// <remarks/>
        public event ZJGetEnterWorkerListCompletedEventHandler ZJGetEnterWorkerListCompleted {
            add { q += value; }
            remove { q -= value; }
        }
        
        /// <remarks/>
        public event ZJGetEnterWorkerList_xmlCompletedEventHandler ZJGetEnterWorkerList_xmlCompleted {
            add { r += value; }
            remove { r -= value; }
        }
        
        /// <remarks/>
        public event ZJAddEnterWorkerListCompletedEventHandler ZJAddEnterWorkerListCompleted {
            // Adding to the worker list and adding an agent worker use separate events, so a
            // caller waiting on both kinds of add must subscribe to each.
            add { t += value; }
            remove { t -= value; }
        }
        
        /// <remarks/>
        public event ZJAddEnterAgentWorkerListCompletedEventHandler ZJAddEnterAgentWorkerListCompleted {
            add { u += value; }
            remove { u -= value; }
        }
        
        /// <remarks/>
        public event ZJUpdateEnterWorkerListCompletedEventHandler ZJUpdateEnterWorkerListCompleted {
            add { v += value; }
            remove { v -= value; }
        }
        
        /// <remarks/>
        public event ZJUpdateEnterAgentWorkerListCompletedEventHandler ZJUpdateEnterAgentWorkerListCompleted {
            add { w += value; }
            remove { w -= value; }
        }
        
        /// <remarks/>
        public event ZJDeleteEnterWorkerListCompletedEventHandler ZJDeleteEnterWorkerListCompleted {
            add { x += value; }
            remove { x -= value; }
        }
        
        /// <remarks/>
        public event ZJUpdateEnterWorkerStatusCompletedEventHandler ZJUpdateEnterWorkerStatusCompleted {
            add { y += value; }
            remove { y -= value; }
        }
        
        /// <remarks/>
        public event ZJEditWorkGroup_QCompletedEventHandler ZJEditWorkGroup_QCompleted {
            add { z += value; }
            remove { z -= value; }
        }
        
        /// <remarks/>
        public event ZJUpdateEnterWorkerGroupLeaveSMSCompletedEventHandler ZJUpdateEnterWorkerGroupLeaveSMSCompleted {
            add { aa += value; }
            remove { aa -= value; }
        }
        
        /// <remarks/>
        public event ZJGetCallInLogListCompletedEventHandler ZJGetCallInLogListCompleted {
            // The call-in-log queries come in five lookup forms (plain, ByShortNum, _ID, _Date and
            // _CallID), each with a plain and an _xml event, giving ten events from here to the
            // end of the class.
            add { ab += value; }
            remove { ab -= value; }
        }
        
        /// <remarks/>
        public event ZJGetCallInLogList_xmlCompletedEventHandler ZJGetCallInLogList_xmlCompleted {
            add { ae += value; }
            remove { ae -= value; }
        }
        
        /// <remarks/>
        public event ZJGetCallInLogListByShortNumCompletedEventHandler ZJGetCallInLogListByShortNumCompleted {
            add { af += value; }
            remove { af -= value; }
        }
        
        /// <remarks/>
        public event ZJGetCallInLogListByShortNum_xmlCompletedEventHandler ZJGetCallInLogListByShortNum_xmlCompleted {
            add { ag += value; }
            remove { ag -= value; }
        }
        
        /// <remarks/>
        public event ZJGetCallInLogList_IDCompletedEventHandler ZJGetCallInLogList_IDCompleted {
            add { ah += value; }
            remove { ah -= value; }
        }
        
        /// <remarks/>
        public event ZJGetCallInLogList_ID_xmlCompletedEventHandler ZJGetCallInLogList_ID_xmlCompleted {
            add { ai += value; }
            remove { ai -= value; }
        }
        
        /// <remarks/>
        public event ZJGetCallInLogList_DateCompletedEventHandler ZJGetCallInLogList_DateCompleted {
            add { aj += value; }
            remove { aj -= value; }
        }
        
        /// <remarks/>
        public event ZJGetCallInLogList_Date_xmlCompletedEventHandler ZJGetCallInLogList_Date_xmlCompleted {
            add { ak += value; }
            remove { ak -= value; }
        }
        
        /// <remarks/>
        public event ZJGetCallInLogList_CallIDCompletedEventHandler ZJGetCallInLogList_CallIDCompleted {
            add { al += value; }
            remove { al -= value; }
        }
        
        /// <remarks/>
        public event ZJGetCallInLogList_CallID_xmlCompletedEventHandler ZJGetCallInLogList_CallID_xmlCompleted {
            add { am += value; }
            // Delegates are immutable, so -= stores a new combined delegate rather than editing
            // the old one; an invocation already running on the earlier delegate still calls the
            // removed handler.
            remove { am -= value; }
        }
    }
}

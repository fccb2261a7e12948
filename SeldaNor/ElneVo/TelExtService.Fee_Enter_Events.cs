/*
 * Declares the completion events of a SOAP client proxy built on SoapHttpClientProtocol, with one
 * event per remote operation and explicit add and remove accessors on each. Every accessor
 * forwards the caller's handler to its own two-letter member with += or -=, so each event keeps a
 * separate subscriber store. The accessors only record or drop handlers and never invoke one, so a
 * subscription does nothing until other code on the proxy raises the event.
 */
namespace SeldaNor.ElneVo {
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    
    
    public partial class TelExtService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <summary>
        /// All twenty-five events use this same accessor pair: add passes the handler to ee and
        /// remove takes it back out, with nothing else in between. A null or repeated handler is
        /// therefore handled by += and -= on ee alone.
        /// </summary>
        public event ZJEnterPayAddCompletedEventHandler ZJEnterPayAddCompleted {
            add { ee += value; }
            remove { ee -= value; }
        }
        
        public event ZJGetAllPayAddListCompletedEventHandler ZJGetAllPayAddListCompleted {
            add { ef += value; }
            remove { ef -= value; }
        }
        
        /// <summary>
        /// The _xml variant uses its own member, eg, which is distinct from the ef used by
        /// ZJGetAllPayAddListCompleted. A handler added to one of these two events is not reached
        /// through the other.
        /// </summary>
        public event ZJGetAllPayAddList_xmlCompletedEventHandler ZJGetAllPayAddList_xmlCompleted {
            add { eg += value; }
            remove { eg -= value; }
        }
        
        public event ZJEnterSubtractFeeCompletedEventHandler ZJEnterSubtractFeeCompleted {
            add { eh += value; }
            remove { eh -= value; }
        }
        
        public event ZJGetAllSubtractFeeListCompletedEventHandler ZJGetAllSubtractFeeListCompleted {
            add { ei += value; }
            remove { ei -= value; }
        }
        
        public event ZJGetAllSubtractFeeList_xmlCompletedEventHandler ZJGetAllSubtractFeeList_xmlCompleted {
            add { ej += value; }
            remove { ej -= value; }
        }
        
        public event ZJEnterPayAddBackCompletedEventHandler ZJEnterPayAddBackCompleted {
            add { ek += value; }
            remove { ek -= value; }
        }
        
        public event ZJGetAllBackFeeListCompletedEventHandler ZJGetAllBackFeeListCompleted {
            add { el += value; }
            remove { el -= value; }
        }
        
        public event ZJGetAllBackFeeList_xmlCompletedEventHandler ZJGetAllBackFeeList_xmlCompleted {
            add { em += value; }
            remove { em -= value; }
        }
        
        public event ZJUpdateEnterStautsCompletedEventHandler ZJUpdateEnterStautsCompleted {
            add { en += value; }
            remove { en -= value; }
        }
        
        public event ZJCreateEnterInfoCompletedEventHandler ZJCreateEnterInfoCompleted {
            add { eo += value; }
            remove { eo -= value; }
        }
        
        public event ZJUpadteEnterInfoCompletedEventHandler ZJUpadteEnterInfoCompleted {
            add { ep += value; }
            remove { ep -= value; }
        }
        
        public event ZJGetEnterAddTionCompletedEventHandler ZJGetEnterAddTionCompleted {
            add { eq += value; }
            remove { eq -= value; }
        }
        
        public event ZJGetEnterAddTion_xmlCompletedEventHandler ZJGetEnterAddTion_xmlCompleted {
            add { er += value; }
            remove { er -= value; }
        }
        
        public event ZJUpdateEnterAddTionCompletedEventHandler ZJUpdateEnterAddTionCompleted {
            add { es += value; }
            remove { es -= value; }
        }
        
        public event ZJDeleteEnterInfoCompletedEventHandler ZJDeleteEnterInfoCompleted {
            add { et += value; }
            remove { et -= value; }
        }
        
        /// <summary>
        /// ZJCallBack400NumCompleted and ZJCallBackShortNumCompleted store their handlers in eu and
        /// ev. Each event maps to a fixed member, so a new event needs a fresh one, because reusing
        /// a member would make two events share subscribers.
        /// </summary>
        public event ZJCallBack400NumCompletedEventHandler ZJCallBack400NumCompleted {
            add { eu += value; }
            remove { eu -= value; }
        }
        
        public event ZJCallBackShortNumCompletedEventHandler ZJCallBackShortNumCompleted {
            add { ev += value; }
            remove { ev -= value; }
        }
        
        public event ZJGetEnterCallinListCompletedEventHandler ZJGetEnterCallinListCompleted {
            add { ew += value; }
            remove { ew -= value; }
        }
        
        public event ZJGetEnterCallinList_xmlCompletedEventHandler ZJGetEnterCallinList_xmlCompleted {
            add { ex += value; }
            remove { ex -= value; }
        }
        
        public event ZJCreateShortCallinListCompletedEventHandler ZJCreateShortCallinListCompleted {
            add { ey += value; }
            remove { ey -= value; }
        }
        
        public event ZJCreateNum400CallinListCompletedEventHandler ZJCreateNum400CallinListCompleted {
            add { ez += value; }
            remove { ez -= value; }
        }
        
        /// <summary>
        /// After ez the member names continue as fa, fb and fc, which keeps one distinct member for
        /// each of the last three events.
        /// </summary>
        public event ZJUpdateCallinListCompletedEventHandler ZJUpdateCallinListCompleted {
            add { fa += value; }
            remove { fa -= value; }
        }
        
        public event ZJUpdateCallinStatusCompletedEventHandler ZJUpdateCallinStatusCompleted {
            add { fb += value; }
            remove { fb -= value; }
        }
        
        /// <summary>
        /// To unsubscribe, pass the same handler that was given to add, because the remove accessor
        /// hands exactly that value to fc with -=.
        /// </summary>
        public event ZJDeleteCallinListCompletedEventHandler ZJDeleteCallinListCompleted {
            add { fc += value; }
            remove { fc -= value; }
        }
    }
}

namespace SeldaNor.ElneVo {
    using System.Diagnostics;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="TelExtServiceSoap", Namespace="http://tempuri.org/")]
    public partial class TelExtService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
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
    }
}

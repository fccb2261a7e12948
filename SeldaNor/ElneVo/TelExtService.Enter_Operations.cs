/*
 * Client-side SOAP proxy operations that create, update, read and delete enterprise records,
 * change their add-on fee settings, query call-in lists and create short-number call-in entries on
 * a remote web service. Each operation comes in a blocking form and an event-based asynchronous
 * form. The blocking method passes its arguments to Invoke and unpacks the returned object array.
 * The asynchronous pair hands the same array to InvokeAsync and later raises a typed Completed
 * event from a private callback. Every operation here sends the HeaderValue member as a SOAP
 * header and reads back two string out values, strFlag and strReturnMsg, next to its main result.
 */
namespace SeldaNor.ElneVo {
    public partial class TelExtService : System.Web.Services.Protocols.SoapHttpClientProtocol {

        /// <summary>
        /// Synchronously creates an enterprise record and returns the service's integer result,
        /// using a wrapped, literal SOAP body with HeaderValue attached as a header. The calling
        /// thread blocks until the response arrives. Transport errors and SOAP faults make Invoke
        /// throw instead of returning, so callers must handle both an exception and whatever the
        /// result and out strings report.
        /// </summary>
        [System.Web.Services.Protocols.SoapHeaderAttribute("HeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/ZJCreateEnterInfo", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int ZJCreateEnterInfo(string EnterpriseID, string WEBPWD, string CompanyName, string RegPeople, string RegPeopleTel, string RegPeopleEMail, int ProvinceID, int CityID, string Address, string PostCode, string WebSite, int KindID, string LicenseNumber, string status, string image1, string image2, string image3, string image4, string image5, int IsWEB800, int IsSMS, int IsAutoPayFee, decimal AutoPayFee, decimal PreventFee, decimal CalloutFeeRate, decimal SMSFeeRate, decimal MonthMinFee, string NumberHideType, out string strFlag, out string strReturnMsg) {
            // Invoke finds this method's metadata by the name string, so the string must stay
            // equal to the C# method name. The array is matched to the declared parameters by
            // position, so its 28 entries must keep exactly the signature's order; reordering two
            // values of the same type would pair them with the wrong parameters without any error.
            object[] results = this.Invoke("ZJCreateEnterInfo", new object[] {
                        EnterpriseID,
                        WEBPWD,
                        CompanyName,
                        RegPeople,
                        RegPeopleTel,
                        RegPeopleEMail,
                        ProvinceID,
                        CityID,
                        Address,
                        PostCode,
                        WebSite,
                        KindID,
                        LicenseNumber,
                        status,
                        image1,
                        image2,
                        image3,
                        image4,
                        image5,
                        IsWEB800,
                        IsSMS,
                        IsAutoPayFee,
                        AutoPayFee,
                        PreventFee,
                        CalloutFeeRate,
                        SMSFeeRate,
                        MonthMinFee,
                        NumberHideType});
            // The response array holds the return value first and then the out parameters in
            // declared order, so index 1 is strFlag and index 2 is strReturnMsg. A null element
            // simply leaves the string null.
            strFlag = ((string)(results[1]));
            strReturnMsg = ((string)(results[2]));
            // The (int) unbox requires the boxed value to be exactly an int. For a response array
            // such as {42, "0", "ok"}, this returns 42 and sets the two out strings to "0" and
            // "ok".
            return ((int)(results[0]));
        }

        /// <summary>
        /// Starts the same create operation with no caller token. The outcome arrives only through
        /// the ZJCreateEnterInfoCompleted event, and the out values of the blocking form come back
        /// inside that event's results array instead of as parameters.
        /// </summary>
        public void ZJCreateEnterInfoAsync(string EnterpriseID, string WEBPWD, string CompanyName, string RegPeople, string RegPeopleTel, string RegPeopleEMail, int ProvinceID, int CityID, string Address, string PostCode, string WebSite, int KindID, string LicenseNumber, string status, string image1, string image2, string image3, string image4, string image5, int IsWEB800, int IsSMS, int IsAutoPayFee, decimal AutoPayFee, decimal PreventFee, decimal CalloutFeeRate, decimal SMSFeeRate, decimal MonthMinFee, string NumberHideType) {
            // Passing null as userState means that overlapping calls started through this overload
            // cannot be told apart by their state object when they complete.
            this.ZJCreateEnterInfoAsync(EnterpriseID, WEBPWD, CompanyName, RegPeople, RegPeopleTel, RegPeopleEMail, ProvinceID, CityID, Address, PostCode, WebSite, KindID, LicenseNumber, status, image1, image2, image3, image4, image5, IsWEB800, IsSMS, IsAutoPayFee, AutoPayFee, PreventFee, CalloutFeeRate, SMSFeeRate, MonthMinFee, NumberHideType, null);
        }

        /// <summary>
        /// Starts the create call without blocking. userState is carried unchanged to the
        /// completion event, so a caller can match a result to the request that produced it.
        /// </summary>
        public void ZJCreateEnterInfoAsync(string EnterpriseID, string WEBPWD, string CompanyName, string RegPeople, string RegPeopleTel, string RegPeopleEMail, int ProvinceID, int CityID, string Address, string PostCode, string WebSite, int KindID, string LicenseNumber, string status, string image1, string image2, string image3, string image4, string image5, int IsWEB800, int IsSMS, int IsAutoPayFee, decimal AutoPayFee, decimal PreventFee, decimal CalloutFeeRate, decimal SMSFeeRate, decimal MonthMinFee, string NumberHideType, object userState) {
            // The callback delegate is built on first use and cached in a field, so later calls
            // reuse one delegate instance instead of allocating a new one each time.
            if ((this.ZJCreateEnterInfoOperationCompleted == null)) {
                this.ZJCreateEnterInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnZJCreateEnterInfoOperationCompleted);
            }
            // InvokeAsync queues the request and returns at once. When the request finishes, the
            // cached callback is posted through the synchronization context captured at this call,
            // so on a UI thread the handler runs back on that thread.
            this.InvokeAsync("ZJCreateEnterInfo", new object[] {
                        EnterpriseID,
                        WEBPWD,
                        CompanyName,
                        RegPeople,
                        RegPeopleTel,
                        RegPeopleEMail,
                        ProvinceID,
                        CityID,
                        Address,
                        PostCode,
                        WebSite,
                        KindID,
                        LicenseNumber,
                        status,
                        image1,
                        image2,
                        image3,
                        image4,
                        image5,
                        IsWEB800,
                        IsSMS,
                        IsAutoPayFee,
                        AutoPayFee,
                        PreventFee,
                        CalloutFeeRate,
                        SMSFeeRate,
                        MonthMinFee,
                        NumberHideType}, this.ZJCreateEnterInfoOperationCompleted, userState);
        }

        /// <summary>
        /// Runs when the asynchronous create finishes, whether it succeeded, failed or was
        /// cancelled. It converts the generic completion arguments into the operation-specific
        /// event arguments.
        /// </summary>
        private void OnZJCreateEnterInfoOperationCompleted(object arg) {
            // With no subscriber, the completion is dropped silently, including any Error it
            // carries. A handler must therefore be attached before the call starts for the result
            // to be seen.
            if ((this.ZJCreateEnterInfoCompleted != null)) {
                // The cast holds because this method is registered only as the InvokeAsync
                // completion callback, which receives InvokeCompletedEventArgs.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results is the same object array the blocking form unpacks: index 0 is the
                // return value and indexes 1 and 2 are the out strings. Error and Cancelled are
                // forwarded too, so a handler should check them before reading results.
                this.ZJCreateEnterInfoCompleted(this, new ZJCreateEnterInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// Blocking update of an existing enterprise identified by EnterNO, carrying the same
        /// fields as the create call and returning a bool plus the two out strings. The operation
        /// name must stay spelt exactly as it appears here, in both the attribute and the Invoke
        /// call, because the service and the method lookup both match it character for character.
        /// </summary>
        [System.Web.Services.Protocols.SoapHeaderAttribute("HeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/ZJUpadteEnterInfo", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool ZJUpadteEnterInfo(int EnterNO, string EnterpriseID, string WEBPWD, string CompanyName, string RegPeople, string RegPeopleTel, string RegPeopleEMail, int ProvinceID, int CityID, string Address, string PostCode, string WebSite, int KindID, string LicenseNumber, string status, string image1, string image2, string image3, string image4, string image5, int IsWEB800, int IsSMS, int IsAutoPayFee, decimal AutoPayFee, decimal PreventFee, decimal CalloutFeeRate, decimal SMSFeeRate, decimal MonthMinFee, string NumberHideType, out string strFlag, out string strReturnMsg) {
            // EnterNO leads the array because it leads the signature. The other 28 values follow
            // in the same order as in the create call, for 29 entries in all.
            object[] results = this.Invoke("ZJUpadteEnterInfo", new object[] {
                        EnterNO,
                        EnterpriseID,
                        WEBPWD,
                        CompanyName,
                        RegPeople,
                        RegPeopleTel,
                        RegPeopleEMail,
                        ProvinceID,
                        CityID,
                        Address,
                        PostCode,
                        WebSite,
                        KindID,
                        LicenseNumber,
                        status,
                        image1,
                        image2,
                        image3,
                        image4,
                        image5,
                        IsWEB800,
                        IsSMS,
                        IsAutoPayFee,
                        AutoPayFee,
                        PreventFee,
                        CalloutFeeRate,
                        SMSFeeRate,
                        MonthMinFee,
                        NumberHideType});
            // As with create, results[1] and results[2] carry the out values in their declared
            // order.
            strFlag = ((string)(results[1]));
            strReturnMsg = ((string)(results[2]));
            // The (bool) unbox throws InvalidCastException if index 0 holds anything but a
            // boolean, so a change in the service's return type surfaces here rather than in the
            // caller.
            return ((bool)(results[0]));
        }

        /// <summary>
        /// Starts the update without a state object; the result is delivered only through
        /// ZJUpadteEnterInfoCompleted.
        /// </summary>
        public void ZJUpadteEnterInfoAsync(int EnterNO, string EnterpriseID, string WEBPWD, string CompanyName, string RegPeople, string RegPeopleTel, string RegPeopleEMail, int ProvinceID, int CityID, string Address, string PostCode, string WebSite, int KindID, string LicenseNumber, string status, string image1, string image2, string image3, string image4, string image5, int IsWEB800, int IsSMS, int IsAutoPayFee, decimal AutoPayFee, decimal PreventFee, decimal CalloutFeeRate, decimal SMSFeeRate, decimal MonthMinFee, string NumberHideType) {
            this.ZJUpadteEnterInfoAsync(EnterNO, EnterpriseID, WEBPWD, CompanyName, RegPeople, RegPeopleTel, RegPeopleEMail, ProvinceID, CityID, Address, PostCode, WebSite, KindID, LicenseNumber, status, image1, image2, image3, image4, image5, IsWEB800, IsSMS, IsAutoPayFee, AutoPayFee, PreventFee, CalloutFeeRate, SMSFeeRate, MonthMinFee, NumberHideType, null);
        }

        /// <summary>
        /// Non-blocking update; userState comes back untouched in the completion event's arguments.
        /// </summary>
        public void ZJUpadteEnterInfoAsync(int EnterNO, string EnterpriseID, string WEBPWD, string CompanyName, string RegPeople, string RegPeopleTel, string RegPeopleEMail, int ProvinceID, int CityID, string Address, string PostCode, string WebSite, int KindID, string LicenseNumber, string status, string image1, string image2, string image3, string image4, string image5, int IsWEB800, int IsSMS, int IsAutoPayFee, decimal AutoPayFee, decimal PreventFee, decimal CalloutFeeRate, decimal SMSFeeRate, decimal MonthMinFee, string NumberHideType, object userState) {
            // Caches its own completion delegate, separate from the create operation's, so each
            // operation routes to its own event.
            if ((this.ZJUpadteEnterInfoOperationCompleted == null)) {
                this.ZJUpadteEnterInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnZJUpadteEnterInfoOperationCompleted);
            }
            // This array must mirror the blocking method's array exactly, since both send the same
            // operation and only the calling style differs.
            this.InvokeAsync("ZJUpadteEnterInfo", new object[] {
                        EnterNO,
                        EnterpriseID,
                        WEBPWD,
                        CompanyName,
                        RegPeople,
                        RegPeopleTel,
                        RegPeopleEMail,
                        ProvinceID,
                        CityID,
                        Address,
                        PostCode,
                        WebSite,
                        KindID,
                        LicenseNumber,
                        status,
                        image1,
                        image2,
                        image3,
                        image4,
                        image5,
                        IsWEB800,
                        IsSMS,
                        IsAutoPayFee,
                        AutoPayFee,
                        PreventFee,
                        CalloutFeeRate,
                        SMSFeeRate,
                        MonthMinFee,
                        NumberHideType}, this.ZJUpadteEnterInfoOperationCompleted, userState);
        }

        /// <summary>
        /// Turns the generic completion arguments into ZJUpadteEnterInfoCompletedEventArgs; nothing
        /// is raised when no handler is attached.
        /// </summary>
        private void OnZJUpadteEnterInfoOperationCompleted(object arg) {
            if ((this.ZJUpadteEnterInfoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The raw Results array is passed along, so index 0 holds the bool outcome for a
                // handler to read once Error and Cancelled are clear.
                this.ZJUpadteEnterInfoCompleted(this, new ZJUpadteEnterInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// Blocking read that takes only the enterprise number and returns the service's answer as
        /// a DataTable deserialized from the response body.
        /// </summary>
        [System.Web.Services.Protocols.SoapHeaderAttribute("HeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/ZJGetEnterAddTion", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataTable ZJGetEnterAddTion(int EnterNO, out string strFlag, out string strReturnMsg) {
            // Out parameters are only received, never sent, so the request array holds EnterNO
            // alone.
            object[] results = this.Invoke("ZJGetEnterAddTion", new object[] {
                        EnterNO});
            strFlag = ((string)(results[1]));
            strReturnMsg = ((string)(results[2]));
            // If results[0] is null, the cast yields null, so callers must be ready for a null
            // DataTable as well as an empty one.
            return ((System.Data.DataTable)(results[0]));
        }

        /// <summary>
        /// Starts the DataTable read without a state object.
        /// </summary>
        public void ZJGetEnterAddTionAsync(int EnterNO) {
            this.ZJGetEnterAddTionAsync(EnterNO, null);
        }

        /// <summary>
        /// Non-blocking form of the DataTable read; the table arrives later as the first element of
        /// the completion event's results.
        /// </summary>
        public void ZJGetEnterAddTionAsync(int EnterNO, object userState) {
            // The delegate is created once and reused for every later asynchronous call of this
            // operation.
            if ((this.ZJGetEnterAddTionOperationCompleted == null)) {
                this.ZJGetEnterAddTionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnZJGetEnterAddTionOperationCompleted);
            }
            this.InvokeAsync("ZJGetEnterAddTion", new object[] {
                        EnterNO}, this.ZJGetEnterAddTionOperationCompleted, userState);
        }

        /// <summary>
        /// When nobody subscribes to ZJGetEnterAddTionCompleted, the fetched table is discarded.
        /// </summary>
        private void OnZJGetEnterAddTionOperationCompleted(object arg) {
            if ((this.ZJGetEnterAddTionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Error should be checked before the table is read from the forwarded results.
                this.ZJGetEnterAddTionCompleted(this, new ZJGetEnterAddTionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// Reads per enterprise number like ZJGetEnterAddTion, but through a separate operation
        /// whose result is a plain string instead of a DataTable. The two attributes appear in the
        /// opposite order from the DataTable variant, which has no effect because attribute order
        /// does not matter.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/ZJGetEnterAddTion_xml", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("HeaderValue")]
        public string ZJGetEnterAddTion_xml(int EnterNO, out string strFlag, out string strReturnMsg) {
            // The name string differs from the DataTable variant only by its suffix. It selects
            // the metadata for this method, and that metadata supplies the distinct SOAP action
            // sent.
            object[] results = this.Invoke("ZJGetEnterAddTion_xml", new object[] {
                        EnterNO});
            strFlag = ((string)(results[1]));
            strReturnMsg = ((string)(results[2]));
            // A (string) cast on a null element gives null, so an absent payload reaches the
            // caller as null rather than as an empty string.
            return ((string)(results[0]));
        }

        /// <summary>
        /// Starts the string read with no state object.
        /// </summary>
        public void ZJGetEnterAddTion_xmlAsync(int EnterNO) {
            this.ZJGetEnterAddTion_xmlAsync(EnterNO, null);
        }

        /// <summary>
        /// Non-blocking string read; the payload comes back as results[0] in the completion event.
        /// </summary>
        public void ZJGetEnterAddTion_xmlAsync(int EnterNO, object userState) {
            // Cached delegate shared by all asynchronous calls of this operation.
            if ((this.ZJGetEnterAddTion_xmlOperationCompleted == null)) {
                this.ZJGetEnterAddTion_xmlOperationCompleted = new System.Threading.SendOrPostCallback(this.OnZJGetEnterAddTion_xmlOperationCompleted);
            }
            this.InvokeAsync("ZJGetEnterAddTion_xml", new object[] {
                        EnterNO}, this.ZJGetEnterAddTion_xmlOperationCompleted, userState);
        }

        /// <summary>
        /// Raises ZJGetEnterAddTion_xmlCompleted only when a handler is attached; otherwise the
        /// string is lost.
        /// </summary>
        private void OnZJGetEnterAddTion_xmlOperationCompleted(object arg) {
            if ((this.ZJGetEnterAddTion_xmlCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ZJGetEnterAddTion_xmlCompleted(this, new ZJGetEnterAddTion_xmlCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// Sends the enterprise number with the three Is flags and the five decimal fee fields that
        /// also appear near the end of the create and update calls, without NumberHideType. Returns
        /// a bool and the two out strings.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/ZJUpdateEnterAddTion", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("HeaderValue")]
        public bool ZJUpdateEnterAddTion(int EnterNO, int IsWEB800, int IsSMS, int IsAutoPayFee, decimal AutoPayFee, decimal PreventFee, decimal CalloutFeeRate, decimal SMSFeeRate, decimal MonthMinFee, out string strFlag, out string strReturnMsg) {
            // Nine values in signature order: EnterNO, then three int flags, then five decimals.
            // The five decimals share a type, so swapping any two of them would go unnoticed.
            object[] results = this.Invoke("ZJUpdateEnterAddTion", new object[] {
                        EnterNO,
                        IsWEB800,
                        IsSMS,
                        IsAutoPayFee,
                        AutoPayFee,
                        PreventFee,
                        CalloutFeeRate,
                        SMSFeeRate,
                        MonthMinFee});
            strFlag = ((string)(results[1]));
            strReturnMsg = ((string)(results[2]));
            // results[0] must unbox to bool; the out strings are read first from indexes 1 and 2.
            return ((bool)(results[0]));
        }

        /// <summary>
        /// Starts the fee-settings update without a state object.
        /// </summary>
        public void ZJUpdateEnterAddTionAsync(int EnterNO, int IsWEB800, int IsSMS, int IsAutoPayFee, decimal AutoPayFee, decimal PreventFee, decimal CalloutFeeRate, decimal SMSFeeRate, decimal MonthMinFee) {
            this.ZJUpdateEnterAddTionAsync(EnterNO, IsWEB800, IsSMS, IsAutoPayFee, AutoPayFee, PreventFee, CalloutFeeRate, SMSFeeRate, MonthMinFee, null);
        }

        /// <summary>
        /// Non-blocking fee-settings update, with userState passed through to the completion event.
        /// </summary>
        public void ZJUpdateEnterAddTionAsync(int EnterNO, int IsWEB800, int IsSMS, int IsAutoPayFee, decimal AutoPayFee, decimal PreventFee, decimal CalloutFeeRate, decimal SMSFeeRate, decimal MonthMinFee, object userState) {
            // Lazily creates the delegate for this operation and keeps it for reuse.
            if ((this.ZJUpdateEnterAddTionOperationCompleted == null)) {
                this.ZJUpdateEnterAddTionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnZJUpdateEnterAddTionOperationCompleted);
            }
            // Must list the same nine values in the same order as the blocking form.
            this.InvokeAsync("ZJUpdateEnterAddTion", new object[] {
                        EnterNO,
                        IsWEB800,
                        IsSMS,
                        IsAutoPayFee,
                        AutoPayFee,
                        PreventFee,
                        CalloutFeeRate,
                        SMSFeeRate,
                        MonthMinFee}, this.ZJUpdateEnterAddTionOperationCompleted, userState);
        }

        /// <summary>
        /// Bridges the completion to ZJUpdateEnterAddTionCompleted when a handler exists.
        /// </summary>
        private void OnZJUpdateEnterAddTionOperationCompleted(object arg) {
            if ((this.ZJUpdateEnterAddTionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ZJUpdateEnterAddTionCompleted(this, new ZJUpdateEnterAddTionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// Blocking delete of one enterprise by number. Transport errors and SOAP faults make
        /// Invoke throw, so a caller must handle an exception as well as a false return with its
        /// explanatory out strings.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/ZJDeleteEnterInfo", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("HeaderValue")]
        public bool ZJDeleteEnterInfo(int EnterNO, out string strFlag, out string strReturnMsg) {
            // Only EnterNO is sent, so it alone selects the record this call asks to delete.
            object[] results = this.Invoke("ZJDeleteEnterInfo", new object[] {
                        EnterNO});
            strFlag = ((string)(results[1]));
            strReturnMsg = ((string)(results[2]));
            // The bool at index 0 is the service's answer for this delete.
            return ((bool)(results[0]));
        }

        /// <summary>
        /// Starts the delete without a state object; there is no way to cancel or identify it later
        /// through userState.
        /// </summary>
        public void ZJDeleteEnterInfoAsync(int EnterNO) {
            this.ZJDeleteEnterInfoAsync(EnterNO, null);
        }

        /// <summary>
        /// Non-blocking delete; userState lets a handler tell which enterprise number a completion
        /// belongs to.
        /// </summary>
        public void ZJDeleteEnterInfoAsync(int EnterNO, object userState) {
            // Caches the completion delegate for the delete operation.
            if ((this.ZJDeleteEnterInfoOperationCompleted == null)) {
                this.ZJDeleteEnterInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnZJDeleteEnterInfoOperationCompleted);
            }
            this.InvokeAsync("ZJDeleteEnterInfo", new object[] {
                        EnterNO}, this.ZJDeleteEnterInfoOperationCompleted, userState);
        }

        /// <summary>
        /// Raises ZJDeleteEnterInfoCompleted only if a handler is attached, so an unobserved delete
        /// gives no feedback.
        /// </summary>
        private void OnZJDeleteEnterInfoOperationCompleted(object arg) {
            if ((this.ZJDeleteEnterInfoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ZJDeleteEnterInfoCompleted(this, new ZJDeleteEnterInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// Blocking call keyed by the string Number400 rather than by EnterNO, returning a bool and
        /// the two out strings.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/ZJCallBack400Num", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("HeaderValue")]
        public bool ZJCallBack400Num(string Number400, out string strFlag, out string strReturnMsg) {
            // Number400 is sent as a string, so leading zeros or separators go through exactly as
            // given.
            object[] results = this.Invoke("ZJCallBack400Num", new object[] {
                        Number400});
            strFlag = ((string)(results[1]));
            strReturnMsg = ((string)(results[2]));
            // Unboxes the bool result after the two out strings are read.
            return ((bool)(results[0]));
        }

        /// <summary>
        /// Starts the Number400 call with no state object.
        /// </summary>
        public void ZJCallBack400NumAsync(string Number400) {
            this.ZJCallBack400NumAsync(Number400, null);
        }

        /// <summary>
        /// Non-blocking form of the Number400 call; userState is returned in the completion event.
        /// </summary>
        public void ZJCallBack400NumAsync(string Number400, object userState) {
            // The delegate is built on first use and reused afterwards.
            if ((this.ZJCallBack400NumOperationCompleted == null)) {
                this.ZJCallBack400NumOperationCompleted = new System.Threading.SendOrPostCallback(this.OnZJCallBack400NumOperationCompleted);
            }
            this.InvokeAsync("ZJCallBack400Num", new object[] {
                        Number400}, this.ZJCallBack400NumOperationCompleted, userState);
        }

        /// <summary>
        /// Forwards the completion to ZJCallBack400NumCompleted when subscribed.
        /// </summary>
        private void OnZJCallBack400NumOperationCompleted(object arg) {
            if ((this.ZJCallBack400NumCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ZJCallBack400NumCompleted(this, new ZJCallBack400NumCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// Same shape as ZJCallBack400Num, with a second string, shortNum, sent after Number400.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/ZJCallBackShortNum", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("HeaderValue")]
        public bool ZJCallBackShortNum(string Number400, string shortNum, out string strFlag, out string strReturnMsg) {
            // Both values are strings, so swapping them here would compile and be sent without
            // error; Number400 must stay first to match the signature.
            object[] results = this.Invoke("ZJCallBackShortNum", new object[] {
                        Number400,
                        shortNum});
            strFlag = ((string)(results[1]));
            strReturnMsg = ((string)(results[2]));
            // The bool comes from index 0; indexes 1 and 2 fill the out strings.
            return ((bool)(results[0]));
        }

        /// <summary>
        /// Starts the two-string call with no state object.
        /// </summary>
        public void ZJCallBackShortNumAsync(string Number400, string shortNum) {
            this.ZJCallBackShortNumAsync(Number400, shortNum, null);
        }

        /// <summary>
        /// Non-blocking form; the array order must match the blocking method's.
        /// </summary>
        public void ZJCallBackShortNumAsync(string Number400, string shortNum, object userState) {
            // Caches this operation's completion delegate.
            if ((this.ZJCallBackShortNumOperationCompleted == null)) {
                this.ZJCallBackShortNumOperationCompleted = new System.Threading.SendOrPostCallback(this.OnZJCallBackShortNumOperationCompleted);
            }
            this.InvokeAsync("ZJCallBackShortNum", new object[] {
                        Number400,
                        shortNum}, this.ZJCallBackShortNumOperationCompleted, userState);
        }

        /// <summary>
        /// Raises ZJCallBackShortNumCompleted only when a handler is attached.
        /// </summary>
        private void OnZJCallBackShortNumOperationCompleted(object arg) {
            if ((this.ZJCallBackShortNumCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ZJCallBackShortNumCompleted(this, new ZJCallBackShortNumCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// Blocking query for one enterprise's call-in list, returned as a DataTable deserialized
        /// from the response.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/ZJGetEnterCallinList", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("HeaderValue")]
        public System.Data.DataTable ZJGetEnterCallinList(int EnterNO, out string strFlag, out string strReturnMsg) {
            // EnterNO is the only request value; the out strings are filled from the response
            // alone.
            object[] results = this.Invoke("ZJGetEnterCallinList", new object[] {
                        EnterNO});
            strFlag = ((string)(results[1]));
            strReturnMsg = ((string)(results[2]));
            // A null results[0] becomes a null DataTable, which callers must allow for.
            return ((System.Data.DataTable)(results[0]));
        }

        /// <summary>
        /// Starts the call-in list query without a state object.
        /// </summary>
        public void ZJGetEnterCallinListAsync(int EnterNO) {
            this.ZJGetEnterCallinListAsync(EnterNO, null);
        }

        /// <summary>
        /// Non-blocking call-in list query; the table is delivered later in the event's results.
        /// </summary>
        public void ZJGetEnterCallinListAsync(int EnterNO, object userState) {
            // Lazily creates and caches the completion delegate.
            if ((this.ZJGetEnterCallinListOperationCompleted == null)) {
                this.ZJGetEnterCallinListOperationCompleted = new System.Threading.SendOrPostCallback(this.OnZJGetEnterCallinListOperationCompleted);
            }
            this.InvokeAsync("ZJGetEnterCallinList", new object[] {
                        EnterNO}, this.ZJGetEnterCallinListOperationCompleted, userState);
        }

        /// <summary>
        /// Without a ZJGetEnterCallinListCompleted handler, the returned table is dropped.
        /// </summary>
        private void OnZJGetEnterCallinListOperationCompleted(object arg) {
            if ((this.ZJGetEnterCallinListCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ZJGetEnterCallinListCompleted(this, new ZJGetEnterCallinListCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// String-returning counterpart of ZJGetEnterCallinList, selected by its own SOAP action
        /// and name.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/ZJGetEnterCallinList_xml", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("HeaderValue")]
        public string ZJGetEnterCallinList_xml(int EnterNO, out string strFlag, out string strReturnMsg) {
            // The suffixed name must match this method's own name for the Invoke lookup to
            // succeed.
            object[] results = this.Invoke("ZJGetEnterCallinList_xml", new object[] {
                        EnterNO});
            strFlag = ((string)(results[1]));
            strReturnMsg = ((string)(results[2]));
            // A null element gives a null string, not an empty one.
            return ((string)(results[0]));
        }

        /// <summary>
        /// Starts the string call-in list query without a state object.
        /// </summary>
        public void ZJGetEnterCallinList_xmlAsync(int EnterNO) {
            this.ZJGetEnterCallinList_xmlAsync(EnterNO, null);
        }

        /// <summary>
        /// Non-blocking string query; the payload is results[0] in the completion event.
        /// </summary>
        public void ZJGetEnterCallinList_xmlAsync(int EnterNO, object userState) {
            // Caches the delegate for this operation.
            if ((this.ZJGetEnterCallinList_xmlOperationCompleted == null)) {
                this.ZJGetEnterCallinList_xmlOperationCompleted = new System.Threading.SendOrPostCallback(this.OnZJGetEnterCallinList_xmlOperationCompleted);
            }
            this.InvokeAsync("ZJGetEnterCallinList_xml", new object[] {
                        EnterNO}, this.ZJGetEnterCallinList_xmlOperationCompleted, userState);
        }

        /// <summary>
        /// Forwards the completion only when ZJGetEnterCallinList_xmlCompleted has a subscriber.
        /// </summary>
        private void OnZJGetEnterCallinList_xmlOperationCompleted(object arg) {
            if ((this.ZJGetEnterCallinList_xmlCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ZJGetEnterCallinList_xmlCompleted(this, new ZJGetEnterCallinList_xmlCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// Blocking create of a short-number call-in entry under an enterprise and a Number400. It
        /// sends 33 values: int switches and limits, eight strings whose names end in File, two
        /// decimal fees and a Status. It returns the service's integer result with the two out
        /// strings.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/ZJCreateShortCallinList", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("HeaderValue")]
        public int ZJCreateShortCallinList(int EnterNO, string Number400, string ShortNum, string CallInName, int CallInType, int IsShowCallTone, int IsEvaluate, int IsPlayWorker, int IsRecWorker, int IsLeaveWord, int IsCallZJ, int IsWorkTime, int NoWorkerTimeType, string WelcomeFile, string WorkCallFile, string TransferFile, string WaitFile, string EvaluateFile, string NoWorkerTimeFile, string WorkerAnswerFile, string CallWorkerBeforeFile, int MaxUseLine, int ACDType, int ShowCallerIDType, string ShowCallerID, int CallInUnit, decimal CallInUnitFee, int ADFeeHold, decimal ADFee, int AllDayMaxCallIn, int CallerDayMaxCallIn, int IsDayMaxCallIn, int Status, out string strFlag, out string strReturnMsg) {
            // With 33 positional values, neighbouring ints such as AllDayMaxCallIn and
            // CallerDayMaxCallIn would swap without error because their types agree. Any change to
            // the signature must be copied here and into the asynchronous overload in the same
            // order.
            object[] results = this.Invoke("ZJCreateShortCallinList", new object[] {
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
            strFlag = ((string)(results[1]));
            strReturnMsg = ((string)(results[2]));
            // The (int) unbox of index 0 gives the result; for {7, "1", "done"} it returns 7 and
            // sets strFlag to "1" and strReturnMsg to "done".
            return ((int)(results[0]));
        }

        /// <summary>
        /// Starts the short-number create with no state object, forwarding all 33 values unchanged.
        /// </summary>
        public void ZJCreateShortCallinListAsync(int EnterNO, string Number400, string ShortNum, string CallInName, int CallInType, int IsShowCallTone, int IsEvaluate, int IsPlayWorker, int IsRecWorker, int IsLeaveWord, int IsCallZJ, int IsWorkTime, int NoWorkerTimeType, string WelcomeFile, string WorkCallFile, string TransferFile, string WaitFile, string EvaluateFile, string NoWorkerTimeFile, string WorkerAnswerFile, string CallWorkerBeforeFile, int MaxUseLine, int ACDType, int ShowCallerIDType, string ShowCallerID, int CallInUnit, decimal CallInUnitFee, int ADFeeHold, decimal ADFee, int AllDayMaxCallIn, int CallerDayMaxCallIn, int IsDayMaxCallIn, int Status) {
            this.ZJCreateShortCallinListAsync(EnterNO, Number400, ShortNum, CallInName, CallInType, IsShowCallTone, IsEvaluate, IsPlayWorker, IsRecWorker, IsLeaveWord, IsCallZJ, IsWorkTime, NoWorkerTimeType, WelcomeFile, WorkCallFile, TransferFile, WaitFile, EvaluateFile, NoWorkerTimeFile, WorkerAnswerFile, CallWorkerBeforeFile, MaxUseLine, ACDType, ShowCallerIDType, ShowCallerID, CallInUnit, CallInUnitFee, ADFeeHold, ADFee, AllDayMaxCallIn, CallerDayMaxCallIn, IsDayMaxCallIn, Status, null);
        }

        /// <summary>
        /// Non-blocking short-number create; userState comes back in
        /// ZJCreateShortCallinListCompleted's arguments.
        /// </summary>
        public void ZJCreateShortCallinListAsync(int EnterNO, string Number400, string ShortNum, string CallInName, int CallInType, int IsShowCallTone, int IsEvaluate, int IsPlayWorker, int IsRecWorker, int IsLeaveWord, int IsCallZJ, int IsWorkTime, int NoWorkerTimeType, string WelcomeFile, string WorkCallFile, string TransferFile, string WaitFile, string EvaluateFile, string NoWorkerTimeFile, string WorkerAnswerFile, string CallWorkerBeforeFile, int MaxUseLine, int ACDType, int ShowCallerIDType, string ShowCallerID, int CallInUnit, decimal CallInUnitFee, int ADFeeHold, decimal ADFee, int AllDayMaxCallIn, int CallerDayMaxCallIn, int IsDayMaxCallIn, int Status, object userState) {
            // The delegate is created on the first asynchronous call and reused after that.
            if ((this.ZJCreateShortCallinListOperationCompleted == null)) {
                this.ZJCreateShortCallinListOperationCompleted = new System.Threading.SendOrPostCallback(this.OnZJCreateShortCallinListOperationCompleted);
            }
            // Must keep the same 33-value order as the blocking method, since both send the same
            // operation.
            this.InvokeAsync("ZJCreateShortCallinList", new object[] {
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
                        Status}, this.ZJCreateShortCallinListOperationCompleted, userState);
        }

        /// <summary>
        /// Converts the generic completion into ZJCreateShortCallinListCompletedEventArgs.
        /// </summary>
        private void OnZJCreateShortCallinListOperationCompleted(object arg) {
            if ((this.ZJCreateShortCallinListCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results, Error, Cancelled and UserState are passed on unchanged, so index 0 of
                // Results holds the integer result once Error is null.
                this.ZJCreateShortCallinListCompleted(this, new ZJCreateShortCallinListCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
    }
}

namespace SeldaNor.Server_Caiji {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class Brand_CaijiSoapClient : System.ServiceModel.ClientBase<SeldaNor.Server_Caiji.Brand_CaijiSoap>, SeldaNor.Server_Caiji.Brand_CaijiSoap {
        
        public Brand_CaijiSoapClient() {
        }
        
        public Brand_CaijiSoapClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public Brand_CaijiSoapClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public Brand_CaijiSoapClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public Brand_CaijiSoapClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SeldaNor.Server_Caiji.Check_UserResponse SeldaNor.Server_Caiji.Brand_CaijiSoap.Check_User(SeldaNor.Server_Caiji.Check_UserRequest request) {
            return base.Channel.Check_User(request);
        }
        
        public string Check_User(string site_url) {
            SeldaNor.Server_Caiji.Check_UserRequest inValue = new SeldaNor.Server_Caiji.Check_UserRequest();
            inValue.Body = new SeldaNor.Server_Caiji.Check_UserRequestBody();
            inValue.Body.site_url = site_url;
            SeldaNor.Server_Caiji.Check_UserResponse retVal = ((SeldaNor.Server_Caiji.Brand_CaijiSoap)(this)).Check_User(inValue);
            return retVal.Body.Check_UserResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SeldaNor.Server_Caiji.Caiji_Brand_initializeResponse SeldaNor.Server_Caiji.Brand_CaijiSoap.Caiji_Brand_initialize(SeldaNor.Server_Caiji.Caiji_Brand_initializeRequest request) {
            return base.Channel.Caiji_Brand_initialize(request);
        }
        
        public string Caiji_Brand_initialize(string site_url) {
            SeldaNor.Server_Caiji.Caiji_Brand_initializeRequest inValue = new SeldaNor.Server_Caiji.Caiji_Brand_initializeRequest();
            inValue.Body = new SeldaNor.Server_Caiji.Caiji_Brand_initializeRequestBody();
            inValue.Body.site_url = site_url;
            SeldaNor.Server_Caiji.Caiji_Brand_initializeResponse retVal = ((SeldaNor.Server_Caiji.Brand_CaijiSoap)(this)).Caiji_Brand_initialize(inValue);
            return retVal.Body.Caiji_Brand_initializeResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SeldaNor.Server_Caiji.Get_Car_Brand_EntityResponse SeldaNor.Server_Caiji.Brand_CaijiSoap.Get_Car_Brand_Entity(SeldaNor.Server_Caiji.Get_Car_Brand_EntityRequest request) {
            return base.Channel.Get_Car_Brand_Entity(request);
        }
        
        public string Get_Car_Brand_Entity(int brand_ID, string site_url) {
            SeldaNor.Server_Caiji.Get_Car_Brand_EntityRequest inValue = new SeldaNor.Server_Caiji.Get_Car_Brand_EntityRequest();
            inValue.Body = new SeldaNor.Server_Caiji.Get_Car_Brand_EntityRequestBody();
            inValue.Body.brand_ID = brand_ID;
            inValue.Body.site_url = site_url;
            SeldaNor.Server_Caiji.Get_Car_Brand_EntityResponse retVal = ((SeldaNor.Server_Caiji.Brand_CaijiSoap)(this)).Get_Car_Brand_Entity(inValue);
            return retVal.Body.Get_Car_Brand_EntityResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SeldaNor.Server_Caiji.Get_Last_Cai_Ji_Brand_By_IDResponse SeldaNor.Server_Caiji.Brand_CaijiSoap.Get_Last_Cai_Ji_Brand_By_ID(SeldaNor.Server_Caiji.Get_Last_Cai_Ji_Brand_By_IDRequest request) {
            return base.Channel.Get_Last_Cai_Ji_Brand_By_ID(request);
        }
        
        public string Get_Last_Cai_Ji_Brand_By_ID(int ID, string site_url) {
            SeldaNor.Server_Caiji.Get_Last_Cai_Ji_Brand_By_IDRequest inValue = new SeldaNor.Server_Caiji.Get_Last_Cai_Ji_Brand_By_IDRequest();
            inValue.Body = new SeldaNor.Server_Caiji.Get_Last_Cai_Ji_Brand_By_IDRequestBody();
            inValue.Body.ID = ID;
            inValue.Body.site_url = site_url;
            SeldaNor.Server_Caiji.Get_Last_Cai_Ji_Brand_By_IDResponse retVal = ((SeldaNor.Server_Caiji.Brand_CaijiSoap)(this)).Get_Last_Cai_Ji_Brand_By_ID(inValue);
            return retVal.Body.Get_Last_Cai_Ji_Brand_By_IDResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SeldaNor.Server_Caiji.Get_Last_Cai_Ji_Brand_EntityResponse SeldaNor.Server_Caiji.Brand_CaijiSoap.Get_Last_Cai_Ji_Brand_Entity(SeldaNor.Server_Caiji.Get_Last_Cai_Ji_Brand_EntityRequest request) {
            return base.Channel.Get_Last_Cai_Ji_Brand_Entity(request);
        }
        
        public string Get_Last_Cai_Ji_Brand_Entity(string site_url) {
            SeldaNor.Server_Caiji.Get_Last_Cai_Ji_Brand_EntityRequest inValue = new SeldaNor.Server_Caiji.Get_Last_Cai_Ji_Brand_EntityRequest();
            inValue.Body = new SeldaNor.Server_Caiji.Get_Last_Cai_Ji_Brand_EntityRequestBody();
            inValue.Body.site_url = site_url;
            SeldaNor.Server_Caiji.Get_Last_Cai_Ji_Brand_EntityResponse retVal = ((SeldaNor.Server_Caiji.Brand_CaijiSoap)(this)).Get_Last_Cai_Ji_Brand_Entity(inValue);
            return retVal.Body.Get_Last_Cai_Ji_Brand_EntityResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SeldaNor.Server_Caiji.Check_Brand_If_CloseResponse SeldaNor.Server_Caiji.Brand_CaijiSoap.Check_Brand_If_Close(SeldaNor.Server_Caiji.Check_Brand_If_CloseRequest request) {
            return base.Channel.Check_Brand_If_Close(request);
        }
        
        public string Check_Brand_If_Close(string type, string site_url) {
            SeldaNor.Server_Caiji.Check_Brand_If_CloseRequest inValue = new SeldaNor.Server_Caiji.Check_Brand_If_CloseRequest();
            inValue.Body = new SeldaNor.Server_Caiji.Check_Brand_If_CloseRequestBody();
            inValue.Body.type = type;
            inValue.Body.site_url = site_url;
            SeldaNor.Server_Caiji.Check_Brand_If_CloseResponse retVal = ((SeldaNor.Server_Caiji.Brand_CaijiSoap)(this)).Check_Brand_If_Close(inValue);
            return retVal.Body.Check_Brand_If_CloseResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SeldaNor.Server_Caiji.Caiji_Car_initializeResponse SeldaNor.Server_Caiji.Brand_CaijiSoap.Caiji_Car_initialize(SeldaNor.Server_Caiji.Caiji_Car_initializeRequest request) {
            return base.Channel.Caiji_Car_initialize(request);
        }
        
        public string Caiji_Car_initialize(string site_url, string table_name, int pra) {
            SeldaNor.Server_Caiji.Caiji_Car_initializeRequest inValue = new SeldaNor.Server_Caiji.Caiji_Car_initializeRequest();
            inValue.Body = new SeldaNor.Server_Caiji.Caiji_Car_initializeRequestBody();
            inValue.Body.site_url = site_url;
            inValue.Body.table_name = table_name;
            inValue.Body.pra = pra;
            SeldaNor.Server_Caiji.Caiji_Car_initializeResponse retVal = ((SeldaNor.Server_Caiji.Brand_CaijiSoap)(this)).Caiji_Car_initialize(inValue);
            return retVal.Body.Caiji_Car_initializeResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SeldaNor.Server_Caiji.Get_paragraph_CountResponse SeldaNor.Server_Caiji.Brand_CaijiSoap.Get_paragraph_Count(SeldaNor.Server_Caiji.Get_paragraph_CountRequest request) {
            return base.Channel.Get_paragraph_Count(request);
        }
        
        public int Get_paragraph_Count(string site_url) {
            SeldaNor.Server_Caiji.Get_paragraph_CountRequest inValue = new SeldaNor.Server_Caiji.Get_paragraph_CountRequest();
            inValue.Body = new SeldaNor.Server_Caiji.Get_paragraph_CountRequestBody();
            inValue.Body.site_url = site_url;
            SeldaNor.Server_Caiji.Get_paragraph_CountResponse retVal = ((SeldaNor.Server_Caiji.Brand_CaijiSoap)(this)).Get_paragraph_Count(inValue);
            return retVal.Body.Get_paragraph_CountResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SeldaNor.Server_Caiji.Get_List_Car_Cai_Ji_By_Last_IDResponse SeldaNor.Server_Caiji.Brand_CaijiSoap.Get_List_Car_Cai_Ji_By_Last_ID(SeldaNor.Server_Caiji.Get_List_Car_Cai_Ji_By_Last_IDRequest request) {
            return base.Channel.Get_List_Car_Cai_Ji_By_Last_ID(request);
        }
        
        public string Get_List_Car_Cai_Ji_By_Last_ID(int ID, string site_url) {
            SeldaNor.Server_Caiji.Get_List_Car_Cai_Ji_By_Last_IDRequest inValue = new SeldaNor.Server_Caiji.Get_List_Car_Cai_Ji_By_Last_IDRequest();
            inValue.Body = new SeldaNor.Server_Caiji.Get_List_Car_Cai_Ji_By_Last_IDRequestBody();
            inValue.Body.ID = ID;
            inValue.Body.site_url = site_url;
            SeldaNor.Server_Caiji.Get_List_Car_Cai_Ji_By_Last_IDResponse retVal = ((SeldaNor.Server_Caiji.Brand_CaijiSoap)(this)).Get_List_Car_Cai_Ji_By_Last_ID(inValue);
            return retVal.Body.Get_List_Car_Cai_Ji_By_Last_IDResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SeldaNor.Server_Caiji.Get_Last_Cai_Ji_CarResponse SeldaNor.Server_Caiji.Brand_CaijiSoap.Get_Last_Cai_Ji_Car(SeldaNor.Server_Caiji.Get_Last_Cai_Ji_CarRequest request) {
            return base.Channel.Get_Last_Cai_Ji_Car(request);
        }
        
        public string Get_Last_Cai_Ji_Car(string site_url) {
            SeldaNor.Server_Caiji.Get_Last_Cai_Ji_CarRequest inValue = new SeldaNor.Server_Caiji.Get_Last_Cai_Ji_CarRequest();
            inValue.Body = new SeldaNor.Server_Caiji.Get_Last_Cai_Ji_CarRequestBody();
            inValue.Body.site_url = site_url;
            SeldaNor.Server_Caiji.Get_Last_Cai_Ji_CarResponse retVal = ((SeldaNor.Server_Caiji.Brand_CaijiSoap)(this)).Get_Last_Cai_Ji_Car(inValue);
            return retVal.Body.Get_Last_Cai_Ji_CarResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SeldaNor.Server_Caiji.Get_Car_Entity_listResponse SeldaNor.Server_Caiji.Brand_CaijiSoap.Get_Car_Entity_list(SeldaNor.Server_Caiji.Get_Car_Entity_listRequest request) {
            return base.Channel.Get_Car_Entity_list(request);
        }
        
        public string Get_Car_Entity_list(int car_ID, string site_url) {
            SeldaNor.Server_Caiji.Get_Car_Entity_listRequest inValue = new SeldaNor.Server_Caiji.Get_Car_Entity_listRequest();
            inValue.Body = new SeldaNor.Server_Caiji.Get_Car_Entity_listRequestBody();
            inValue.Body.car_ID = car_ID;
            inValue.Body.site_url = site_url;
            SeldaNor.Server_Caiji.Get_Car_Entity_listResponse retVal = ((SeldaNor.Server_Caiji.Brand_CaijiSoap)(this)).Get_Car_Entity_list(inValue);
            return retVal.Body.Get_Car_Entity_listResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SeldaNor.Server_Caiji.Get_Car_EntityResponse SeldaNor.Server_Caiji.Brand_CaijiSoap.Get_Car_Entity(SeldaNor.Server_Caiji.Get_Car_EntityRequest request) {
            return base.Channel.Get_Car_Entity(request);
        }
        
        public string Get_Car_Entity(int car_ID, string table_name, string site_url) {
            SeldaNor.Server_Caiji.Get_Car_EntityRequest inValue = new SeldaNor.Server_Caiji.Get_Car_EntityRequest();
            inValue.Body = new SeldaNor.Server_Caiji.Get_Car_EntityRequestBody();
            inValue.Body.car_ID = car_ID;
            inValue.Body.table_name = table_name;
            inValue.Body.site_url = site_url;
            SeldaNor.Server_Caiji.Get_Car_EntityResponse retVal = ((SeldaNor.Server_Caiji.Brand_CaijiSoap)(this)).Get_Car_Entity(inValue);
            return retVal.Body.Get_Car_EntityResult;
        }
        
        public int Get_photo_paragraph_Count() {
            return base.Channel.Get_photo_paragraph_Count();
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SeldaNor.Server_Caiji.Caiji_Photo_initializeResponse SeldaNor.Server_Caiji.Brand_CaijiSoap.Caiji_Photo_initialize(SeldaNor.Server_Caiji.Caiji_Photo_initializeRequest request) {
            return base.Channel.Caiji_Photo_initialize(request);
        }
        
        public string Caiji_Photo_initialize(string site_url, int pra) {
            SeldaNor.Server_Caiji.Caiji_Photo_initializeRequest inValue = new SeldaNor.Server_Caiji.Caiji_Photo_initializeRequest();
            inValue.Body = new SeldaNor.Server_Caiji.Caiji_Photo_initializeRequestBody();
            inValue.Body.site_url = site_url;
            inValue.Body.pra = pra;
            SeldaNor.Server_Caiji.Caiji_Photo_initializeResponse retVal = ((SeldaNor.Server_Caiji.Brand_CaijiSoap)(this)).Caiji_Photo_initialize(inValue);
            return retVal.Body.Caiji_Photo_initializeResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SeldaNor.Server_Caiji.Get_List_Cai_Ji_photoResponse SeldaNor.Server_Caiji.Brand_CaijiSoap.Get_List_Cai_Ji_photo(SeldaNor.Server_Caiji.Get_List_Cai_Ji_photoRequest request) {
            return base.Channel.Get_List_Cai_Ji_photo(request);
        }
        
        public string Get_List_Cai_Ji_photo(int ID, string site_url) {
            SeldaNor.Server_Caiji.Get_List_Cai_Ji_photoRequest inValue = new SeldaNor.Server_Caiji.Get_List_Cai_Ji_photoRequest();
            inValue.Body = new SeldaNor.Server_Caiji.Get_List_Cai_Ji_photoRequestBody();
            inValue.Body.ID = ID;
            inValue.Body.site_url = site_url;
            SeldaNor.Server_Caiji.Get_List_Cai_Ji_photoResponse retVal = ((SeldaNor.Server_Caiji.Brand_CaijiSoap)(this)).Get_List_Cai_Ji_photo(inValue);
            return retVal.Body.Get_List_Cai_Ji_photoResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SeldaNor.Server_Caiji.Get_Car_Photo_EntityResponse SeldaNor.Server_Caiji.Brand_CaijiSoap.Get_Car_Photo_Entity(SeldaNor.Server_Caiji.Get_Car_Photo_EntityRequest request) {
            return base.Channel.Get_Car_Photo_Entity(request);
        }
        
        public string Get_Car_Photo_Entity(int photo_ID, string site_url) {
            SeldaNor.Server_Caiji.Get_Car_Photo_EntityRequest inValue = new SeldaNor.Server_Caiji.Get_Car_Photo_EntityRequest();
            inValue.Body = new SeldaNor.Server_Caiji.Get_Car_Photo_EntityRequestBody();
            inValue.Body.photo_ID = photo_ID;
            inValue.Body.site_url = site_url;
            SeldaNor.Server_Caiji.Get_Car_Photo_EntityResponse retVal = ((SeldaNor.Server_Caiji.Brand_CaijiSoap)(this)).Get_Car_Photo_Entity(inValue);
            return retVal.Body.Get_Car_Photo_EntityResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SeldaNor.Server_Caiji.Get_Last_Cai_Ji_photo_EntityResponse SeldaNor.Server_Caiji.Brand_CaijiSoap.Get_Last_Cai_Ji_photo_Entity(SeldaNor.Server_Caiji.Get_Last_Cai_Ji_photo_EntityRequest request) {
            return base.Channel.Get_Last_Cai_Ji_photo_Entity(request);
        }
        
        public string Get_Last_Cai_Ji_photo_Entity(string site_url) {
            SeldaNor.Server_Caiji.Get_Last_Cai_Ji_photo_EntityRequest inValue = new SeldaNor.Server_Caiji.Get_Last_Cai_Ji_photo_EntityRequest();
            inValue.Body = new SeldaNor.Server_Caiji.Get_Last_Cai_Ji_photo_EntityRequestBody();
            inValue.Body.site_url = site_url;
            SeldaNor.Server_Caiji.Get_Last_Cai_Ji_photo_EntityResponse retVal = ((SeldaNor.Server_Caiji.Brand_CaijiSoap)(this)).Get_Last_Cai_Ji_photo_Entity(inValue);
            return retVal.Body.Get_Last_Cai_Ji_photo_EntityResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SeldaNor.Server_Caiji.Check_Photo_UserResponse SeldaNor.Server_Caiji.Brand_CaijiSoap.Check_Photo_User(SeldaNor.Server_Caiji.Check_Photo_UserRequest request) {
            return base.Channel.Check_Photo_User(request);
        }
        
        public string Check_Photo_User(string site_url) {
            SeldaNor.Server_Caiji.Check_Photo_UserRequest inValue = new SeldaNor.Server_Caiji.Check_Photo_UserRequest();
            inValue.Body = new SeldaNor.Server_Caiji.Check_Photo_UserRequestBody();
            inValue.Body.site_url = site_url;
            SeldaNor.Server_Caiji.Check_Photo_UserResponse retVal = ((SeldaNor.Server_Caiji.Brand_CaijiSoap)(this)).Check_Photo_User(inValue);
            return retVal.Body.Check_Photo_UserResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SeldaNor.Server_Caiji.Caiji_Brand_initialize_TestResponse SeldaNor.Server_Caiji.Brand_CaijiSoap.Caiji_Brand_initialize_Test(SeldaNor.Server_Caiji.Caiji_Brand_initialize_TestRequest request) {
            return base.Channel.Caiji_Brand_initialize_Test(request);
        }
        
        public string Caiji_Brand_initialize_Test() {
            SeldaNor.Server_Caiji.Caiji_Brand_initialize_TestRequest inValue = new SeldaNor.Server_Caiji.Caiji_Brand_initialize_TestRequest();
            inValue.Body = new SeldaNor.Server_Caiji.Caiji_Brand_initialize_TestRequestBody();
            SeldaNor.Server_Caiji.Caiji_Brand_initialize_TestResponse retVal = ((SeldaNor.Server_Caiji.Brand_CaijiSoap)(this)).Caiji_Brand_initialize_Test(inValue);
            return retVal.Body.Caiji_Brand_initialize_TestResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SeldaNor.Server_Caiji.Get_paragraph_Count_TestResponse SeldaNor.Server_Caiji.Brand_CaijiSoap.Get_paragraph_Count_Test(SeldaNor.Server_Caiji.Get_paragraph_Count_TestRequest request) {
            return base.Channel.Get_paragraph_Count_Test(request);
        }
        
        public int Get_paragraph_Count_Test(string site_url) {
            SeldaNor.Server_Caiji.Get_paragraph_Count_TestRequest inValue = new SeldaNor.Server_Caiji.Get_paragraph_Count_TestRequest();
            inValue.Body = new SeldaNor.Server_Caiji.Get_paragraph_Count_TestRequestBody();
            inValue.Body.site_url = site_url;
            SeldaNor.Server_Caiji.Get_paragraph_Count_TestResponse retVal = ((SeldaNor.Server_Caiji.Brand_CaijiSoap)(this)).Get_paragraph_Count_Test(inValue);
            return retVal.Body.Get_paragraph_Count_TestResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SeldaNor.Server_Caiji.Caiji_Car_initialize_TestResponse SeldaNor.Server_Caiji.Brand_CaijiSoap.Caiji_Car_initialize_Test(SeldaNor.Server_Caiji.Caiji_Car_initialize_TestRequest request) {
            return base.Channel.Caiji_Car_initialize_Test(request);
        }
        
        public string Caiji_Car_initialize_Test(string site_url, string table_name, int pra) {
            SeldaNor.Server_Caiji.Caiji_Car_initialize_TestRequest inValue = new SeldaNor.Server_Caiji.Caiji_Car_initialize_TestRequest();
            inValue.Body = new SeldaNor.Server_Caiji.Caiji_Car_initialize_TestRequestBody();
            inValue.Body.site_url = site_url;
            inValue.Body.table_name = table_name;
            inValue.Body.pra = pra;
            SeldaNor.Server_Caiji.Caiji_Car_initialize_TestResponse retVal = ((SeldaNor.Server_Caiji.Brand_CaijiSoap)(this)).Caiji_Car_initialize_Test(inValue);
            return retVal.Body.Caiji_Car_initialize_TestResult;
        }
    }
}

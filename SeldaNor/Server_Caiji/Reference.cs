namespace SeldaNor.Server_Caiji {
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class Check_UserRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="Check_User", Namespace="http://tempuri.org/", Order=0)]
        public SeldaNor.Server_Caiji.Check_UserRequestBody Body;
        
        public Check_UserRequest() {
        }
        
        public Check_UserRequest(SeldaNor.Server_Caiji.Check_UserRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public partial class Check_UserRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string site_url;
        
        public Check_UserRequestBody() {
        }
        
        public Check_UserRequestBody(string site_url) {
            this.site_url = site_url;
        }
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class Check_UserResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="Check_UserResponse", Namespace="http://tempuri.org/", Order=0)]
        public SeldaNor.Server_Caiji.Check_UserResponseBody Body;
        
        public Check_UserResponse() {
        }
        
        public Check_UserResponse(SeldaNor.Server_Caiji.Check_UserResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public partial class Check_UserResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string Check_UserResult;
        
        public Check_UserResponseBody() {
        }
        
        public Check_UserResponseBody(string Check_UserResult) {
            this.Check_UserResult = Check_UserResult;
        }
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class Caiji_Brand_initializeRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="Caiji_Brand_initialize", Namespace="http://tempuri.org/", Order=0)]
        public SeldaNor.Server_Caiji.Caiji_Brand_initializeRequestBody Body;
        
        public Caiji_Brand_initializeRequest() {
        }
        
        public Caiji_Brand_initializeRequest(SeldaNor.Server_Caiji.Caiji_Brand_initializeRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public partial class Caiji_Brand_initializeRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string site_url;
        
        public Caiji_Brand_initializeRequestBody() {
        }
        
        public Caiji_Brand_initializeRequestBody(string site_url) {
            this.site_url = site_url;
        }
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class Caiji_Brand_initializeResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="Caiji_Brand_initializeResponse", Namespace="http://tempuri.org/", Order=0)]
        public SeldaNor.Server_Caiji.Caiji_Brand_initializeResponseBody Body;
        
        public Caiji_Brand_initializeResponse() {
        }
        
        public Caiji_Brand_initializeResponse(SeldaNor.Server_Caiji.Caiji_Brand_initializeResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public partial class Caiji_Brand_initializeResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string Caiji_Brand_initializeResult;
        
        public Caiji_Brand_initializeResponseBody() {
        }
        
        public Caiji_Brand_initializeResponseBody(string Caiji_Brand_initializeResult) {
            this.Caiji_Brand_initializeResult = Caiji_Brand_initializeResult;
        }
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class Get_Car_Brand_EntityRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="Get_Car_Brand_Entity", Namespace="http://tempuri.org/", Order=0)]
        public SeldaNor.Server_Caiji.Get_Car_Brand_EntityRequestBody Body;
        
        public Get_Car_Brand_EntityRequest() {
        }
        
        public Get_Car_Brand_EntityRequest(SeldaNor.Server_Caiji.Get_Car_Brand_EntityRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public partial class Get_Car_Brand_EntityRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public int brand_ID;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string site_url;
        
        public Get_Car_Brand_EntityRequestBody() {
        }
        
        public Get_Car_Brand_EntityRequestBody(int brand_ID, string site_url) {
            this.brand_ID = brand_ID;
            this.site_url = site_url;
        }
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class Get_Car_Brand_EntityResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="Get_Car_Brand_EntityResponse", Namespace="http://tempuri.org/", Order=0)]
        public SeldaNor.Server_Caiji.Get_Car_Brand_EntityResponseBody Body;
        
        public Get_Car_Brand_EntityResponse() {
        }
        
        public Get_Car_Brand_EntityResponse(SeldaNor.Server_Caiji.Get_Car_Brand_EntityResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public partial class Get_Car_Brand_EntityResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string Get_Car_Brand_EntityResult;
        
        public Get_Car_Brand_EntityResponseBody() {
        }
        
        public Get_Car_Brand_EntityResponseBody(string Get_Car_Brand_EntityResult) {
            this.Get_Car_Brand_EntityResult = Get_Car_Brand_EntityResult;
        }
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class Get_Last_Cai_Ji_Brand_By_IDRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="Get_Last_Cai_Ji_Brand_By_ID", Namespace="http://tempuri.org/", Order=0)]
        public SeldaNor.Server_Caiji.Get_Last_Cai_Ji_Brand_By_IDRequestBody Body;
        
        public Get_Last_Cai_Ji_Brand_By_IDRequest() {
        }
        
        public Get_Last_Cai_Ji_Brand_By_IDRequest(SeldaNor.Server_Caiji.Get_Last_Cai_Ji_Brand_By_IDRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public partial class Get_Last_Cai_Ji_Brand_By_IDRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public int ID;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string site_url;
        
        public Get_Last_Cai_Ji_Brand_By_IDRequestBody() {
        }
        
        public Get_Last_Cai_Ji_Brand_By_IDRequestBody(int ID, string site_url) {
            this.ID = ID;
            this.site_url = site_url;
        }
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class Get_Last_Cai_Ji_Brand_By_IDResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="Get_Last_Cai_Ji_Brand_By_IDResponse", Namespace="http://tempuri.org/", Order=0)]
        public SeldaNor.Server_Caiji.Get_Last_Cai_Ji_Brand_By_IDResponseBody Body;
        
        public Get_Last_Cai_Ji_Brand_By_IDResponse() {
        }
        
        public Get_Last_Cai_Ji_Brand_By_IDResponse(SeldaNor.Server_Caiji.Get_Last_Cai_Ji_Brand_By_IDResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public partial class Get_Last_Cai_Ji_Brand_By_IDResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string Get_Last_Cai_Ji_Brand_By_IDResult;
        
        public Get_Last_Cai_Ji_Brand_By_IDResponseBody() {
        }
        
        public Get_Last_Cai_Ji_Brand_By_IDResponseBody(string Get_Last_Cai_Ji_Brand_By_IDResult) {
            this.Get_Last_Cai_Ji_Brand_By_IDResult = Get_Last_Cai_Ji_Brand_By_IDResult;
        }
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class Get_Last_Cai_Ji_Brand_EntityRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="Get_Last_Cai_Ji_Brand_Entity", Namespace="http://tempuri.org/", Order=0)]
        public SeldaNor.Server_Caiji.Get_Last_Cai_Ji_Brand_EntityRequestBody Body;
        
        public Get_Last_Cai_Ji_Brand_EntityRequest() {
        }
        
        public Get_Last_Cai_Ji_Brand_EntityRequest(SeldaNor.Server_Caiji.Get_Last_Cai_Ji_Brand_EntityRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public partial class Get_Last_Cai_Ji_Brand_EntityRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string site_url;
        
        public Get_Last_Cai_Ji_Brand_EntityRequestBody() {
        }
        
        public Get_Last_Cai_Ji_Brand_EntityRequestBody(string site_url) {
            this.site_url = site_url;
        }
    }
}

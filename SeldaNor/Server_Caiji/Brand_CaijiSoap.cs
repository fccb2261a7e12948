// The service contract of the catalogue service's client (Brand_CaijiSoapClient in Brand_CaijiSoap.Extensions.cs) and the
// message classes that Reference.cs lacks, written from the client's wrappers: an ASMX service (namespace http://tempuri.org/)
// taken through a service reference, each request body holding the wrapper's parameters, each response body its XResult.
namespace SeldaNor.Server_Caiji {

    /// <summary>
    /// ConfigurationName is the contract name a client endpoint in the configuration file must
    /// give, so renaming it stops that endpoint from being found. Namespace qualifies the wrapper
    /// elements the operations send and receive. Every operation except the last takes and returns
    /// a message contract: a call site builds the request object, passes it, and reads the answer
    /// out of the response's Body.
    /// </summary>
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://tempuri.org/", ConfigurationName="Server_Caiji.Brand_CaijiSoap")]
    public interface Brand_CaijiSoap {
        /// <summary>
        /// Action is written into the SOAP action of the request, and the service dispatches on
        /// that text rather than on the C# method name. The method can be renamed, but the Action
        /// string cannot change. ReplyAction set to a star makes WCF accept a reply whatever action
        /// it carries. The same pair of settings applies to every operation in this contract.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Check_User", ReplyAction="*")]
        SeldaNor.Server_Caiji.Check_UserResponse Check_User(SeldaNor.Server_Caiji.Check_UserRequest request);

        /// <summary>
        /// Sends the request message and blocks until the reply arrives. A SOAP fault or a
        /// transport failure comes back to the caller as an exception from this call, not as a
        /// result value.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Caiji_Brand_initialize", ReplyAction="*")]
        SeldaNor.Server_Caiji.Caiji_Brand_initializeResponse Caiji_Brand_initialize(SeldaNor.Server_Caiji.Caiji_Brand_initializeRequest request);

        /// <summary>
        /// Dispatched under its own Action. Its request and response are passed as whole message
        /// objects, as with the operations below.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Get_Car_Brand_Entity", ReplyAction="*")]
        SeldaNor.Server_Caiji.Get_Car_Brand_EntityResponse Get_Car_Brand_Entity(SeldaNor.Server_Caiji.Get_Car_Brand_EntityRequest request);

        /// <summary>
        /// As with Get_Car_Brand_Entity, the Action text has to stay exactly as the service names
        /// the operation, whatever the method is called in C#.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Get_Last_Cai_Ji_Brand_By_ID", ReplyAction="*")]
        SeldaNor.Server_Caiji.Get_Last_Cai_Ji_Brand_By_IDResponse Get_Last_Cai_Ji_Brand_By_ID(SeldaNor.Server_Caiji.Get_Last_Cai_Ji_Brand_By_IDRequest request);

        /// <summary>
        /// The response type is declared below. The answer arrives as one string in
        /// Get_Last_Cai_Ji_Brand_EntityResult, or as null when the reply has no result element.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Get_Last_Cai_Ji_Brand_Entity", ReplyAction="*")]
        SeldaNor.Server_Caiji.Get_Last_Cai_Ji_Brand_EntityResponse Get_Last_Cai_Ji_Brand_Entity(SeldaNor.Server_Caiji.Get_Last_Cai_Ji_Brand_EntityRequest request);

        /// <summary>
        /// Sends type and then site_url inside a Check_Brand_If_Close element. It gets a single
        /// string back through Check_Brand_If_CloseResponseBody.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Check_Brand_If_Close", ReplyAction="*")]
        SeldaNor.Server_Caiji.Check_Brand_If_CloseResponse Check_Brand_If_Close(SeldaNor.Server_Caiji.Check_Brand_If_CloseRequest request);

        /// <summary>
        /// Sends site_url, table_name and pra in that order. pra is always written, while either
        /// string is left out of the message when it is null.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Caiji_Car_initialize", ReplyAction="*")]
        SeldaNor.Server_Caiji.Caiji_Car_initializeResponse Caiji_Car_initialize(SeldaNor.Server_Caiji.Caiji_Car_initializeRequest request);

        /// <summary>
        /// The answer is an int inside the response body. If the reply lacks the result element,
        /// the caller reads 0, which looks the same as a genuine result of 0.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Get_paragraph_Count", ReplyAction="*")]
        SeldaNor.Server_Caiji.Get_paragraph_CountResponse Get_paragraph_Count(SeldaNor.Server_Caiji.Get_paragraph_CountRequest request);

        /// <summary>
        /// Sends an int ID before site_url. ID is written even when it is 0, because only the
        /// string member is marked to skip default values.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Get_List_Car_Cai_Ji_By_Last_ID", ReplyAction="*")]
        SeldaNor.Server_Caiji.Get_List_Car_Cai_Ji_By_Last_IDResponse Get_List_Car_Cai_Ji_By_Last_ID(SeldaNor.Server_Caiji.Get_List_Car_Cai_Ji_By_Last_IDRequest request);

        /// <summary>
        /// Takes only site_url. A null site_url produces an empty Get_Last_Cai_Ji_Car element, so
        /// no value for that parameter reaches the service.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Get_Last_Cai_Ji_Car", ReplyAction="*")]
        SeldaNor.Server_Caiji.Get_Last_Cai_Ji_CarResponse Get_Last_Cai_Ji_Car(SeldaNor.Server_Caiji.Get_Last_Cai_Ji_CarRequest request);

        /// <summary>
        /// Sends an int followed by site_url, as Get_List_Cai_Ji_photo does. Here the int element
        /// is named car_ID instead of ID, so the two request bodies are not interchangeable.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Get_Car_Entity_list", ReplyAction="*")]
        SeldaNor.Server_Caiji.Get_Car_Entity_listResponse Get_Car_Entity_list(SeldaNor.Server_Caiji.Get_Car_Entity_listRequest request);

        /// <summary>
        /// The request has three members, car_ID, table_name and site_url, in that sequence. The
        /// constructor of Get_Car_EntityRequestBody takes its arguments in the same sequence.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Get_Car_Entity", ReplyAction="*")]
        SeldaNor.Server_Caiji.Get_Car_EntityResponse Get_Car_Entity(SeldaNor.Server_Caiji.Get_Car_EntityRequest request);

        /// <summary>
        /// Sends site_url before pra. Caiji_Car_initialize also has table_name between those two,
        /// so its pra sits one place later.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Caiji_Photo_initialize", ReplyAction="*")]
        SeldaNor.Server_Caiji.Caiji_Photo_initializeResponse Caiji_Photo_initialize(SeldaNor.Server_Caiji.Caiji_Photo_initializeRequest request);

        /// <summary>
        /// Returns a string. When the reply has no result element, the string is null rather than
        /// empty.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Get_List_Cai_Ji_photo", ReplyAction="*")]
        SeldaNor.Server_Caiji.Get_List_Cai_Ji_photoResponse Get_List_Cai_Ji_photo(SeldaNor.Server_Caiji.Get_List_Cai_Ji_photoRequest request);

        /// <summary>
        /// Sends photo_ID and site_url. A photo_ID of 0 is still written out as an element.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Get_Car_Photo_Entity", ReplyAction="*")]
        SeldaNor.Server_Caiji.Get_Car_Photo_EntityResponse Get_Car_Photo_Entity(SeldaNor.Server_Caiji.Get_Car_Photo_EntityRequest request);

        /// <summary>
        /// Takes a single site_url, as Get_Last_Cai_Ji_Car and Check_Photo_User do. Each of them
        /// uses its own request element name.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Get_Last_Cai_Ji_photo_Entity", ReplyAction="*")]
        SeldaNor.Server_Caiji.Get_Last_Cai_Ji_photo_EntityResponse Get_Last_Cai_Ji_photo_Entity(SeldaNor.Server_Caiji.Get_Last_Cai_Ji_photo_EntityRequest request);

        /// <summary>
        /// The request has the same single-string shape as Get_Last_Cai_Ji_photo_Entity. On the
        /// wire the two are told apart only by the Action and by the body element name,
        /// Check_Photo_User here.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Check_Photo_User", ReplyAction="*")]
        SeldaNor.Server_Caiji.Check_Photo_UserResponse Check_Photo_User(SeldaNor.Server_Caiji.Check_Photo_UserRequest request);

        /// <summary>
        /// The request body class declares no members, so the message carries only an empty
        /// Caiji_Brand_initialize_Test element. The answer still comes back as a string in the
        /// response body.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Caiji_Brand_initialize_Test", ReplyAction="*")]
        SeldaNor.Server_Caiji.Caiji_Brand_initialize_TestResponse Caiji_Brand_initialize_Test(SeldaNor.Server_Caiji.Caiji_Brand_initialize_TestRequest request);

        /// <summary>
        /// Has the same shape as Get_paragraph_Count: one site_url goes in and one int comes out. A
        /// result of 0 can also mean the result element was absent.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Get_paragraph_Count_Test", ReplyAction="*")]
        SeldaNor.Server_Caiji.Get_paragraph_Count_TestResponse Get_paragraph_Count_Test(SeldaNor.Server_Caiji.Get_paragraph_Count_TestRequest request);

        /// <summary>
        /// Matches Caiji_Car_initialize member for member. The two requests hold the same kinds of
        /// values but are serialized under different element names and Actions.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Caiji_Car_initialize_Test", ReplyAction="*")]
        SeldaNor.Server_Caiji.Caiji_Car_initialize_TestResponse Caiji_Car_initialize_Test(SeldaNor.Server_Caiji.Caiji_Car_initialize_TestRequest request);

        /// <summary>
        /// Declared without message contracts, so WCF builds the wrappers itself. An empty
        /// Get_photo_paragraph_Count element goes out in the contract namespace, and the int is
        /// read from a Get_photo_paragraph_CountResult element inside
        /// Get_photo_paragraph_CountResponse. The proxy method returns the int directly, with no
        /// Body to unwrap.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Get_photo_paragraph_Count", ReplyAction="*")]
        int Get_photo_paragraph_Count();
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class Get_Last_Cai_Ji_Brand_EntityResponse {
        /// <summary>
        /// Because IsWrapped is false, no extra element is added around the body. This member's
        /// element, named after the response, is the direct child of the SOAP Body, and its Name
        /// overrides the type name of the body class on the wire.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Name="Get_Last_Cai_Ji_Brand_EntityResponse", Namespace="http://tempuri.org/", Order=0)]
        public SeldaNor.Server_Caiji.Get_Last_Cai_Ji_Brand_EntityResponseBody Body;
        /// <summary>
        /// Leaves Body null until it is assigned. Reading a reply into this type assigns Body from
        /// the message.
        /// </summary>
        public Get_Last_Cai_Ji_Brand_EntityResponse() { }
        /// <summary>
        /// Stores the given reference as is. Null is accepted, and no copy of the body object is
        /// made.
        /// </summary>
        public Get_Last_Cai_Ji_Brand_EntityResponse(SeldaNor.Server_Caiji.Get_Last_Cai_Ji_Brand_EntityResponseBody Body) { this.Body = Body; }
    }

    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public partial class Get_Last_Cai_Ji_Brand_EntityResponseBody {
        /// <summary>
        /// EmitDefaultValue false keeps a null result out of outgoing XML. On reading, an absent
        /// element is not an error because the member is not marked required, so the field simply
        /// stays null.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string Get_Last_Cai_Ji_Brand_EntityResult;
        public Get_Last_Cai_Ji_Brand_EntityResponseBody() { }
        public Get_Last_Cai_Ji_Brand_EntityResponseBody(string Get_Last_Cai_Ji_Brand_EntityResult) { this.Get_Last_Cai_Ji_Brand_EntityResult = Get_Last_Cai_Ji_Brand_EntityResult; }
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class Check_Brand_If_CloseRequest {
        /// <summary>
        /// The request element carries the operation's name, Check_Brand_If_Close. Together with
        /// the Action, this element name identifies the call on the wire.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Name="Check_Brand_If_Close", Namespace="http://tempuri.org/", Order=0)]
        public SeldaNor.Server_Caiji.Check_Brand_If_CloseRequestBody Body;
        public Check_Brand_If_CloseRequest() { }
        /// <summary>
        /// A call site builds the body first, for example new Check_Brand_If_CloseRequestBody(t,
        /// u), then wraps it with this constructor before calling Check_Brand_If_Close.
        /// </summary>
        public Check_Brand_If_CloseRequest(SeldaNor.Server_Caiji.Check_Brand_If_CloseRequestBody Body) { this.Body = Body; }
    }

    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public partial class Check_Brand_If_CloseRequestBody {
        /// <summary>
        /// Order 0 puts type ahead of site_url, whatever the field order in the class. The
        /// serializer also reads members in this sequence, so an element that arrives out of place
        /// is not matched.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string type;
        /// <summary>
        /// For example, a body built with type "a" and a null site_url serializes as a
        /// Check_Brand_If_Close element holding only a type element with text a. EmitDefaultValue
        /// false drops the null member.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string site_url;
        public Check_Brand_If_CloseRequestBody() { }
        /// <summary>
        /// The parameter order matches Order 0 then 1, so positional arguments line up with the
        /// wire sequence.
        /// </summary>
        public Check_Brand_If_CloseRequestBody(string type, string site_url) { this.type = type; this.site_url = site_url; }
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class Check_Brand_If_CloseResponse {
        /// <summary>
        /// Name has to equal the response element the service writes. A reply element under another
        /// name is not matched to this member.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Name="Check_Brand_If_CloseResponse", Namespace="http://tempuri.org/", Order=0)]
        public SeldaNor.Server_Caiji.Check_Brand_If_CloseResponseBody Body;
        public Check_Brand_If_CloseResponse() { }
        public Check_Brand_If_CloseResponse(SeldaNor.Server_Caiji.Check_Brand_If_CloseResponseBody Body) { this.Body = Body; }
    }

    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public partial class Check_Brand_If_CloseResponseBody {
        /// <summary>
        /// Carries the service's answer as text. It is null both when the service returns no value
        /// and when the element is absent from the reply.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string Check_Brand_If_CloseResult;
        public Check_Brand_If_CloseResponseBody() { }
        public Check_Brand_If_CloseResponseBody(string Check_Brand_If_CloseResult) { this.Check_Brand_If_CloseResult = Check_Brand_If_CloseResult; }
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class Caiji_Car_initializeRequest {
        /// <summary>
        /// The Caiji_Car_initialize element holds the three members of
        /// Caiji_Car_initializeRequestBody, in their Order sequence.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Name="Caiji_Car_initialize", Namespace="http://tempuri.org/", Order=0)]
        public SeldaNor.Server_Caiji.Caiji_Car_initializeRequestBody Body;
        public Caiji_Car_initializeRequest() { }
        public Caiji_Car_initializeRequest(SeldaNor.Server_Caiji.Caiji_Car_initializeRequestBody Body) { this.Body = Body; }
    }

    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public partial class Caiji_Car_initializeRequestBody {
        /// <summary>
        /// Order 0 places site_url ahead of table_name and pra on the wire. A null site_url drops
        /// out entirely.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string site_url;
        /// <summary>
        /// Only null is omitted. An empty string is still written as an empty table_name element,
        /// so null and empty reach the service differently.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string table_name;
        /// <summary>
        /// This int has no EmitDefaultValue setting, so every value is written, 0 included. With
        /// all three members left at their defaults, the element holds just pra with text 0.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public int pra;
        public Caiji_Car_initializeRequestBody() { }
        /// <summary>
        /// The arguments map one to one onto the members, in the order site_url, table_name, pra.
        /// </summary>
        public Caiji_Car_initializeRequestBody(string site_url, string table_name, int pra) { this.site_url = site_url; this.table_name = table_name; this.pra = pra; }
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class Caiji_Car_initializeResponse {
        /// <summary>
        /// The reply arrives as a Caiji_Car_initializeResponse element, with the single string
        /// result inside it.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Name="Caiji_Car_initializeResponse", Namespace="http://tempuri.org/", Order=0)]
        public SeldaNor.Server_Caiji.Caiji_Car_initializeResponseBody Body;
        public Caiji_Car_initializeResponse() { }
        public Caiji_Car_initializeResponse(SeldaNor.Server_Caiji.Caiji_Car_initializeResponseBody Body) { this.Body = Body; }
    }

    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public partial class Caiji_Car_initializeResponseBody {
        /// <summary>
        /// The string result may be null when the element is absent, so code reading
        /// Body.Caiji_Car_initializeResult has to allow for null.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string Caiji_Car_initializeResult;
        public Caiji_Car_initializeResponseBody() { }
        public Caiji_Car_initializeResponseBody(string Caiji_Car_initializeResult) { this.Caiji_Car_initializeResult = Caiji_Car_initializeResult; }
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class Get_paragraph_CountRequest {
        /// <summary>
        /// The Get_Paragraph_Count element wraps only site_url.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Name="Get_paragraph_Count", Namespace="http://tempuri.org/", Order=0)]
        public SeldaNor.Server_Caiji.Get_paragraph_CountRequestBody Body;
        public Get_paragraph_CountRequest() { }
        public Get_paragraph_CountRequest(SeldaNor.Server_Caiji.Get_paragraph_CountRequestBody Body) { this.Body = Body; }
    }

    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public partial class Get_paragraph_CountRequestBody {
        /// <summary>
        /// This is the sole request member. A null value sends an empty Get_paragraph_Count
        /// element.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string site_url;
        public Get_paragraph_CountRequestBody() { }
        public Get_paragraph_CountRequestBody(string site_url) { this.site_url = site_url; }
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class Get_paragraph_CountResponse {
        /// <summary>
        /// The reply element name is Get_paragraph_CountResponse, and the int result sits inside
        /// it.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Name="Get_paragraph_CountResponse", Namespace="http://tempuri.org/", Order=0)]
        public SeldaNor.Server_Caiji.Get_paragraph_CountResponseBody Body;
        public Get_paragraph_CountResponse() { }
        public Get_paragraph_CountResponse(SeldaNor.Server_Caiji.Get_paragraph_CountResponseBody Body) { this.Body = Body; }
    }

    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public partial class Get_paragraph_CountResponseBody {
        /// <summary>
        /// This int has no EmitDefaultValue setting, so the service's value is read exactly as
        /// sent. A reply lacking the element leaves 0, because an int field cannot hold null.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public int Get_paragraph_CountResult;
        public Get_paragraph_CountResponseBody() { }
        public Get_paragraph_CountResponseBody(int Get_paragraph_CountResult) { this.Get_paragraph_CountResult = Get_paragraph_CountResult; }
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class Get_List_Car_Cai_Ji_By_Last_IDRequest {
        /// <summary>
        /// The element name Get_List_Car_Cai_Ji_By_Last_ID sets this request apart from
        /// Get_List_Cai_Ji_photo, whose body has the same members.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Name="Get_List_Car_Cai_Ji_By_Last_ID", Namespace="http://tempuri.org/", Order=0)]
        public SeldaNor.Server_Caiji.Get_List_Car_Cai_Ji_By_Last_IDRequestBody Body;
        public Get_List_Car_Cai_Ji_By_Last_IDRequest() { }
        public Get_List_Car_Cai_Ji_By_Last_IDRequest(SeldaNor.Server_Caiji.Get_List_Car_Cai_Ji_By_Last_IDRequestBody Body) { this.Body = Body; }
    }

    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public partial class Get_List_Car_Cai_Ji_By_Last_IDRequestBody {
        /// <summary>
        /// ID comes first and is always written. For example, ID 42 with a null site_url sends an
        /// element holding only ID with text 42.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public int ID;
        /// <summary>
        /// At Order 1, site_url follows ID, and it is dropped when null.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string site_url;
        public Get_List_Car_Cai_Ji_By_Last_IDRequestBody() { }
        public Get_List_Car_Cai_Ji_By_Last_IDRequestBody(int ID, string site_url) { this.ID = ID; this.site_url = site_url; }
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class Get_List_Car_Cai_Ji_By_Last_IDResponse {
        /// <summary>
        /// The reply element Get_List_Car_Cai_Ji_By_Last_IDResponse holds one string result.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Name="Get_List_Car_Cai_Ji_By_Last_IDResponse", Namespace="http://tempuri.org/", Order=0)]
        public SeldaNor.Server_Caiji.Get_List_Car_Cai_Ji_By_Last_IDResponseBody Body;
        public Get_List_Car_Cai_Ji_By_Last_IDResponse() { }
        public Get_List_Car_Cai_Ji_By_Last_IDResponse(SeldaNor.Server_Caiji.Get_List_Car_Cai_Ji_By_Last_IDResponseBody Body) { this.Body = Body; }
    }

    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public partial class Get_List_Car_Cai_Ji_By_Last_IDResponseBody {
        /// <summary>
        /// A string answer, null when absent.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string Get_List_Car_Cai_Ji_By_Last_IDResult;
        public Get_List_Car_Cai_Ji_By_Last_IDResponseBody() { }
        public Get_List_Car_Cai_Ji_By_Last_IDResponseBody(string Get_List_Car_Cai_Ji_By_Last_IDResult) { this.Get_List_Car_Cai_Ji_By_Last_IDResult = Get_List_Car_Cai_Ji_By_Last_IDResult; }
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class Get_Last_Cai_Ji_CarRequest {
        /// <summary>
        /// The Get_Last_Cai_Ji_Car request element has site_url as its only member.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Name="Get_Last_Cai_Ji_Car", Namespace="http://tempuri.org/", Order=0)]
        public SeldaNor.Server_Caiji.Get_Last_Cai_Ji_CarRequestBody Body;
        public Get_Last_Cai_Ji_CarRequest() { }
        public Get_Last_Cai_Ji_CarRequest(SeldaNor.Server_Caiji.Get_Last_Cai_Ji_CarRequestBody Body) { this.Body = Body; }
    }

    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public partial class Get_Last_Cai_Ji_CarRequestBody {
        /// <summary>
        /// The single member; when it is null, the service receives an element with no children.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string site_url;
        public Get_Last_Cai_Ji_CarRequestBody() { }
        public Get_Last_Cai_Ji_CarRequestBody(string site_url) { this.site_url = site_url; }
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class Get_Last_Cai_Ji_CarResponse {
        /// <summary>
        /// The reply element name is Get_Last_Cai_Ji_CarResponse.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Name="Get_Last_Cai_Ji_CarResponse", Namespace="http://tempuri.org/", Order=0)]
        public SeldaNor.Server_Caiji.Get_Last_Cai_Ji_CarResponseBody Body;
        public Get_Last_Cai_Ji_CarResponse() { }
        public Get_Last_Cai_Ji_CarResponse(SeldaNor.Server_Caiji.Get_Last_Cai_Ji_CarResponseBody Body) { this.Body = Body; }
    }

    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public partial class Get_Last_Cai_Ji_CarResponseBody {
        /// <summary>
        /// A string answer; it stays null if the reply has no result element.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string Get_Last_Cai_Ji_CarResult;
        public Get_Last_Cai_Ji_CarResponseBody() { }
        public Get_Last_Cai_Ji_CarResponseBody(string Get_Last_Cai_Ji_CarResult) { this.Get_Last_Cai_Ji_CarResult = Get_Last_Cai_Ji_CarResult; }
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class Get_Car_Entity_listRequest {
        /// <summary>
        /// The Get_Car_Entity_list element wraps car_ID and then site_url.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Name="Get_Car_Entity_list", Namespace="http://tempuri.org/", Order=0)]
        public SeldaNor.Server_Caiji.Get_Car_Entity_listRequestBody Body;
        public Get_Car_Entity_listRequest() { }
        public Get_Car_Entity_listRequest(SeldaNor.Server_Caiji.Get_Car_Entity_listRequestBody Body) { this.Body = Body; }
    }

    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public partial class Get_Car_Entity_listRequestBody {
        /// <summary>
        /// The element is named car_ID, not ID, so the service sees a car_ID element. The ID-based
        /// body of Get_List_Cai_Ji_photo would send the wrong element name here.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public int car_ID;
        /// <summary>
        /// site_url comes after car_ID and is omitted when null.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string site_url;
        public Get_Car_Entity_listRequestBody() { }
        public Get_Car_Entity_listRequestBody(int car_ID, string site_url) { this.car_ID = car_ID; this.site_url = site_url; }
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class Get_Car_Entity_listResponse {
        /// <summary>
        /// The reply element Get_Car_Entity_listResponse holds a single string.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Name="Get_Car_Entity_listResponse", Namespace="http://tempuri.org/", Order=0)]
        public SeldaNor.Server_Caiji.Get_Car_Entity_listResponseBody Body;
        public Get_Car_Entity_listResponse() { }
        public Get_Car_Entity_listResponse(SeldaNor.Server_Caiji.Get_Car_Entity_listResponseBody Body) { this.Body = Body; }
    }

    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public partial class Get_Car_Entity_listResponseBody {
        /// <summary>
        /// The string result is read as sent, or left null when absent.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string Get_Car_Entity_listResult;
        public Get_Car_Entity_listResponseBody() { }
        public Get_Car_Entity_listResponseBody(string Get_Car_Entity_listResult) { this.Get_Car_Entity_listResult = Get_Car_Entity_listResult; }
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class Get_Car_EntityRequest {
        /// <summary>
        /// The Get_Car_Entity element carries three members.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Name="Get_Car_Entity", Namespace="http://tempuri.org/", Order=0)]
        public SeldaNor.Server_Caiji.Get_Car_EntityRequestBody Body;
        public Get_Car_EntityRequest() { }
        public Get_Car_EntityRequest(SeldaNor.Server_Caiji.Get_Car_EntityRequestBody Body) { this.Body = Body; }
    }

    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public partial class Get_Car_EntityRequestBody {
        /// <summary>
        /// This is Order 0 of three: car_ID, then table_name, then site_url. car_ID is always
        /// written.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public int car_ID;
        /// <summary>
        /// table_name sits between the int and site_url. This order differs from
        /// Caiji_Car_initializeRequestBody, where site_url comes before table_name.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string table_name;
        /// <summary>
        /// site_url comes last here, and a null value leaves it out.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string site_url;
        public Get_Car_EntityRequestBody() { }
        public Get_Car_EntityRequestBody(int car_ID, string table_name, string site_url) { this.car_ID = car_ID; this.table_name = table_name; this.site_url = site_url; }
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class Get_Car_EntityResponse {
        /// <summary>
        /// The reply element name is Get_Car_EntityResponse.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Name="Get_Car_EntityResponse", Namespace="http://tempuri.org/", Order=0)]
        public SeldaNor.Server_Caiji.Get_Car_EntityResponseBody Body;
        public Get_Car_EntityResponse() { }
        public Get_Car_EntityResponse(SeldaNor.Server_Caiji.Get_Car_EntityResponseBody Body) { this.Body = Body; }
    }

    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public partial class Get_Car_EntityResponseBody {
        /// <summary>
        /// A string answer, null if the reply has no result element.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string Get_Car_EntityResult;
        public Get_Car_EntityResponseBody() { }
        public Get_Car_EntityResponseBody(string Get_Car_EntityResult) { this.Get_Car_EntityResult = Get_Car_EntityResult; }
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class Caiji_Photo_initializeRequest {
        /// <summary>
        /// The Caiji_Photo_initialize element wraps site_url and pra.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Name="Caiji_Photo_initialize", Namespace="http://tempuri.org/", Order=0)]
        public SeldaNor.Server_Caiji.Caiji_Photo_initializeRequestBody Body;
        public Caiji_Photo_initializeRequest() { }
        public Caiji_Photo_initializeRequest(SeldaNor.Server_Caiji.Caiji_Photo_initializeRequestBody Body) { this.Body = Body; }
    }

    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public partial class Caiji_Photo_initializeRequestBody {
        /// <summary>
        /// site_url is first. With no table_name in this body, pra takes Order 1.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string site_url;
        /// <summary>
        /// pra is always written, 0 included, since it has no EmitDefaultValue setting.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public int pra;
        public Caiji_Photo_initializeRequestBody() { }
        public Caiji_Photo_initializeRequestBody(string site_url, int pra) { this.site_url = site_url; this.pra = pra; }
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class Caiji_Photo_initializeResponse {
        /// <summary>
        /// The reply element name is Caiji_Photo_initializeResponse.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Name="Caiji_Photo_initializeResponse", Namespace="http://tempuri.org/", Order=0)]
        public SeldaNor.Server_Caiji.Caiji_Photo_initializeResponseBody Body;
        public Caiji_Photo_initializeResponse() { }
        public Caiji_Photo_initializeResponse(SeldaNor.Server_Caiji.Caiji_Photo_initializeResponseBody Body) { this.Body = Body; }
    }

    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public partial class Caiji_Photo_initializeResponseBody {
        /// <summary>
        /// A string answer; it stays null when the element is absent.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string Caiji_Photo_initializeResult;
        public Caiji_Photo_initializeResponseBody() { }
        public Caiji_Photo_initializeResponseBody(string Caiji_Photo_initializeResult) { this.Caiji_Photo_initializeResult = Caiji_Photo_initializeResult; }
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class Get_List_Cai_Ji_photoRequest {
        /// <summary>
        /// The Get_List_Cai_Ji_photo element holds ID and site_url.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Name="Get_List_Cai_Ji_photo", Namespace="http://tempuri.org/", Order=0)]
        public SeldaNor.Server_Caiji.Get_List_Cai_Ji_photoRequestBody Body;
        public Get_List_Cai_Ji_photoRequest() { }
        public Get_List_Cai_Ji_photoRequest(SeldaNor.Server_Caiji.Get_List_Cai_Ji_photoRequestBody Body) { this.Body = Body; }
    }

    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public partial class Get_List_Cai_Ji_photoRequestBody {
        /// <summary>
        /// The member names and order are the same as in Get_List_Car_Cai_Ji_By_Last_IDRequestBody.
        /// Only the wrapper element name and the Action distinguish the two requests.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public int ID;
        /// <summary>
        /// site_url follows ID and is omitted when null.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string site_url;
        public Get_List_Cai_Ji_photoRequestBody() { }
        public Get_List_Cai_Ji_photoRequestBody(int ID, string site_url) { this.ID = ID; this.site_url = site_url; }
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class Get_List_Cai_Ji_photoResponse {
        /// <summary>
        /// The reply element name is Get_List_Cai_Ji_photoResponse.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Name="Get_List_Cai_Ji_photoResponse", Namespace="http://tempuri.org/", Order=0)]
        public SeldaNor.Server_Caiji.Get_List_Cai_Ji_photoResponseBody Body;
        public Get_List_Cai_Ji_photoResponse() { }
        public Get_List_Cai_Ji_photoResponse(SeldaNor.Server_Caiji.Get_List_Cai_Ji_photoResponseBody Body) { this.Body = Body; }
    }

    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public partial class Get_List_Cai_Ji_photoResponseBody {
        /// <summary>
        /// A string answer; it is null when absent.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string Get_List_Cai_Ji_photoResult;
        public Get_List_Cai_Ji_photoResponseBody() { }
        public Get_List_Cai_Ji_photoResponseBody(string Get_List_Cai_Ji_photoResult) { this.Get_List_Cai_Ji_photoResult = Get_List_Cai_Ji_photoResult; }
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class Get_Car_Photo_EntityRequest {
        /// <summary>
        /// The Get_Car_Photo_Entity element holds photo_ID and then site_url.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Name="Get_Car_Photo_Entity", Namespace="http://tempuri.org/", Order=0)]
        public SeldaNor.Server_Caiji.Get_Car_Photo_EntityRequestBody Body;
        public Get_Car_Photo_EntityRequest() { }
        public Get_Car_Photo_EntityRequest(SeldaNor.Server_Caiji.Get_Car_Photo_EntityRequestBody Body) { this.Body = Body; }
    }

    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public partial class Get_Car_Photo_EntityRequestBody {
        /// <summary>
        /// photo_ID is the element name the service receives. It is always written, 0 included.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public int photo_ID;
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string site_url;
        public Get_Car_Photo_EntityRequestBody() { }
        public Get_Car_Photo_EntityRequestBody(int photo_ID, string site_url) { this.photo_ID = photo_ID; this.site_url = site_url; }
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class Get_Car_Photo_EntityResponse {
        /// <summary>
        /// The reply element name is Get_Car_Photo_EntityResponse.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Name="Get_Car_Photo_EntityResponse", Namespace="http://tempuri.org/", Order=0)]
        public SeldaNor.Server_Caiji.Get_Car_Photo_EntityResponseBody Body;
        public Get_Car_Photo_EntityResponse() { }
        public Get_Car_Photo_EntityResponse(SeldaNor.Server_Caiji.Get_Car_Photo_EntityResponseBody Body) { this.Body = Body; }
    }

    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public partial class Get_Car_Photo_EntityResponseBody {
        /// <summary>
        /// A string answer, null if the reply has no result element.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string Get_Car_Photo_EntityResult;
        public Get_Car_Photo_EntityResponseBody() { }
        public Get_Car_Photo_EntityResponseBody(string Get_Car_Photo_EntityResult) { this.Get_Car_Photo_EntityResult = Get_Car_Photo_EntityResult; }
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class Get_Last_Cai_Ji_photo_EntityRequest {
        /// <summary>
        /// The Get_Last_Cai_Ji_photo_Entity element wraps only site_url.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Name="Get_Last_Cai_Ji_photo_Entity", Namespace="http://tempuri.org/", Order=0)]
        public SeldaNor.Server_Caiji.Get_Last_Cai_Ji_photo_EntityRequestBody Body;
        public Get_Last_Cai_Ji_photo_EntityRequest() { }
        public Get_Last_Cai_Ji_photo_EntityRequest(SeldaNor.Server_Caiji.Get_Last_Cai_Ji_photo_EntityRequestBody Body) { this.Body = Body; }
    }

    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public partial class Get_Last_Cai_Ji_photo_EntityRequestBody {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string site_url;
        public Get_Last_Cai_Ji_photo_EntityRequestBody() { }
        public Get_Last_Cai_Ji_photo_EntityRequestBody(string site_url) { this.site_url = site_url; }
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class Get_Last_Cai_Ji_photo_EntityResponse {
        /// <summary>
        /// The reply element name is Get_Last_Cai_Ji_photo_EntityResponse.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Name="Get_Last_Cai_Ji_photo_EntityResponse", Namespace="http://tempuri.org/", Order=0)]
        public SeldaNor.Server_Caiji.Get_Last_Cai_Ji_photo_EntityResponseBody Body;
        public Get_Last_Cai_Ji_photo_EntityResponse() { }
        public Get_Last_Cai_Ji_photo_EntityResponse(SeldaNor.Server_Caiji.Get_Last_Cai_Ji_photo_EntityResponseBody Body) { this.Body = Body; }
    }

    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public partial class Get_Last_Cai_Ji_photo_EntityResponseBody {
        /// <summary>
        /// A string answer; it stays null when absent.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string Get_Last_Cai_Ji_photo_EntityResult;
        public Get_Last_Cai_Ji_photo_EntityResponseBody() { }
        public Get_Last_Cai_Ji_photo_EntityResponseBody(string Get_Last_Cai_Ji_photo_EntityResult) { this.Get_Last_Cai_Ji_photo_EntityResult = Get_Last_Cai_Ji_photo_EntityResult; }
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class Check_Photo_UserRequest {
        /// <summary>
        /// Check_Photo_User is the body element that sets this request apart from the other
        /// site_url-only requests.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Name="Check_Photo_User", Namespace="http://tempuri.org/", Order=0)]
        public SeldaNor.Server_Caiji.Check_Photo_UserRequestBody Body;
        public Check_Photo_UserRequest() { }
        public Check_Photo_UserRequest(SeldaNor.Server_Caiji.Check_Photo_UserRequestBody Body) { this.Body = Body; }
    }

    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public partial class Check_Photo_UserRequestBody {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string site_url;
        public Check_Photo_UserRequestBody() { }
        public Check_Photo_UserRequestBody(string site_url) { this.site_url = site_url; }
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class Check_Photo_UserResponse {
        /// <summary>
        /// The reply element name is Check_Photo_UserResponse.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Name="Check_Photo_UserResponse", Namespace="http://tempuri.org/", Order=0)]
        public SeldaNor.Server_Caiji.Check_Photo_UserResponseBody Body;
        public Check_Photo_UserResponse() { }
        public Check_Photo_UserResponse(SeldaNor.Server_Caiji.Check_Photo_UserResponseBody Body) { this.Body = Body; }
    }

    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public partial class Check_Photo_UserResponseBody {
        /// <summary>
        /// A string answer, null if the reply has no result element.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string Check_Photo_UserResult;
        public Check_Photo_UserResponseBody() { }
        public Check_Photo_UserResponseBody(string Check_Photo_UserResult) { this.Check_Photo_UserResult = Check_Photo_UserResult; }
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class Caiji_Brand_initialize_TestRequest {
        /// <summary>
        /// Wraps a body with no data members. The serializer still writes the
        /// Caiji_Brand_initialize_Test element, just without children.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Name="Caiji_Brand_initialize_Test", Namespace="http://tempuri.org/", Order=0)]
        public SeldaNor.Server_Caiji.Caiji_Brand_initialize_TestRequestBody Body;
        public Caiji_Brand_initialize_TestRequest() { }
        public Caiji_Brand_initialize_TestRequest(SeldaNor.Server_Caiji.Caiji_Brand_initialize_TestRequestBody Body) { this.Body = Body; }
    }

    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public partial class Caiji_Brand_initialize_TestRequestBody {
        /// <summary>
        /// This is the only constructor. The class has no data members, so every instance
        /// serializes the same way.
        /// </summary>
        public Caiji_Brand_initialize_TestRequestBody() { }
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class Caiji_Brand_initialize_TestResponse {
        /// <summary>
        /// The reply element name is Caiji_Brand_initialize_TestResponse.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Name="Caiji_Brand_initialize_TestResponse", Namespace="http://tempuri.org/", Order=0)]
        public SeldaNor.Server_Caiji.Caiji_Brand_initialize_TestResponseBody Body;
        public Caiji_Brand_initialize_TestResponse() { }
        public Caiji_Brand_initialize_TestResponse(SeldaNor.Server_Caiji.Caiji_Brand_initialize_TestResponseBody Body) { this.Body = Body; }
    }

    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public partial class Caiji_Brand_initialize_TestResponseBody {
        /// <summary>
        /// A string answer; it is null when absent.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string Caiji_Brand_initialize_TestResult;
        public Caiji_Brand_initialize_TestResponseBody() { }
        public Caiji_Brand_initialize_TestResponseBody(string Caiji_Brand_initialize_TestResult) { this.Caiji_Brand_initialize_TestResult = Caiji_Brand_initialize_TestResult; }
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class Get_paragraph_Count_TestRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="Get_paragraph_Count_Test", Namespace="http://tempuri.org/", Order=0)]
        public SeldaNor.Server_Caiji.Get_paragraph_Count_TestRequestBody Body;
        public Get_paragraph_Count_TestRequest() { }
        public Get_paragraph_Count_TestRequest(SeldaNor.Server_Caiji.Get_paragraph_Count_TestRequestBody Body) { this.Body = Body; }
    }

    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public partial class Get_paragraph_Count_TestRequestBody {
        /// <summary>
        /// The same single member as Get_paragraph_CountRequestBody, but sent under the
        /// Get_paragraph_Count_Test element.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string site_url;
        public Get_paragraph_Count_TestRequestBody() { }
        public Get_paragraph_Count_TestRequestBody(string site_url) { this.site_url = site_url; }
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class Get_paragraph_Count_TestResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="Get_paragraph_Count_TestResponse", Namespace="http://tempuri.org/", Order=0)]
        public SeldaNor.Server_Caiji.Get_paragraph_Count_TestResponseBody Body;
        public Get_paragraph_Count_TestResponse() { }
        public Get_paragraph_Count_TestResponse(SeldaNor.Server_Caiji.Get_paragraph_Count_TestResponseBody Body) { this.Body = Body; }
    }

    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public partial class Get_paragraph_Count_TestResponseBody {
        /// <summary>
        /// Another int result, so an absent element reads as 0.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public int Get_paragraph_Count_TestResult;
        public Get_paragraph_Count_TestResponseBody() { }
        public Get_paragraph_Count_TestResponseBody(int Get_paragraph_Count_TestResult) { this.Get_paragraph_Count_TestResult = Get_paragraph_Count_TestResult; }
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class Caiji_Car_initialize_TestRequest {
        /// <summary>
        /// The Caiji_Car_initialize_Test element holds the same three members as the non-Test
        /// request.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Name="Caiji_Car_initialize_Test", Namespace="http://tempuri.org/", Order=0)]
        public SeldaNor.Server_Caiji.Caiji_Car_initialize_TestRequestBody Body;
        public Caiji_Car_initialize_TestRequest() { }
        public Caiji_Car_initialize_TestRequest(SeldaNor.Server_Caiji.Caiji_Car_initialize_TestRequestBody Body) { this.Body = Body; }
    }

    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public partial class Caiji_Car_initialize_TestRequestBody {
        /// <summary>
        /// At Order 0, site_url comes first and is omitted when null.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string site_url;
        /// <summary>
        /// At Order 1, table_name is written when non-null, and an empty string is still sent as an
        /// empty element.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string table_name;
        /// <summary>
        /// pra comes last and is always written; a default instance sends pra with text 0 and
        /// nothing else.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public int pra;
        public Caiji_Car_initialize_TestRequestBody() { }
        /// <summary>
        /// The arguments follow the wire order: site_url, table_name, pra.
        /// </summary>
        public Caiji_Car_initialize_TestRequestBody(string site_url, string table_name, int pra) { this.site_url = site_url; this.table_name = table_name; this.pra = pra; }
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class Caiji_Car_initialize_TestResponse {
        /// <summary>
        /// The reply element name is Caiji_Car_initialize_TestResponse.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Name="Caiji_Car_initialize_TestResponse", Namespace="http://tempuri.org/", Order=0)]
        public SeldaNor.Server_Caiji.Caiji_Car_initialize_TestResponseBody Body;
        public Caiji_Car_initialize_TestResponse() { }
        public Caiji_Car_initialize_TestResponse(SeldaNor.Server_Caiji.Caiji_Car_initialize_TestResponseBody Body) { this.Body = Body; }
    }

    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public partial class Caiji_Car_initialize_TestResponseBody {
        /// <summary>
        /// A string answer; it stays null if the reply has no result element.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string Caiji_Car_initialize_TestResult;
        public Caiji_Car_initialize_TestResponseBody() { }
        public Caiji_Car_initialize_TestResponseBody(string Caiji_Car_initialize_TestResult) { this.Caiji_Car_initialize_TestResult = Caiji_Car_initialize_TestResult; }
    }
}

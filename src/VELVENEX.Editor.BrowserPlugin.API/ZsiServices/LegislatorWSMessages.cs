/*
 * Message contracts for the create, load and save operations of the LegislatorWS SOAP service.
 * Each message class holds a single Body member, and that member carries the serialized data
 * contract. Requests and responses are separate classes, which pair up by operation name.
 */
namespace VELVENEX.Editor.BrowserPlugin.API.ZsiServices
{
    using System.Runtime.Serialization;
    using System.ServiceModel;

    // The bare (not wrapped) SOAP messages of LegislatorWS: each body is one element named after the operation, in the
    // contract's namespace, holding the fields of its *Body data contract.

    [MessageContract(IsWrapped = false)]
    public class createRequest
    {
        [MessageBodyMember(Name = "create", Namespace = "http://ws.legislator.example/", Order = 0)]
        public createRequestBody Body;
    }

    [MessageContract(IsWrapped = false)]
    public class createResponse
    {
        [MessageBodyMember(Name = "createResponse", Namespace = "http://ws.legislator.example/", Order = 0)]
        public createResponseBody Body;
    }

    /// <summary>
    /// An empty namespace leaves the child fields unqualified, even though their enclosing element
    /// is qualified.
    /// </summary>
    [DataContract(Namespace = "")]
    public class createResponseBody
    {
        /// <summary>
        /// With EmitDefaultValue false, a null dDocName is left out of the body instead of being
        /// sent as a nil element.
        /// </summary>
        [DataMember(EmitDefaultValue = false, Order = 0)]
        public string dDocName;
    }

    [MessageContract(IsWrapped = false)]
    public class loadRequest
    {
        [MessageBodyMember(Name = "load", Namespace = "http://ws.legislator.example/", Order = 0)]
        public loadRequestBody Body;
    }

    [DataContract(Namespace = "")]
    public class loadRequestBody
    {
        [DataMember(EmitDefaultValue = false, Order = 0)]
        public string dDocName;
    }

    [MessageContract(IsWrapped = false)]
    public class loadResponse
    {
        [MessageBodyMember(Name = "loadResponse", Namespace = "http://ws.legislator.example/", Order = 0)]
        public loadResponseBody Body;
    }

    [DataContract(Namespace = "")]
    public class loadResponseBody
    {
        /// <summary>
        /// The data contract serializer writes the byte array as base64 text, and a null array is
        /// omitted.
        /// </summary>
        [DataMember(EmitDefaultValue = false, Order = 0)]
        public byte[] content;
    }

    [MessageContract(IsWrapped = false)]
    public class save
    {
        [MessageBodyMember(Name = "save", Namespace = "http://ws.legislator.example/", Order = 0)]
        public saveBody Body;
    }
}

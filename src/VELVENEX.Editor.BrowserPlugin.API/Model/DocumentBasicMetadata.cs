/*
 * Data-contract model carrying a document number, an optional date and the user's name, unit and
 * position. DocumentDate is nullable, so an unknown date serializes as null rather than a default
 * date.
 */
using VELVENEX.Editor.BrowserPlugin.API.Interfaces;
using Newtonsoft.Json;
using System;
using System.Runtime.Serialization;
namespace VELVENEX.Editor.BrowserPlugin.API.Model {
    [DataContract]
    public class DocumentBasicMetadata : IDocumentBasicMetadata {
        [DataMember]
        public string DocumentNumber { get; set; }
        [DataMember]
        public DateTime? DocumentDate { get; set; }
        [DataMember]
        public string UserName { get; set; }
        [DataMember]
        public string OrganizationalUnit { get; set; }
        [DataMember]
        public string Position { get; set; }
    }
}

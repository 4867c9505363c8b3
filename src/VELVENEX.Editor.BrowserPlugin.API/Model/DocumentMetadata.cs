/*
 * Extends the basic metadata with type, legislative body, title and template ID. Every property is
 * a DataMember, so all of them are serialized.
 */
using VELVENEX.Editor.BrowserPlugin.API.Interfaces;
using System.Runtime.Serialization;
namespace VELVENEX.Editor.BrowserPlugin.API.Model {
    [DataContract]
    public class DocumentMetadata : DocumentBasicMetadata, IDocumentMetadata {
        [DataMember]
        public string DocumentType { get; set; }
        [DataMember]
        public LegislativeBodyInfo LegislativeBody { get; set; }
        [DataMember]
        public string DocumentTitle { get; set; }
        [DataMember]
        public string TemplateID { get; set; }
    }
}

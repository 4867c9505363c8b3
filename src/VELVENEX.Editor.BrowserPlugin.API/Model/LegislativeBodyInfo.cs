/*
 * Data-contract class for a body's nominative and genitive names, referenced by IDocumentMetadata
 * and DocumentMetadata.
 */
using VELVENEX.Editor.BrowserPlugin.API.Interfaces;
using System.Runtime.Serialization;
namespace VELVENEX.Editor.BrowserPlugin.API.Model {
    [DataContract]
    public class LegislativeBodyInfo : ILegislativeBodyInfo {
        [DataMember]
        public string NameInNominative { get; set; }
        [DataMember]
        public string NameInGenetive { get; set; }
    }
}

/*
 * Serializable implementation of IFilePathInfo that holds one file path.
 */
using VELVENEX.Editor.BrowserPlugin.API.Interfaces;
using System.Runtime.Serialization;
namespace VELVENEX.Editor.BrowserPlugin.API.Model {
    [DataContract]
    public class FilePathInfo : IFilePathInfo {
        [DataMember]
        public string FilePath { get; set; }
    }
}

/*
 * Adds a token, URL and id to a file path. Under DataContract, only these DataMember properties
 * and FilePath are serialized.
 */
using VELVENEX.Editor.BrowserPlugin.API.Interfaces;
using System.Runtime.Serialization;
namespace VELVENEX.Editor.BrowserPlugin.API.Model
{
    [DataContract]
    public class OpenFileInfo : FilePathInfo, IOpenFileInfo
    {
        [DataMember]
        public string Token
        { get; set; }

        [DataMember]
        public string Url
        { get; set; }

        [DataMember]
        public string Id
        { get; set; }
    }
}

/*
 * One entry of the list of recently opened files, serialized to JSON under short keys. With opt-in
 * serialization only the four JsonProperty members are written, and ZipxFileName is recomputed
 * from the path on each read.
 */
using Legislator.Magic.Document.Model.Enumerations;
using System;
using Newtonsoft.Json;

namespace Legislator.Magic.Document.Model.Recent
{
    [JsonObject(MemberSerialization.OptIn)]
    public class RecentZipxFile
    {
        [JsonProperty(PropertyName = "f")]
        public string ZipxFilePath { get; set; }
 
        [JsonIgnore]
        public string ZipxFileName => ZipxFilePath.FileGetName();

        [JsonProperty(PropertyName = "d")]
        public DateTime Date { get; set; }

        [JsonProperty(PropertyName = "s")]
        public bool IsSigned { get; set; }
        
        [JsonProperty(PropertyName = "t")] 
        public LegalActTemplateType Template { get; set; }
    }
}

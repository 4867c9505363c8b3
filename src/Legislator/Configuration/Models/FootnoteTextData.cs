/*
 * Configuration value holding footnote text, stored as a FootnoteText XML element whose default is
 * an empty string.
 */
using Newtonsoft.Json;
using System.Xml.Linq;

namespace Legislator.Configuration.Models
{
    public class FootnoteTextData : ValueData
    {
        public override string ElementName => "FootnoteText";

        public FootnoteTextData(XElement e = null) : base(e)
        {
        }

        [JsonIgnore]
        public override ValueData Default => new FootnoteTextData { Value = string.Empty };
    }
}

/*
 * One text entry of a configuration list, written as an Item element; the LegalActTypes collection
 * builds its entries from these.
 */
using Newtonsoft.Json;
using System.Xml.Linq;

namespace Legislator.Configuration.Models
{
    public class ItemData : ValueData, IConfigFileItem<ValueData>
    {
        public override string ElementName => "Item";

        public ItemData(XElement e = null) : base(e) { }

        [JsonIgnore]
        public override ValueData Default => new ItemData { Value = string.Empty };
    }
}

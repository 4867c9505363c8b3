/*
 * List of legal act type entries stored under a LegalActTypes element, one Item child per entry.
 */
using System;
using CommonShared;
using Newtonsoft.Json;
using System.Xml.Linq;

namespace Legislator.Configuration.Models
{
    public class LegalActTypesData : System.Collections.Generic.List<ItemData>, IConfigFileItem<LegalActTypesData>
    {
        [JsonIgnore]
        public LegalActTypesData Default => new LegalActTypesData();

        public string ElementName => "LegalActTypes";

        /// <summary>
        /// Returns null instead of an empty element when the list has no entries, so callers must
        /// handle a missing section.
        /// </summary>
        public XElement GetData()
        {
            if (this.Count > 0)
            {
                XElement root = new XElement(ElementName);
                this.ForEach(x => root.Add(x.GetData()));
                return root;
            }
            return null;
        }

        /// <summary>
        /// Appends every child element as an ItemData without clearing existing entries, so loading
        /// twice duplicates them.
        /// </summary>
        public LegalActTypesData LoadData(XElement e)
        {
            if (e.IsNotNull() && e.Name.LocalName == ElementName)
            {
                foreach (var i in e.Elements())
                {
                    this.Add(new ItemData(i));
                }
            }
            return this;
        }
    }
}

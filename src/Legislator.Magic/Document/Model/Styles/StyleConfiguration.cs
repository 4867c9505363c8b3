/*
 * Describes one style the program knows: its Word name and id, type, group, priority, numbering
 * flags and the legal-act units it may be used for. Opt-in Json.NET serialization writes only the
 * attributed members, under the short keys given. Units are stored as enum names in
 * PossibleOccurrences and converted back by GetPossibleOccurrences, which TreeItem uses to pick a
 * paragraph's unit.
 */
using CommonShared;
using CommonShared.Extensions;
using CommonShared.Model;
using Legislator.Enumerations;
using Legislator.Enumerations.Extensions;
using Legislator.Magic.Document.Model.Enumerations;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Legislator.Magic.Document.Model.Styles
{
    [JsonObject(MemberSerialization.OptIn)]
    public class StyleConfiguration
    {
        #region [ Properties ]

        [JsonProperty(PropertyName = "n")]
        public String Name { get; set; }

        [JsonProperty(PropertyName = "id")]
        public String Id { get; set; }

        [JsonProperty(PropertyName = "po")]
        public List<String> PossibleOccurrences { get; set; }

        [JsonProperty(PropertyName = "st")]
        public StyleType StyleType { get; set; }

        [JsonProperty(PropertyName = "r")]
        public Boolean IsRoman { get; set; }

        [JsonProperty(PropertyName = "l")]
        public Boolean IsLetter { get; set; }

        [JsonProperty(PropertyName = "p")]
        public Int32 Priority { get; set; }

        [JsonProperty(PropertyName = "g")]
        public StyleGroup Group { get; set; }

        #endregion [ Properties ]

        #region [ Methods ]

        /// <summary>
        /// Appends and never clears, so calling twice with the same unit stores it twice. A null
        /// array changes nothing, and the list is created only when at least one unit is passed.
        /// </summary>
        public void SetPossibleOccurrences(params LegalActUnit[] units)
        {
            if (units.IsNotNull())
            {
                foreach (var item in units)
                {
                    if (PossibleOccurrences.IsNull())
                    {
                        PossibleOccurrences = new List<String>();
                    }
                    PossibleOccurrences.Add(item.ToString());
                }
            }
        }

        /// <summary>
        /// Returns a new list on each call, parsing each stored name back to its enum value; the
        /// list is empty when nothing is stored.
        /// </summary>
        public IList<LegalActUnit> GetPossibleOccurrences()
        {
            var list = new List<LegalActUnit>();
            if (PossibleOccurrences.IsNotNull() && PossibleOccurrences.Count > 0)
            {
                foreach (var item in PossibleOccurrences)
                {
                    list.Add(item.GetEnumByName<LegalActUnit>());
                }
            }
            return list;
        }

        /// <summary>
        /// Each unit's description follows the label and is itself followed by a space. Two units
        /// give "Jednostki: X Y " with a trailing space, and no units give only the label.
        /// </summary>
        public String GetToolTipText()
        {
            var sb = "Jednostki: ";
            this.GetPossibleOccurrences().ToList().ForEach(x => { sb += x.GetDescription() + " "; });
            return sb;
        }

        public override String ToString()
        {
            return Name;
        }
        #endregion [ Methods ]
    }
}

using System;
using System.Linq;
using System.Xml.Serialization;

namespace GALRIZO.BestiaPlugin.Model.UnifiedBudged
{
    /// <summary>
    /// Forma zapisu załącznika zawierającego prognozę długu
    /// </summary>
    public class DebtForecastAttachment : AttachmentBase
    {
        /// <summary>
        /// Zakres prognozy - rok od
        /// </summary>
        [XmlAttribute("RokOd")]
        public int YearFrom { get; set; }
        /// <summary>
        /// Zakres prognozy - rok do
        /// </summary>
        [XmlAttribute("RokDo")]
        public int YearTo { get; set; }
        /// <summary>
        /// Opis
        /// </summary>
        [XmlAttribute("Opis")]
        public string Description { get; set; }
        /// <summary>
        /// Wyszczególnienia
        /// </summary>
        [XmlElement("Wyszczegolnienie")]
        public DebtForecastSpecification[] Specifications { get; set; }
        /// <summary>
        /// Wyszukaj wyszczególnienie o podanym kodzie
        /// </summary>
        /// <param name="other"></param>
        /// <returns></returns>
        public DebtForecastSpecification Find(DebtForecastSpecification other)
        {
            // Matches on an equal Code and a Name that contains the other's Name, so a shorter
            // name matches a longer one. The first match in array order wins. Returns null when
            // there are no specifications. A null Code or Name on a stored item throws.
            if (Specifications != null)
                return Specifications.Where((x) =>
                    x.Code.Equals(other.Code)
                    && x.Name.Contains(other.Name)
                    ).FirstOrDefault();
            else
                return null;
        }
        /// <summary>
        /// <inheritdoc/>
        /// Jest to nazwa załącznika, która jest wykorzystywana podczas jego szukania zarówno w generowaniu
        /// załacznika jak i w odczycie załączników
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // This string is the key used to find the attachment, both when generating attachments
            // and when reading them. Renaming it breaks lookups in both directions.
            return "PrognozaDlugu";
        }
    }
}

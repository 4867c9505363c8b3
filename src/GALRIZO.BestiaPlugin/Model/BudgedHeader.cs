/*
 * Reads the header of a budget resolution from XML into plain properties, plus an optional
 * organization unit taken from the Jednostka child.
 */
using GALRIZO.BestiaPlugin.Utils;
using System;
using System.Xml.Linq;

namespace GALRIZO.BestiaPlugin.Model
{
    public class BudgedHeader
    {
        public string Category { get; set; }
        /// <summary>
        /// An empty Category gives None. Text that is not a member name makes TryParse fail and
        /// reset the out value to the enum's zero value.
        /// </summary>
        public BudgedHeaderCategory GetCategory
        {
            get
            {
                if (string.IsNullOrEmpty(Category))
                {
                    return BudgedHeaderCategory.None;
                }
                else
                {
                    BudgedHeaderCategory res = BudgedHeaderCategory.None;
                    Enum.TryParse(Category, out res);
                    return res;
                }
            }
        }


        public string LegalBody { get; set; }
        public DateTime ActDate { get; set; }
        public DateTime ActDateActiveFrom { get; set; }
        public int Year { get; set; }
        public string ActNumber { get; set; }
        public OrganizationUnit OrganizationUnit { get; set; }

        public BudgedHeader Load(XElement xml)
        {
            { 
               Category = xml.GetElementValueIfExist("Kategoria");
               ActDate = xml.GetElementDateExtension("DataPodjecia");
               ActDateActiveFrom = xml.GetElementDateExtension("DataWejscia");
               LegalBody = xml.GetElementValueIfExist("OrganPodejmujacy");
               // int.Parse throws on a year that is not numeric; by then the earlier fields are
               // already set on this instance.
               Year = int.Parse(xml.GetElementValueIfExist("RokBudzetowy"));
               ActNumber = xml.GetElementValueIfExist("Numer");
               // Without a Jednostka element the existing OrganizationUnit value is left
               // unchanged.
               if (xml.HasElement("Jednostka"))
               {
                   var org = xml.Element("Jednostka");
                   this.OrganizationUnit = new OrganizationUnit(org);
               }
            }
            return this;
        }
    }
}

/*
 * Holds organization identification fields read from an XML element: Type comes from the Typ child
 * and the other fields from children named like the property.
 */
using GALRIZO.BestiaPlugin.Abstraction;
using GALRIZO.BestiaPlugin.Utils;
using System.Xml.Linq;

namespace GALRIZO.BestiaPlugin.Model
{
    public class OrganizationUnit : IOrganizationUnit
    {
        public string Name { get; set; } 
        public string Regon { get; set; }
        public string Type { get; set; }


        public string WK { get; set; }
        public string PK { get; set; }
        public string GK { get; set; }
        public string GT { get; set; }
        public string PT { get; set; }
        public OrganizationUnit() { }
        /// <summary>
        /// Fills the new instance through Load.
        /// </summary>
        public OrganizationUnit(XElement xml)
        {
            this.Load(xml);
        }
        /// <summary>
        /// Overwrites every field from the element and returns this for chaining; whatever
        /// GetElementValueIfExist gives for a missing child is stored.
        /// </summary>
        public OrganizationUnit Load(XElement xml)
        {
             this.Regon = xml.GetElementValueIfExist("Regon");
             this.Name= xml.GetElementValueIfExist("Name");
             this.Type = xml.GetElementValueIfExist("Typ");
             this.WK = xml.GetElementValueIfExist("WK");
             this.WK = xml.GetElementValueIfExist("WK");
             this.PK = xml.GetElementValueIfExist("PK");
             this.GK = xml.GetElementValueIfExist("GK");
             this.GT = xml.GetElementValueIfExist("GT");
             this.PT = xml.GetElementValueIfExist("PT");
             return this;
        }


            
    }
}

/*
 * Holds one organisational unit read from XML. Load copies named child elements into the
 * properties: it trims Name, Type, Symbol and Regon, and stores WK, PK, GK, GT and PT exactly as
 * returned. PK, GK, GT and PT have private setters, so outside this class Load is the only way to
 * fill them.
 */
using GALRIZO.BestiaPlugin.Utils;
using System;
using System.Xml.Linq;

namespace GALRIZO.BestiaPlugin.ReportsStatemants.Model
{
    public class OrganizationUnit
    {
        public string Name { get; set; }

        public string Type { get; set; }

        public string Symbol { get; set; }

        public string Regon { get; set; }

        public string WK { get; set; }

        public string PK { get; private set; }

        public string GK { get; private set; }

        public string GT { get; private set; }

        public string PT { get; private set; }

        public void Load(XElement xml)
        {
            this.Name = xml.GetElementValueIfExist("Nazwa").Trim();
            this.Type = xml.GetElementValueIfExist("Typ").Trim();
            this.Symbol = xml.GetElementValueIfExist("Symbol").Trim();
            this.Regon = xml.GetElementValueIfExist("Regon").Trim();
            this.WK = xml.GetElementValueIfExist("WK");
            this.PK = xml.GetElementValueIfExist("PK");
            this.GK = xml.GetElementValueIfExist("GK");
            this.GT = xml.GetElementValueIfExist("GT");
            this.PT = xml.GetElementValueIfExist("PT");
        }
    }
}

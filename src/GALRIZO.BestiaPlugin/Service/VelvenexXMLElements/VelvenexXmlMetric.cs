/*
 * Builds the "metryka" element that describes a legal act: a new id, project status, name, number,
 * type description, date, visibility and the author's names. A nested "organ-wydajacy" element and
 * a "tytul" element holding the act title follow. The author's names are written both as
 * attributes of metryka and in the nested element.
 */
using GALRIZO.BestiaPlugin.Enums;
using EnumerationsXML = GALRIZO.BestiaPlugin.Enums.EnumerationsXML;
using GALRIZO.BestiaPlugin.Model.ZipxXML;
using System;
using System.Globalization;
using System.Xml.Linq;

namespace GALRIZO.BestiaPlugin.Service.VelvenexXMLElements
{
    public class VelvenexXmlMetric
    {
        /// <summary>
        /// The author's genitive name is the element's text, and the nominative name goes into the
        /// "w-mianowniku" attribute. Each call gets a new id and main set to true.
        /// </summary>
        public class LegislativeBody
        {
            string genitive;
            string nominative = string.Empty;
            public LegislativeBody(string nominative,string genitive)
            {
                this.nominative = nominative;
                this.genitive = genitive;
            }
            public XElement GetXML()
            {
                return new XElement(VELVENEXElementGenerator.N("organ-wydajacy"),
                    new object[] {
                    genitive,
                    CreateXAttribute.CreateNewIdAttribute(),
                    CreateXAttribute.GetMainAttribute(EnumerationsXML.BooleanValues.True),
                    CreateXAttribute.GetLegislativeBodyNominative_NameInsideLegislativeBodyAttribute(nominative),
                    });
            }
        }
        public XElement GetXMl(ILegalActMetric mark)
        {
            XElement main = new XElement(VELVENEXElementGenerator.N("metryka"));
            main.Add(CreateXAttribute.CreateNewIdAttribute());
            main.Add(CreateXAttribute.GetLegalActStatusAttribute(VELVENEXElementGenerator.PROJECT));
            main.Add(CreateXAttribute.GetNameAttribute(mark.ActType.GetEnumMember()));
            main.Add(CreateXAttribute.GetLegalActNumberAttribute(mark.ActNumber));
            main.Add(CreateXAttribute.GetTypeDesciptionAttribute(mark.ActType.GetDescription()));
            string actDate = GetActDate(mark);
            main.Add(CreateXAttribute.GetDataAttribute(actDate));
            main.Add(CreateXAttribute.GetVisibilityAttribute(EnumerationsXML.BooleanValues.True));
            // The author is read without a null check, so the metric expects LegalActAutor to be
            // set.
            main.Add(CreateXAttribute.GetLegislativeBodyAttribute(mark.LegalActAutor.NameGenetive));
            main.Add(CreateXAttribute.GetLegislativeBodyNominative_NameInsideMarkAttribute(mark.LegalActAutor.NameNominative));
            LegislativeBody legislativeBody = new LegislativeBody(mark.LegalActAutor.NameNominative, mark.LegalActAutor.NameGenetive);
            XElement OrganWydajacyn = legislativeBody.GetXML();
            main.Add(OrganWydajacyn);

            // The title gets its own new id, separate from the metryka id made above.
            XElement title = new XElement(VELVENEXElementGenerator.N("tytul"), mark.Title, CreateXAttribute.CreateNewIdAttribute());
            main.Add(title);
            return main;
        }

        /// <summary>
        /// Used only for the "data" attribute of metryka.
        /// </summary>
        private static string GetActDate(ILegalActMetric mark)
        {
            string actDate = string.Empty;
            // DateTime.MinValue stands for an unset date and produces an empty "data" attribute.
            // Any other date is formatted as an ISO date, independent of the current culture.
            if (mark.LegalActDate != DateTime.MinValue)
            {
                actDate = mark.LegalActDate.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
            }

            return actDate;
        }
    }
}

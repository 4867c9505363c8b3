/*
 * Static factory for the XAttribute objects used in the legal-act XML. Each method pairs one fixed
 * attribute name with a value, so callers never spell out names. Some methods take a value as it
 * is. Some supply a default value when called with no argument. The rest turn an enum into text
 * through a matching helper (AnnulledAttribute, VisibilityAttribute, MainAttribute,
 * PaperSizeAttribute, OrientationAttribute).
 */
using System.Drawing.Printing;
using System.Xml.Linq;
using GALRIZO.BestiaPlugin.Enums;
using EnumerationsXML = GALRIZO.BestiaPlugin.Enums.EnumerationsXML;
using GALRIZO.BestiaPlugin.Service.LegalActXml;

namespace GALRIZO.BestiaPlugin.Service.VelvenexXMLElements
{
    public static class CreateXAttribute
    {
           /// <summary>
           /// The enum is not written directly. AnnulledAttribute.GetValue decides the text stored
           /// in "uchylony". The visibility, main, paper-size and orientation methods follow the
           /// same pattern with their own helpers.
           /// </summary>
           public static XAttribute GetAnnulledAttribute(EnumerationsXML.BooleanValues valueName)
        {
            XAttribute attribute = new XAttribute("uchylony", AnnulledAttribute.GetValue(valueName));

            return attribute;
        }
        /// <summary>
        /// Writes "status", the root element's attribute. GetLegalActStatusAttribute below writes
        /// the separate "status-aktu" attribute used on the metric element.
        /// </summary>
        public static XAttribute GetStatusAttribute(string value)
        {
            XAttribute attribute = new XAttribute("status", value);

            return attribute;
        }
        public static XAttribute GetVisibilityAttribute(EnumerationsXML.BooleanValues valueName)
        {
            XAttribute attribute = new XAttribute("widoczny", VisibilityAttribute.GetValue(valueName));
            return attribute;
        }
        /// <summary>
        /// Uses the id the caller supplies unchanged. CreateNewIdAttribute makes a new one.
        /// </summary>
        public static XAttribute GetIdAttribute(string value)
        {
            XAttribute attribute = new XAttribute("id",value);
            return attribute;
        }
        public static XAttribute CreateNewIdAttribute()
        {
            // Guid.ToString() uses the hyphenated "D" format, 36 characters of lowercase hex and
            // hyphens. ToUpper then gives the uppercase form, a different id on every call.
            XAttribute attribute = new XAttribute("id", System.Guid.NewGuid().ToString().ToUpper());
            return attribute;
        }
        public static XAttribute GetLegalActStatusAttribute(string value)
        {
            XAttribute attribute = new XAttribute("status-aktu", value);
            return attribute;
        }
        public static XAttribute GetLegislativeBodyAttribute(string value)
        {
            XAttribute attribute = new XAttribute("organ-wydajacy", value);
            return attribute;
        }
        /// <summary>
        /// The nominative body name appears twice with two attribute names: "organ-wydajacy-m" here
        /// on the metric element, and "w-mianowniku" in the next method on the nested body element.
        /// </summary>
        public static XAttribute GetLegislativeBodyNominative_NameInsideMarkAttribute(string value)
        {
            XAttribute attribute = new XAttribute("organ-wydajacy-m", value);
            return attribute;
        }
        public static XAttribute GetLegislativeBodyNominative_NameInsideLegislativeBodyAttribute(string value)
        {
            XAttribute attribute = new XAttribute("w-mianowniku", value);
            return attribute;
        }
        public static XAttribute GetDataAttribute(string value)
        {
            XAttribute attribute = new XAttribute("data", value);
            return attribute;
        }
        public static XAttribute GetTypeDesciptionAttribute(string value)
        {
            XAttribute attribute = new XAttribute("opis-typu", value);
            return attribute;
        }
        public static XAttribute GetLegalActNumberAttribute(string value)
        {
            XAttribute attribute = new XAttribute("numer", value);
            return attribute;
        }
        /// <summary>
        /// Both overloads write "nr". XAttribute turns the int into plain text, so 2 and "2" give
        /// the same attribute.
        /// </summary>
        public static XAttribute GetNumberAttribute(int value)
        {
            XAttribute attribute = new XAttribute("nr", value);
            return attribute;
        }
        public static XAttribute GetNumberAttribute(string value)
        {
            XAttribute attribute = new XAttribute("nr", value);
            return attribute;
        }

        /// <summary>
        /// The parameterless calls to this method and the three below use the defaults written in
        /// their signatures ("tak", "tak", "nie", "lws").
        /// </summary>
        public static XAttribute GetTitleAttribute(string value="tak")
        {
            XAttribute attribute = new XAttribute("tytul", value);
            return attribute;
        }

        public static XAttribute GetHeaderAttribute(string value = "tak")
        {
            XAttribute attribute = new XAttribute("naglowek", value);
            return attribute;
        }

        public static XAttribute GetHiperLinkAttribute(string value = "nie")
        {
            XAttribute attribute = new XAttribute("hiperlacze", value);
            return attribute;
        }

        public static XAttribute GetTypeAttribute(string value = "lws")
        {
            XAttribute attribute = new XAttribute("typ", value);
            return attribute;
        }
        public static XAttribute GetMainAttribute(EnumerationsXML.BooleanValues valueName)
        {
            XAttribute attribute = new XAttribute("glowny", MainAttribute.GetValue(valueName));
            return attribute;
        }

        public static XAttribute GetNameAttribute( string value)
        {
            XAttribute attribute = new XAttribute("nazwa", value);
            return attribute;
        }
        /// <summary>
        /// Takes a System.Drawing.Printing PaperKind, and PaperSizeAttribute.GetValue maps it to
        /// the stored text.
        /// </summary>
        public static XAttribute GetPaperSizeAttribute(PaperKind valueName)
        {
            XAttribute attribute = new XAttribute("rozmiar-papieru", PaperSizeAttribute.GetValue(valueName));
            return attribute;
        }

        public static XAttribute GetOrientationAttribute(EnumerationsXML.OrientationValues valueName)
        {
            XAttribute attribute = new XAttribute("orientacja", OrientationAttribute.GetValue(valueName));
            return attribute;
        }

    }
}

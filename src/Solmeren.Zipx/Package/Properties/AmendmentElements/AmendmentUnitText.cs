/*
 * Holds one amended unit's full text, its plain text and its redactional unit, and reloads the
 * first three from previous-version XML attributes. PreviousText gives whatever precedes the plain
 * text inside the full text.
 */
using System;
using Solmeren.Common.LegalActXml.Enumerations;
using System.Xml.Linq;
using Solmeren.Zipx.Xml;
using static Solmeren.Common.LegalActXml.Enumerations.RedactionalUnit;

namespace Solmeren.Zipx.Package.Properties.AmendmentElements
{
    public class AmendmentUnitText : ZipxXmlBase
    {
        public bool IsMulti { get; private set; }
        public string Text { get; set; }
        public string SimpleText { get; private set; }
        public string PreviousText
        {
            get
            {
                if (Text != SimpleText)
                {
                    // For Text "art. 5 ust. 2" and SimpleText "ust. 2", index is 7, so
                    // PreviousText is "art. 5 ". If SimpleText is absent it is empty, and an empty
                    // SimpleText gives index 0, which also yields an empty result.
                    var index = Text.IndexOf(SimpleText);

                    if (index != -1)
                        return Text.Substring(0, index);

                    return string.Empty;
                }
                else
                    return string.Empty;
            }
        }

        public RedactionalUnit Unit { get; set; }
        public string UnitNumber { get; set; }

        /// <summary>
        /// Tables, forms and text sections count as attachments as well as attachment units
        /// themselves.
        /// </summary>
        public bool IsAttachment { get { return Unit == ZalacznikLubZalaczki || Unit == Tabela || Unit == Formularz || Unit == SekcjaTekstu; } }

        public AmendmentUnitText()
        {
            IsMulti = false;
            Text = string.Empty;
            SimpleText = string.Empty;
        }

        public AmendmentUnitText(bool isMulti, string text, string simpleText) : this()
        {
            IsMulti = isMulti;
            Text = text;
            SimpleText = simpleText;
        }

        protected override void ImportPreviousVersionXml(XElement xml)
        {
            if (xml != null)
            {
                // Unit and UnitNumber are not read from this XML, so they keep whatever values
                // they already hold.
                IsMulti = xml.Attribute("is-multi").Value().ToBool();
                Text = xml.Attribute("text").Value();
                SimpleText = xml.Attribute("simple-text").Value();
            }
        }

        protected override XName N(string localName)
        {
            return Get(localName, "amendments");
        }
    }
}

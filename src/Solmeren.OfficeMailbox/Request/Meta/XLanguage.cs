/*
 * Maps a language to and from a Jezyk element. Its kodJezyka attribute holds the code, and its
 * text holds the language name.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;

namespace Solmeren.OfficeMailbox.Request.Meta
{
    public sealed class XLanguage : BaseElement, IRequestElement
    {
        /// <summary>
        /// Symbol języka (ISO 639-1 Alpha-2 code lub ISO 639-2 code): "pl" - polski, "en" - angielski, "de" - niemiecki, "fr" – francuski.
        /// </summary>
        public string LanguageCode { get; set; }

        /// <summary>
        /// Nazwa użytego języka.
        /// </summary>
        public string Value { get; set; }

        public IEnumerable<XElement> GetXml()
        {
            InitInternalList();

            // A null code or name throws; empty strings are allowed.
            if (this.LanguageCode == null)
                throw new Exception("Nie wskazano kodu języka!");
            if (this.Value == null)
                throw new Exception("Nie wskazano języka!");

            var xmlElem = new XElement(M("Jezyk"),
                new XAttribute("kodJezyka", LanguageCode), new XText(Value)
                );
            
            this.L.Add(xmlElem);
            return this.L;
        }

        public BaseElement SetXml(XElement e)
        {
            if (HasAttribute(e, "kodJezyka"))
            {
                LanguageCode = GetAttribute(e, "kodJezyka").Value;
            }
            // The element's full text content is taken as the name without any check, so Value is
            // set even when the text is empty.
            Value = e.Value;
            
            return this;
        }
    }
}

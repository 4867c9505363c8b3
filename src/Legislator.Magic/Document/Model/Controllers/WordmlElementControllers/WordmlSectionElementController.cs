/*
 * Builds the section-info element of the output from a Word section's properties, recording the
 * page orientation and whether the paper is A3 or A4.
 */
using System;
using CommonShared.Extensions;
using Legislator.Common;
using Legislator.Enumerations;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace Legislator.Magic.Document.Model.Controllers.WordmlElementControllers
{
    public class WordmlSectionElementController : WordmlElementController
    {
        /// <summary>
        /// Инициализирует новый экземпляр класса <see cref="WordmlSectionElementController"/>.
        /// </summary>
        /// <param name="wordmlElementXml">Wordml element XML.</param>
        /// <param name="wordmlController">Wordml controller.</param>
        public WordmlSectionElementController(XElement wordmlElementXml, BaseWordmlController wordmlController) : base(wordmlElementXml, wordmlController) { }

        public override XNode[] GetXml()
        {
            var xml = new List<XNode>();

            var sectionXml = new XElement(N(LegalActUnit.SectionInfo.GetElementName()));
            // With no source element or no pgSz child, the section element is still returned, just
            // without orientation or size attributes.
            if (WordmlElementXml.IsNotNull())
            {
                var paperSize = WordmlElementXml.Element(W("pgSz"));
                if (paperSize.IsNotNull())
                {
                    var landscape = false;
                    // GetPaperSize comes from the base class; it returns the paper kind and
                    // reports landscape through the out parameter.
                    var size = GetPaperSize(paperSize, out landscape);

                    sectionXml.Add(new XAttribute("orientacja", landscape ? "pozioma" : "pionowa"));
                    // Every paper kind other than A3, including unrecognised sizes, is written as
                    // A4.
                    sectionXml.Add(new XAttribute("rozmiar-papieru", size == System.Drawing.Printing.PaperKind.A3 ? "A3" : "A4"));
                }
            }
            xml.Add(sectionXml);
            return xml.ToArray();
        }
    }
}

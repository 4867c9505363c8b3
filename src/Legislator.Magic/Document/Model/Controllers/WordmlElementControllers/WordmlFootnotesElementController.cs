/*
 * Builds the output footnote-list element from a WordprocessingML footnotes element. GetXml takes
 * each child footnote with a positive id and looks in RootXml for the first reference element
 * whose "nr" equals that id. It stamps that reference with a fresh id and creates a footnote
 * element whose "ref" carries the same id. Each child paragraph of the footnote is converted
 * through WordmlParagraphElementController and nested inside. RootXml must already hold the
 * converted references before GetXml runs, otherwise no reference receives the new id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using CommonShared.Extensions;
using Legislator.Extensions;
using Legislator.Enumerations;

namespace Legislator.Magic.Document.Model.Controllers.WordmlElementControllers
{
    public class WordmlFootnotesElementController : WordmlElementController
    {
        #region Properties

        /// <summary>
        /// Output tree searched for footnote references; GetXml changes their "id" attributes in
        /// place.
        /// </summary>
        public XElement RootXml { get; private set; }

        #endregion

        #region Constructors

        public WordmlFootnotesElementController(XElement rootXml, XElement wordmlElementXml, BaseWordmlController wordmlController) : base(wordmlElementXml, wordmlController)
        {
            RootXml = rootXml;
        }

        #endregion

        #region Methods

        public override XNode[] GetXml()
        {
            List<XNode> list = new List<XNode>();

            XElement footnotes = WordmlElementXml;
            if (footnotes.IsNotNull())
            {
                XElement przypisy = new XElement(N(LegalActUnit.FootnotesContent.GetElementName()), new XAttribute("id", string.Empty.GenerateId()));
                foreach (var element in footnotes.Elements())
                {
                    // The w:id links a footnote to its references, which
                    // WordmlRunFootnoteReferenceElementController writes with the same number in
                    // "nr".
                    int id = element.Attribute(W("id")).Value().ToInt();
                    if (id > 0)
                    {
                        // One generated id is shared by the reference's "id" and the new
                        // footnote's "ref", which ties the two together.
                        string puid = string.Empty.GenerateId();
                        // Only the first matching reference is updated.
                        XElement przypis = (from x in RootXml.Descendants()
                                            where x.Name.LocalName == LegalActUnit.FootnoteContent.GetElementName() && x.Attribute("nr").Value() == id.ToString()
                                            select x).FirstOrDefault();

                        if (przypis.IsNotNull())
                        {
                            // An existing id is overwritten, so the reference ends up pointing at
                            // this footnote.
                            if (przypis.Attribute("id").IsNull())
                            {
                                przypis.Add(new XAttribute("id", puid));
                            }
                            else
                            {
                                przypis.Attribute("id").Value = puid;
                            }
                        }

                        XElement przypisElement = new XElement(N(LegalActUnit.Footnote.GetElementName()), new XAttribute("id", string.Empty.GenerateId()), new XAttribute("ref", puid), new XAttribute("typ", "na-stronie"));

                        foreach (var paragraph in element.Elements())
                        {
                            using (WordmlParagraphElementController p = new WordmlParagraphElementController(paragraph, WordmlController))
                            {
                                przypisElement.Add(p.GetXml());
                            }
                        }
                        przypisy.Add(przypisElement);
                    }
                }

                // With no footnote of positive id the container is not emitted, and the returned
                // array is empty.
                if (przypisy.HasElements)
                {
                    list.Add(przypisy);
                }
            }

            return list.ToArray();
        }

        #endregion


    }
}

/*
 * Converts a WordprocessingML hyperlink into a single link element of type hiperlink. The r:id
 * attribute is looked up among the document relationships held by the shared BaseWordmlController
 * to fill the cel target. The hyperlink's runs and content controls are handed to nested run and
 * sdt controllers, and their output is appended in document order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Legislator.Attributes.Enumerations;

namespace Legislator.Magic.Document.Model.Controllers.WordmlElementControllers
{
    public class WordmlHyperlinkElementController : WordmlElementController
    {
        public WordmlHyperlinkElementController(XElement wordmlElementXml, BaseWordmlController wordmlController)
            : base(wordmlElementXml, wordmlController)
        {
        }

        public override XNode[] GetXml()
        {
            List<XNode> lNode = new List<XNode>();

            XElement xLink =
                new XElement(N("link"), new 
                        XAttribute("typ", "hiperlink")
                    );

            string rId = CommonSharedXAttributeExtensions.Value(WordmlElementXml.Attribute(XName.Get("id", "http://schemas.openxmlformats.org/officeDocument/2006/relationships")));

            // With no r:id, or with no relationship whose Id matches it, the link is emitted
            // without a cel attribute.
            if (rId.IsNotNullOrEmpty())
            {
                var xRel = WordmlController.GetRelationships().Elements()
                    .Where(x => CommonSharedXAttributeExtensions.Value(x.Attribute("Id")) == rId)
                    .FirstOrDefault();

                if (xRel != null)
                {
                    xLink.Add(new XAttribute("cel", CommonSharedXAttributeExtensions.Value(xRel.Attribute("Target"))));
                }
            }

            foreach (XElement xChild in WordmlElementXml.Elements())
            {
                string name = xChild.Name.LocalName;

                // Children are matched by local name only; any child other than r or sdt adds
                // nothing to the link.
                switch (name)
                {
                    case "r":
                        {
                            // Each nested controller shares this controller's document and is
                            // disposed as soon as its nodes have been added.
                            using (var runController = new WordmlRunElementController(xChild, WordmlController))
                            {
                                xLink.Add(runController.GetXml());
                            }
                            break;
                        }
                    case "sdt":
                        {
                            using (var runController = new WordmlSdtElementController(xChild, WordmlController))
                            {
                                xLink.Add(runController.GetXml());
                            }
                            break;
                        }
                }
            }

            lNode.Add(xLink);

            return lNode.ToArray();
        }
    }
}

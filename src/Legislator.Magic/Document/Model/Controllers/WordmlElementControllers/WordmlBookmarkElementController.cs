/*
 * Turns a WordprocessingML bookmark element into a single zakladka element for the output,
 * carrying the bookmark's w:name as nazwa.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Legislator.Attributes.Enumerations;

namespace Legislator.Magic.Document.Model.Controllers.WordmlElementControllers
{
    public class WordmlBookmarkElementController : WordmlElementController
    {
        public WordmlBookmarkElementController(XElement wordmlElementXml, BaseWordmlController wordmlController)
            : base(wordmlElementXml, wordmlController)
        {
            
        }

        public override XNode[] GetXml()
        {
            List<XNode> lNode = new List<XNode>();

            // Every underscore in the name becomes a dot, so a bookmark named art_5_ust_2 is
            // written as art.5.ust.2.
            lNode.Add(
                new XElement(N("zakladka"), 
                    new XAttribute("nazwa", CommonSharedXAttributeExtensions.Value(WordmlElementXml.Attribute(W("name"))).Replace("_", "."))
                )
            );

            return lNode.ToArray();
        }
    }
}

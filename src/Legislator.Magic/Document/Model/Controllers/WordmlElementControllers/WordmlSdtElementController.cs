/*
 * Unwraps a structured document tag and returns the converted nodes of the runs and paragraphs in
 * its sdtContent, in order. Each child run or paragraph goes to its own controller, and other
 * content children are skipped. When sdtPr has both an alias and a tag element, their w:val values
 * are copied as "alias" and "tag" attributes onto the returned elements. Attributes already
 * present are not overwritten.
 */
using System;
using System.Collections.Generic;
using CommonShared.Extensions;
using System.Linq;
using System.Xml.Linq;
using Legislator.Magic.Document.Model.Formatting;
namespace Legislator.Magic.Document.Model.Controllers.WordmlElementControllers
{
    public class WordmlSdtElementController : WordmlElementController
    {
        #region Properties

        #endregion

        #region Constructors

        public WordmlSdtElementController(XElement wordmlElementXml, BaseWordmlController wordmlController) : base(wordmlElementXml, wordmlController)
        {
        }

        #endregion

        #region Methods

        public override XNode[] GetXml()
        {
            List<XNode> list = new List<XNode>();
            var sdtContent = WordmlElementXml.Element(W("sdtContent"));
            if (sdtContent.IsNotNull())
            {
                foreach (var element in sdtContent.Elements())
                {
                    // nodes stays null for unhandled children; AddPropertiesToNodes and the check
                    // below both allow for that.
                    XNode[] nodes = null;
                    if (element.Name.LocalName == "r")
                    {
                        using (WordmlRunElementController text = new WordmlRunElementController(element, WordmlController))
                        {
                            nodes = text.GetXml();
                        }
                    }
                    else if (element.Name.LocalName == "p")
                    {
                        using (WordmlParagraphElementController p = new WordmlParagraphElementController(element, WordmlController))
                        {
                            nodes = p.GetXml();
                        }
                    }

                    AddPropertiesToNodes(nodes);

                    if (nodes.IsNotNull() && nodes.Length > 0)
                    {
                        list.AddRange(nodes);
                    }
                }
            }

            return list.ToArray();
        }

        private void AddPropertiesToNodes(XNode[] nodes)
        {
            if (nodes.IsNotNull() && nodes.Length > 0)
            {
                XElement rPr = WordmlElementXml.Element(W("sdtPr"));
                if (rPr.IsNotNull())
                {
                    XElement alias = rPr.Element(W("alias"));
                    XElement tag = rPr.Element(W("tag"));

                    if (alias.IsNotNull() && tag.IsNotNull())
                    {
                        foreach (XNode xnode in nodes)
                        {
                            // A text node gets the attributes on its parent instead, when it has
                            // one; a text node without a parent is left unmarked.
                            XElement element = xnode as XElement;
                            if (element.IsNull() && xnode.Parent != null)
                            {
                                element = xnode.Parent;
                            }
                            if (element.IsNotNull())
                            {
                                // Existing attributes are kept, so with nested tags the innermost
                                // tag's values stay. Inner nodes are converted and marked before
                                // the outer tag reaches them.
                                if (element.Attribute("alias").IsNull())
                                {
                                    element.Add(new XAttribute("alias", alias.Attribute(W("val")).Value()));
                                }
                                if (element.Attribute("tag").IsNull())
                                {
                                    element.Add(new XAttribute("tag", tag.Attribute(W("val")).Value()));
                                }
                            }
                        }
                    }
                }
            }
        }

        #endregion
    }
}

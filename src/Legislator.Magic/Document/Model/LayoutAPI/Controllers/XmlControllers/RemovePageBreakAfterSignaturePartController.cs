/*
 * Handles top-level signatures elements that contain at least one signature and come directly
 * after a page-break element. Such an element is removed entirely when its text is blank after
 * trimming. Otherwise only its signature descendants are removed and the rest of its content
 * stays.
 */
using CommonShared;
using CommonShared.Extensions;
using Legislator.Enumerations;
using System;
using System.Linq;
using System.Xml.Linq;

namespace Legislator.Magic.Document.Model.LayoutAPI.Controllers.XmlControllers
{
    public class RemovePageBreakAfterSignaturePartController : IDisposable
    {
        public XElement Execute(XElement actXml)
        {
            var signXmls = actXml.Elements().Where(x => x.Name.LocalName == LegalActUnit.Signatures.GetElementName() && x.Descendants().Where(y => y.Name.LocalName == LegalActUnit.Signature.GetElementName()).Count() > 0);
            if (signXmls.Count() > 0)
            {
                // PreviousNode must itself be the page-break element, so a text node or comment
                // between the two means no match.
                var firstElementAfterSignXmls = signXmls.Where(x => x.PreviousNode.IsNotNull() && x.PreviousNode is XElement && (x.PreviousNode as XElement).Name.LocalName == LegalActUnit.PageBreak.GetElementName());
                if (firstElementAfterSignXmls.Count() > 0)
                {
                    // Copied to an array because removing elements while the lazy query is being
                    // walked would change what it yields.
                    var firstElementsAfterSignXmls = firstElementAfterSignXmls.ToArray();
                    for (int i = 0; i < firstElementsAfterSignXmls.Length; i++)
                    {
                        if (firstElementsAfterSignXmls[i].Value.Trim().IsNullOrEmpty())
                            firstElementsAfterSignXmls[i].Remove();
                        else
                            firstElementsAfterSignXmls[i].Descendants().Where(y => y.Name.LocalName == LegalActUnit.Signature.GetElementName()).Remove();
                    }
                }
            }

            return actXml;
        }

        public void Dispose()
        {
            
        }
    }
}

/*
 * Renders an XElement tree as a standalone HTML page that shows the XML markup itself, with
 * element names, attribute names and attribute values in separate CSS colours. GetHtml writes the
 * page shell and inline stylesheet, then hands the root to GetHtmlElement. GetHtmlElement recurses
 * over child nodes and returns nested div blocks, and the E class indents each level by 1em. Text
 * and attribute values are HTML-encoded, and nodes that are neither elements nor text, such as
 * comments, produce no output. The class keeps no state, so Dispose does nothing and one instance
 * can render any number of trees.
 */
using System;
using System.Linq;
using System.Net;
using System.Text;
using System.Xml.Linq;
using System.Reflection;

namespace Solmeren.Common.LegalActXml.Formatting {
    public class XmlCodeToHtmlFactory : IDisposable {

        public void Dispose() {
        }

        public String GetHtml(XElement e, String backgroundColor = "#FFFFFF", String foreColor = "#000000") {
            String runningAssemblyVersion = String.Empty;
            // Any exception while reading the entry assembly's version is swallowed, which leaves
            // an empty version in the page's header comment.
            try {
                runningAssemblyVersion = Assembly.GetEntryAssembly().GetName().Version.ToString();
            }
            catch {
            }

            StringBuilder builder = new StringBuilder();

            builder.AppendLine("<!DOCTYPE html>");
            builder.AppendLine("<!--");
            builder.AppendLine("   Wizualizacja XML aktu prawnego wygenerowana za pomocą VELVENEX Legislator " + runningAssemblyVersion);
            builder.AppendLine("-->");
            builder.AppendLine("<html lang=\"en\" xmlns=\"http://www.w3.org/1999/xhtml\">");
            builder.AppendLine("<head>");
            builder.AppendLine("<meta charset=\"utf-8\" />");
            builder.AppendLine("<title>XML</title>");
            builder.AppendLine("<style>");
            // Both colours are inserted into the CSS unchanged, so they must already be valid CSS
            // colour values.
            builder.AppendLine("body {font-family: Consolas, \"Courier New\", Courier, Monospace; background-color: " + backgroundColor + "; color: " + foreColor + ";}");
            builder.AppendLine(".E {padding-left: 1em;}");
            builder.AppendLine(".AN {color: maroon;}");
            builder.AppendLine(".AV {color: black;}");
            builder.AppendLine(".EN {color: blue;}");
            builder.AppendLine(".content {width: 100%;}");
            builder.AppendLine("</style>");
            builder.AppendLine("</head>");
            builder.AppendLine("<body>");
            builder.AppendLine("<div class=\"content\">");
            builder.AppendLine(this.GetHtmlElement(e));
            builder.AppendLine("</div>");
            builder.AppendLine("</body>");
            builder.AppendLine("</html>");

            return builder.ToString();
        }

        private String GetHtmlElement(XNode node) {
            Boolean noValue = false;
            StringBuilder sb = new StringBuilder();

            if (node is XElement) {
                XElement element = node as XElement;

                // The element's id is copied onto the div as an HTML id only when it yields
                // non-empty text, and it is HTML-encoded first; otherwise nothing is added to the
                // div tag.
                String id = element.Attribute("id").Value();
                if (id.IsNotNullOrEmpty()) {
                    id = " id=\"" + WebUtility.HtmlEncode(id) + "\"";
                }

                // Only LocalName is printed, so any namespace prefix is not shown. The opening
                // bracket is written as the entity so that the browser displays it instead of
                // parsing it.
                sb.Append("<div class=\"E\"" + id + "><span class=\"EN\">&lt;" + element.Name.LocalName + "</span>");

                // atrybuty
                foreach (XAttribute a in element.Attributes()) {
                    // a.Name is an XName, so an attribute in a namespace prints as
                    // {namespace}local. The attribute value is encoded to keep quotes and brackets
                    // visible.
                    sb.Append(String.Format("<span class=\"AN\"> {0}</span>=\"<span class=\"AV\">{1}</span>\"", a.Name, WebUtility.HtmlEncode(a.Value())));
                }

                // bez nodów
                if (!element.HasElements && element.Value.IsNullOrEmpty()) {
                    sb.Append("<span class=\"EN\">/&gt;</span>");
                    noValue = true;
                }

                if (!noValue) {
                    sb.Append("<span class=\"EN\">&gt;</span>");

                    // node
                    foreach (XNode subNode in element.Nodes()) {
                        // Child elements and text runs are emitted in document order, which keeps
                        // mixed content such as text around inline tags readable.
                        sb.Append(this.GetHtmlElement(subNode));
                    }

                    sb.Append("<span class=\"EN\">&lt;/" + element.Name.LocalName + "&gt;</span>");
                }

                sb.Append("</div>");
            }
            else if (node is XText) {
                // Text nodes are encoded but not wrapped in a div, so they flow inline within the
                // parent's block.
                sb.Append(WebUtility.HtmlEncode((node as XText).Value));
            }
            
            return sb.ToString();
        }
    }
}

/*
 * Converts System.Xml nodes to LINQ to XML elements by reparsing their outer XML, and creates
 * XML-DSig elements under the ds prefix. The prefixed overload renames unprefixed tags with a
 * regex whose evaluator reads the prefix from a static field set just before.
 */
using System.Text.RegularExpressions;
using System.Xml;
using System.Xml.Linq;

namespace Solmeren.Security.Extensions
{
	public static class XmlElementExtensions
	{
		private static string _PREFIX = string.Empty;

		public static XmlElement CreateXmlDSigElement(this XmlDocument doc, string localName)
		{
			return doc.CreateElement("ds", localName, "http://www.w3.org/2000/09/xmldsig#");
		}

		public static XElement ToXElement(this XmlNode node)
		{
			return XElement.Parse(node.OuterXml);
		}

		public static XElement ToXElement(this XmlNode node, string prefix)
		{
			_PREFIX = prefix;

			string xml = node.OuterXml;
			// Matches opening or closing tag names with no colon after them: <Foo becomes <p:Foo,
			// while <ds:Foo is left alone.
			Regex r = new Regex(@"<\w+(?![\w.\-]*:)|</\w+(?![\w.\-]*:)");
			xml = r.Replace(xml, new MatchEvaluator(toXElementMatchE));
			// Binds the default namespace to the prefix so the renamed elements keep their
			// namespace.
			xml = xml.Replace("xmlns=", "xmlns:" + prefix + "=");

			return XElement.Parse(xml);
		}

		private static string toXElementMatchE(Match m)
		{
			string xml = m.ToString();
			if (xml.StartsWith("</"))
			{
				xml = "</" + _PREFIX + ":" + xml.Replace("</", string.Empty);
			}
			else if (xml.StartsWith("<"))
			{
				xml = "<" + _PREFIX + ":" + xml.Replace("<", string.Empty);
			}

			return xml;
		}

		public static XElement ToXElement(this XmlDocument node)
		{
			return XElement.Parse(node.OuterXml);
		}
	}
}

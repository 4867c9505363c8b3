/*
 * Wraps a single leaf metadata element, identified by its NAME constant and a fixed namespace,
 * with no children or checks of its own. The XML constructor hands the element to SetXml.
 */
using Solmeren.ArchivePackages.Xml;
using System;
using System.Xml.Linq;

namespace Solmeren.ArchivePackages.Metadata
{
	[Obsolete("Ten schemat nie jest już aktualny! Użyj biblioteki NuGet CYVERA.NES.")]
	public sealed class CommentsElement : XmlElementBase
	{
		public const string NAME = "uwagi";
		public override string Name => NAME;
		public override string Namespace => "http://www.melberel.gov.pl/standardy/ndap";
		public CommentsElement() : base()
		{
		}

		public CommentsElement(XElement xml) : this()
		{
			SetXml(xml);
		}
	}
}

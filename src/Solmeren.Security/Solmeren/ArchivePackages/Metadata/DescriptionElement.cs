using Solmeren.ArchivePackages.Xml;
using System;
using System.Xml.Linq;

namespace Solmeren.ArchivePackages.Metadata
{
	/// <summary>
	/// Free-text description ("opis") with no children and no own validation.
	/// </summary>
	[Obsolete("Ten schemat nie jest już aktualny! Użyj biblioteki NuGet CYVERA.NES.")]
	public sealed class DescriptionElement : XmlElementBase
	{
		public const string NAME = "opis";
		public override string Name => NAME;
		public override string Namespace => "http://www.melberel.gov.pl/standardy/ndap";

		public DescriptionElement() : base()
		{
		}

		public DescriptionElement(XElement xml) : this()
		{
			SetXml(xml);
		}
	}
}

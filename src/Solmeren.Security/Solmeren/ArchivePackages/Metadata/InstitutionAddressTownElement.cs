/*
 * Wraps the town part of an institution address as a plain leaf element with a fixed namespace and
 * no checks. The XML constructor passes the element to SetXml.
 */
using Solmeren.ArchivePackages.Xml;
using System;
using System.Xml.Linq;

namespace Solmeren.ArchivePackages.Metadata
{
	[Obsolete("Ten schemat nie jest już aktualny! Użyj biblioteki NuGet CYVERA.NES.")]
	public sealed class InstitutionAddressTownElement : XmlElementBase
	{
		public const string NAME = "miejscowosc";

		public override string Name => NAME;
		public override string Namespace => "http://www.melberel.gov.pl/standardy/ndap";

		public InstitutionAddressTownElement() : base()
		{
		}

		public InstitutionAddressTownElement(XElement xml) : this()
		{
			SetXml(xml);
		}
	}
}

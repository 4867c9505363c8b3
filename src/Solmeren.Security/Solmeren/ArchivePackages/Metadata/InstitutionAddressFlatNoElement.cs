/*
 * Wraps the flat number part of an institution address as a plain leaf element with a fixed
 * namespace and no checks. The XML constructor passes the element to SetXml.
 */
using Solmeren.ArchivePackages.Xml;
using System;
using System.Xml.Linq;

namespace Solmeren.ArchivePackages.Metadata
{
	[Obsolete("Ten schemat nie jest już aktualny! Użyj biblioteki NuGet CYVERA.NES.")]
	public sealed class InstitutionAddressFlatNoElement : XmlElementBase
	{
		public const string NAME = "lokal";

		public override string Name => NAME;
		public override string Namespace => "http://www.melberel.gov.pl/standardy/ndap";

		public InstitutionAddressFlatNoElement() : base()
		{
		}

		public InstitutionAddressFlatNoElement(XElement xml) : this()
		{
			SetXml(xml);
		}
	}
}

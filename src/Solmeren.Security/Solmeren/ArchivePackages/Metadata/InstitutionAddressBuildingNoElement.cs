/*
 * Wraps the building part of an institution address as a plain leaf element with a fixed namespace
 * and no checks. Parsing goes entirely through the base SetXml.
 */
using Solmeren.ArchivePackages.Xml;
using System;
using System.Xml.Linq;

namespace Solmeren.ArchivePackages.Metadata
{
	[Obsolete("Ten schemat nie jest już aktualny! Użyj biblioteki NuGet CYVERA.NES.")]
	public sealed class InstitutionAddressBuildingNoElement : XmlElementBase
	{
		public const string NAME = "budynek";

		public override string Name => NAME;
		public override string Namespace => "http://www.melberel.gov.pl/standardy/ndap";

		public InstitutionAddressBuildingNoElement() : base()
		{
		}

		public InstitutionAddressBuildingNoElement(XElement xml) : this()
		{
			SetXml(xml);
		}
	}
}

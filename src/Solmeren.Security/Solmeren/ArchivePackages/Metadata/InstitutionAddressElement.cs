/*
 * Models an institution's postal address as a set of optional leaf parts plus a required town and
 * country. The parts are read from XML by local child name, checked by Validate, and listed as
 * children in one fixed order whatever their order in the source.
 */
using Solmeren.ArchivePackages.Xml;
using System;
using System.Linq;
using System.Xml.Linq;

namespace Solmeren.ArchivePackages.Metadata
{
	[Obsolete("Ten schemat nie jest już aktualny! Użyj biblioteki NuGet CYVERA.NES.")]
	public sealed class InstitutionAddressElement : XmlElementBase
	{
		public const string NAME = "adres";

		public override string Name => NAME;
		public override string Namespace => "http://www.melberel.gov.pl/standardy/ndap";
		/// <summary>
		/// Each address part is its own leaf element object, and a null property means that part is
		/// absent.
		/// </summary>
		public InstitutionAddressZipCodeElement ZipCode { get; set; }
		public InstitutionAddressPostOfficeElement PostOffice { get; set; }
		public InstitutionAddressTownElement Town { get; set; }
		public InstitutionAddressStreetElement Street { get; set; }
		public InstitutionAddressBuildingNoElement BuildingNo { get; set; }
		public InstitutionAddressFlatNoElement FlatNo { get; set; }
		public InstitutionAddressPOBOxElement POBox { get; set; }
		public InstitutionAddressCountryElement Country { get; set; }

		public InstitutionAddressElement() : base()
		{
		}

		public InstitutionAddressElement(XElement xml) : this()
		{
			SetXml(xml);
		}

		/// <summary>
		/// Lists the parts in a fixed sequence: zip code, post office, town, street, building,
		/// flat, PO box, country. Optional parts are skipped when null. Town and Country are added
		/// with no null check, and Validate is what requires both of them.
		/// </summary>
		protected override void SetElements()
		{
			if (ZipCode != null)
				Elements.Add(ZipCode);
			if (PostOffice != null)
				Elements.Add(PostOffice);
			Elements.Add(Town);
			if (Street != null)
				Elements.Add(Street);
			if (BuildingNo != null)
				Elements.Add(BuildingNo);
			if (FlatNo != null)
				Elements.Add(FlatNo);
			if (POBox != null)
				Elements.Add(POBox);
			Elements.Add(Country);
		}

		/// <summary>
		/// Each part is found by local name only, ignoring its namespace. The first match wins and
		/// later duplicates are dropped. A missing part leaves its property as it was, so a freshly
		/// constructed object keeps it null.
		/// </summary>
		protected override void SetElements(XElement xml)
		{
			var zipCode = xml.Elements().Where(x => x.Name.LocalName == InstitutionAddressZipCodeElement.NAME).FirstOrDefault();
			if (zipCode != null)
				ZipCode = new InstitutionAddressZipCodeElement(zipCode);

			var postOffice = xml.Elements().Where(x => x.Name.LocalName == InstitutionAddressPostOfficeElement.NAME).FirstOrDefault();
			if (postOffice != null)
				PostOffice = new InstitutionAddressPostOfficeElement(postOffice);

			var town = xml.Elements().Where(x => x.Name.LocalName == InstitutionAddressTownElement.NAME).FirstOrDefault();
			if (town != null)
				Town = new InstitutionAddressTownElement(town);

			var street = xml.Elements().Where(x => x.Name.LocalName == InstitutionAddressStreetElement.NAME).FirstOrDefault();
			if (street != null)
				Street = new InstitutionAddressStreetElement(street);

			var buildingNo = xml.Elements().Where(x => x.Name.LocalName == InstitutionAddressBuildingNoElement.NAME).FirstOrDefault();
			if (buildingNo != null)
				BuildingNo = new InstitutionAddressBuildingNoElement(buildingNo);

			var flatNo = xml.Elements().Where(x => x.Name.LocalName == InstitutionAddressFlatNoElement.NAME).FirstOrDefault();
			if (flatNo != null)
				FlatNo = new InstitutionAddressFlatNoElement(flatNo);

			var poBox = xml.Elements().Where(x => x.Name.LocalName == InstitutionAddressPOBOxElement.NAME).FirstOrDefault();
			if (poBox != null)
				POBox = new InstitutionAddressPOBOxElement(poBox);

			var country = xml.Elements().Where(x => x.Name.LocalName == InstitutionAddressCountryElement.NAME).FirstOrDefault();
			if (country != null)
				Country = new InstitutionAddressCountryElement(country);
		}

		/// <summary>
		/// Country is checked before Town, so an address missing both reports the missing country.
		/// </summary>
		public override void Validate()
		{
			if (Country == null)
				throw new Exception("Wymagane jest podanie kraju!");
			if (Town == null)
				throw new Exception("Wymagane jest podanie miejscowości!");
		}
	}
}

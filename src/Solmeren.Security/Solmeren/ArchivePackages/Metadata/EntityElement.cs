/*
 * Holds an entity that is either a person or an institution. It parses whichever of the two
 * children is present, and Validate rejects an entity that has neither or both.
 */
using Solmeren.ArchivePackages.Xml;
using System;
using System.Linq;
using System.Xml.Linq;

namespace Solmeren.ArchivePackages.Metadata
{
	[Obsolete("Ten schemat nie jest już aktualny! Użyj biblioteki NuGet CYVERA.NES.")]
	public sealed class EntityElement : XmlElementBase
	{
		public const string NAME = "podmiot";
		public override string Name => NAME;
		public override string Namespace => "http://www.melberel.gov.pl/standardy/ndap";
		public PersonElement Person { get; set; }
		public InstitutionElement Institution { get; set; }

		public EntityElement() : base()
		{
		}

		public EntityElement(XElement xml) : this()
		{
			SetXml(xml);
		}

		/// <summary>
		/// Exactly one of Person and Institution must be set; having both null or both set throws.
		/// </summary>
		public override void Validate()
		{
			if (Person == null && Institution == null)
				throw new Exception("Podmiot musi posiadać element osoba albo instytucja!");
			if (Person != null && Institution != null)
				throw new Exception("Podmiot nie może posiadać zarówno elementu osoba jak i instytucja!");
		}

		/// <summary>
		/// Adds Person when it is set, and otherwise Institution, so only one child is listed.
		/// Validate's rule guarantees there is exactly one to add.
		/// </summary>
		protected override void SetElements()
		{
			if (Person != null)
				Elements.Add(Person);
			else
				Elements.Add(Institution);
		}

		/// <summary>
		/// Each child is found by local name and only its first occurrence is kept. If the XML
		/// holds both a person and an institution, both properties end up set and Validate rejects
		/// the entity.
		/// </summary>
		protected override void SetElements(XElement xml)
		{
			var person = xml.Elements().Where(x => x.Name.LocalName == PersonElement.NAME).FirstOrDefault();
			if (person != null)
				Person = new PersonElement(person);
			var insitution = xml.Elements().Where(x => x.Name.LocalName == InstitutionElement.NAME).FirstOrDefault();
			if (insitution != null)
				Institution = new InstitutionElement(insitution);
		}
	}
}

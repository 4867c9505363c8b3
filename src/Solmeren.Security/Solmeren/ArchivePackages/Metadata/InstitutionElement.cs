/*
 * Extends the shared entity base with a name and any number of addresses. Both parsing and listing
 * run the base ids and contacts first, then the name, then each address in document order.
 */
using Solmeren.ArchivePackages.Xml;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace Solmeren.ArchivePackages.Metadata
{
	[Obsolete("Ten schemat nie jest już aktualny! Użyj biblioteki NuGet CYVERA.NES.")]
	public sealed class InstitutionElement : EntityElementBase
	{
		public const string NAME = "instytucja";

		public override string Name => NAME;
		public override string Namespace => "http://www.melberel.gov.pl/standardy/ndap";
		public NameElement NameElement { get; set; }
		/// <summary>
		/// The setter is private, so addresses are added through AddAddress or through the list
		/// itself. The list is created in the constructor, after the base constructor has built its
		/// own lists.
		/// </summary>
		public List<InstitutionAddressElement> Addresses { get; private set; }

		public InstitutionElement() : base()
		{
			Addresses = new List<InstitutionAddressElement>();
		}

		/// <summary>
		/// Chaining to this() means Addresses already exists when SetXml receives the element.
		/// </summary>
		public InstitutionElement(XElement xml) : this()
		{
			SetXml(xml);
		}

		protected override void SetElements()
		{
			base.SetElements();
			Elements.Add(NameElement);
			if (Addresses.IsNotNull() && Addresses.Count > 0)
				Elements.AddRange(Addresses);
		}

		protected override void SetElements(XElement xml)
		{
			base.SetElements(xml);
			var nameEl = xml.Elements().Where(x => x.Name.LocalName == NameElement.NAME).FirstOrDefault();
			if (nameEl != null)
				NameElement = new NameElement(nameEl);
			var addressEl = xml.Elements().Where(x => x.Name.LocalName == InstitutionAddressElement.NAME);
			if (addressEl.IsNotNull() && addressEl.Count() > 0)
			{
				foreach (var address in addressEl)
				{
					AddAddress(address);
				}
			}
		}

		/// <summary>
		/// Takes raw XML and wraps it in a new InstitutionAddressElement, whose own constructor
		/// parses it.
		/// </summary>
		public void AddAddress(XElement e)
		{
			Addresses.Add(new InstitutionAddressElement(e));
		}

		/// <summary>
		/// Only the name is required; ids, contacts and addresses may all be empty.
		/// </summary>
		public override void Validate()
		{
			if (NameElement == null)
				throw new Exception("Wartość nazwa nie może być pusta!");
		}
	}
}

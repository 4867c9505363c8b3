/*
 * Extends the shared entity base with first-name and last-name children. They are parsed after the
 * base ids and contacts and listed after them.
 */
using System;
using System.Linq;
using System.Xml.Linq;

namespace Solmeren.ArchivePackages.Metadata
{
	[Obsolete("Ten schemat nie jest już aktualny! Użyj biblioteki NuGet CYVERA.NES.")]
	public sealed class PersonElement : EntityElementBase
	{
		public const string NAME = "osoba";
		public override string Name => NAME;
		public override string Namespace => "http://www.melberel.gov.pl/standardy/ndap";
		public FirstNameElement FirstName { get; set; }
		public LastNameElement LastName { get; set; }

		public PersonElement() : base()
		{
		}

		public PersonElement(XElement xml) : this()
		{
			SetXml(xml);
		}

		/// <summary>
		/// Base children go first, then LastName before FirstName, whatever their order was in the
		/// source XML.
		/// </summary>
		protected override void SetElements()
		{
			base.SetElements();
			Elements.Add(LastName);
			Elements.Add(FirstName);
		}

		protected override void SetElements(XElement xml)
		{
			base.SetElements(xml);
			var firstNameXml = xml.Elements().Where(x => x.Name.LocalName == FirstNameElement.NAME).FirstOrDefault();
			if (firstNameXml != null)
				FirstName = new FirstNameElement(firstNameXml);
			var lastNameXml = xml.Elements().Where(x => x.Name.LocalName == LastNameElement.NAME).FirstOrDefault();
			if (lastNameXml != null)
				LastName = new LastNameElement(lastNameXml);
		}

		/// <summary>
		/// Only the last name is required, so a person without a first name passes.
		/// </summary>
		public override void Validate()
		{
			if (LastName == null)
				throw new Exception("Wartość nazwisko nie może być pusta!");
		}
	}
}

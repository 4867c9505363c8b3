/*
 * Holds the mark section of a legal act, such as subject, number, type, issuing body, date and
 * description, inside a "mark" XML element. Each Set overload rebuilds that element from scratch
 * and ends with Load, which runs Parse to refill the properties from the new XML, so the
 * properties only mirror the XML. The ElementName attributes name the elements the base class
 * compares when it lists changes. GetValue and GetPropertyName decide the compared text and the
 * label of each change.
 */
using DALDADOR.Common.Base;
using CommonShared.Attributes;
using CommonShared.Enumerations;
using CommonShared.Extensions;
using System;
using System.Linq;
using System.Xml.Linq;
using Solmeren.Domain.LegalActs.Model;
using LegalActType = CommonShared.Enumerations.LegalActType;
using Solmeren.Domain.LegalActs.Providers;
using Solmeren.Common.Extensions;
using DALDADOR.Common.LegalActs.Model;

namespace DALDADOR.Common.LegalActs.LegalActSections
{
	public class LegalActMarkSection : LegalActSectionBase<LegalActMarkSection>, ILegalActMarkSection
	{
		/// <summary>
		/// Static, so one provider is shared by every instance; Parse uses it to turn the stored
		/// type id back into an ILegalActType.
		/// </summary>
		private static ILegalActTypeProvider _provider = new LegalActTypeProvider();

		[ElementName("title")]
		public string Subject { get; set; }

		[ElementName("number")]
		public string Number { get; private set; }

		[ElementName("type")]
		public ILegalActType Type { get; private set; }

		[ElementName("legislative-body")]
		public ILegislativeBody LegislativeBody { get; private set; }

		[ElementName("date")]
		public DateTime? Date { get; private set; }

		[ElementName("description")]
		public string Description { get; private set; }

		[ElementName("CellId")]
		public int? CellId { get; private set; }

		[ElementName("CellName")]
		public string CellName { get; private set; }

		[ElementName("Signature")]
		public string Signature { get; private set; }

		[ElementName("department")]
		public LegalActMarkEntity Department { get; private set; }

		[ElementName("business-owner")]
		public LegalActMarkEntity BusinessOwner { get; private set; }

		[ElementName("redactor")]
		public LegalActMarkEntity Redactor { get; private set; }

		[ElementName("attachment-number")]
		public string AttachmentNumber { get; private set; }

		/// <summary>
		/// Has no ElementName, so it never appears in the change report; it is read from "oldSollalorId"
		/// only.
		/// </summary>
		public string OldSollalorId { get; set; }

		internal LegalActMarkSection(LegalActMark legalActMark)
			: base(legalActMark, LegalActSection.Mark)
		{
		}

		public void Set(string title, string number, LegalActType type, ILegislativeBody legislativeBody, DateTime? date,
				string description, int? cellId, string cellName, string signature, int? departmentId,
				int? businessOwnerId, int? redactorId, string attachmentNumber)
		{
			// A fresh element drops whatever was there, including oldSollalorId, so after this
			// call OldSollalorId reads back as an empty string.
			this.Xml = new XElement("mark");

			if (!string.IsNullOrEmpty(title))
			{
				// Drops one final dot unless the title ends with " r.". For example, " Road plan.
				// " is trimmed to "Road plan." and becomes "Road plan" before RemoveWhiteChars
				// runs, while a title ending in " r." keeps its dot.
				if (title.Trim().EndsWith(".") && !title.Trim().EndsWith(" r."))
				{
					title = title.Trim();
					title = title.Substring(0, title.Length - 1).RemoveWhiteChars();
				}
			}
			else
			{
				// A null or empty title is stored as an empty string so the title element is
				// always written; number below gets the same treatment.
				title = string.Empty;
			}
			if (!string.IsNullOrEmpty(number))
			{
				// All spaces are removed, so "IV / 12" is stored as "IV/12".
				number = number.Replace(" ", "");
			}
			else
			{
				number = string.Empty;
			}

			this.Xml.Add(new XElement("title", title));
			this.Xml.Add(new XElement("number", number));

			this.SetDate(date);
			// The numeric id goes into an attribute and the description into the text; Parse
			// resolves only the id back through the provider.
			this.SetType(type.ToInt(), type.GetDescription());

			this.SetLegislativeBody(legislativeBody);
			this.SetDescription(description);

			// Only CellId is left out when null; the ids below are written even when null, which
			// gives an empty element.
			if (cellId.HasValue)
			{
				this.Xml.Add(new XElement("CellId", cellId.Value));
			}

			this.Xml.Add(new XElement("CellName", cellName));
			this.Xml.Add(new XElement("Signature", signature));

			this.Xml.Add(new XElement("department", departmentId));
			this.Xml.Add(new XElement("business-owner", businessOwnerId));
			this.Xml.Add(new XElement("redactor", redactorId));
			this.Xml.Add(new XElement("attachment-number", attachmentNumber));

			this.Load();
		}
		/// <summary>
		/// Writes the title fields as given, without the trimming or number clean-up of the other
		/// overload. It skips type when title.Type is null and writes only description when title
		/// is null.
		/// </summary>
		public void Set(ILegalActTitle title, string description)
		{
			this.Xml = new XElement("mark");
			if (title != null)
			{
				if (title.Type != null)
				{
					SetType(title.Type.Id, title.Type.NameInNominative);
				}

				this.Xml.Add(new XElement("number", title.Number));
				this.Xml.Add(new XElement("title", title.Subject));
				this.Xml.Add(new XElement("Signature", title.Signature));
				this.Xml.Add(new XElement("attachment-number", title.AttachmentNumber));

				this.SetDate(title.Date);
				this.SetLegislativeBody(title.LegislativeBody);
			}
			this.SetDescription(description);
			this.Load();
		}

		private void SetType(int id, string name)
		{
			var element = new XElement("type", name);
			element.Add(new XAttribute("id", id));
			this.Xml.Add(element);
		}

		private void SetDate(DateTime? date)
		{
			if (date.HasValue)
			{
				// Stored as text via ToShortDateStringPL and read back with DateTime.Parse in the
				// Polish culture, so both must agree on the format.
				this.Xml.Add(new XElement("date", date.Value.ToShortDateStringPL()));
			}
		}

		private void SetDescription(string description)
		{
			this.Xml.Add(new XElement("description", description));
		}

		/// <summary>
		/// A null body writes nothing, so Parse finds no legislative-body element and leaves
		/// LegislativeBody unassigned.
		/// </summary>
		private void SetLegislativeBody(ILegislativeBody legislativeBody)
		{
			if (legislativeBody != null)
			{
				var element = new XElement("legislative-body");
				element.Add(new XAttribute("id", legislativeBody.Id));
				element.Add(new XElement("name", legislativeBody.Name));
				element.Add(new XElement("name-in-genetive", legislativeBody.NameInGenetive));
				this.Xml.Add(element);
			}
		}

		protected override void Parse()
		{
			this.Subject = this.GetString("title").RemoveWhiteChars();
			this.Number = this.GetString("number");
			this.Description = this.GetString("description");
			this.Date = this.GetDate("date");

			this.CellId = this.GetInt("CellId");
			this.CellName = this.GetString("CellName");
			this.Signature = this.GetString("Signature");
			this.AttachmentNumber = this.GetString("attachment-number");
			this.Department = new LegalActMarkEntity { Id = this.GetInt("department") };
			this.BusinessOwner = new LegalActMarkEntity { Id = this.GetInt("business-owner") };
			this.Redactor = new LegalActMarkEntity { Id = this.GetInt("redactor") };
			this.OldSollalorId = this.GetString("oldSollalorId");
			// Type and LegislativeBody are assigned only when their elements yield data, so
			// otherwise they keep the value they held before this Parse.
			var typeId = GetAttributeId("type");
			if (typeId != null)
			{
				var id = typeId.ToInt();
				this.Type = _provider.GetBy(id);
			}

			if (this.Xml.Element("legislative-body") != null)
			{
				// Two layouts are accepted: a flat element whose own text is the name, read with
				// an empty genitive name, and the nested layout that SetLegislativeBody writes. In
				// either layout a body is built only when some name or the id is present.
				if (this.Xml.Element("legislative-body").Elements().Count() == 0)
				{
					var name = this.GetString("legislative-body");
					var legislativeBodyId = this.GetAttributeId("legislative-body");

					if (!string.IsNullOrEmpty(name) || legislativeBodyId != null)
					{
						LegislativeBody = new LegalActSectionLegislativeBody(legislativeBodyId, name, string.Empty);
					}
				}
				else
				{
					var legislativeBodyId = this.GetAttributeId("legislative-body");
					var name = this.GetString(this.Xml.Element("legislative-body"),
						"name");
					var genetiveName = this.GetString(this.Xml.Element("legislative-body"),
						"name-in-genetive");
					if (!string.IsNullOrEmpty(name) || legislativeBodyId != null || !string.IsNullOrEmpty(genetiveName))
					{
						LegislativeBody = new LegalActSectionLegislativeBody(legislativeBodyId, name, genetiveName);
					}
				}
			}
		}

		/// <summary>
		/// Department, BusinessOwner, Redactor, CellId, CellName and OldSollalorId are not reset, so
		/// they keep their last parsed values after Remove.
		/// </summary>
		protected override void SetDefault()
		{
			this.Number = null;
			this.Date = null;
			this.Type = null;
			this.Subject = null;
			this.LegislativeBody = null;
			this.Description = null;
			this.Signature = null;
			this.AttachmentNumber = null;
		}

		protected override string GetValue(XElement xml, string name)
		{
			// Change reports compare the name and the genitive name joined by one space. For
			// example, "Board" and "of the Board" give "Board of the Board", and a missing element
			// gives a single space.
			if (name.Equals("legislative-body"))
			{
				System.Text.StringBuilder value = new System.Text.StringBuilder();
				value.Append(GetString(xml.Element("legislative-body"), "name"));
				value.Append(" ");
				value.Append(GetString(xml.Element("legislative-body"), "name-in-genetive"));
				return value.ToString();
			}

			return base.GetValue(xml, name);
		}

		protected override string GetPropertyName(string name)
		{
			// Labels for change reports; any element without a case here, such as CellId or
			// department, gets an empty label.
			switch (name)
			{
				case "name":
					return "Nazwa";
				case "name-in-genetive":
					return "Nazwa w dopełniaczu";

				case "title":
					return "Przedmiot sprawy";

				case "number":
					return "Numer";

				case "description":
					return "Opis";

				case "date":
					return "Data";

				case "type":
					return "Typ";

				case "legislative-body":
					return "Organ wydający";
				default:
					return string.Empty;
			}
		}
	}
}

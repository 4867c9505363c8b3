/*
 * Models a mail attachment and its description, and converts both to and from XML.
 * XAttachment.GetXml always writes kind, format, encoding and hash algorithm as attributes. It
 * adds the other attributes and the DaneZalacznika element only when they are non-empty, then
 * nests the XAttachmentDesctiption output. SetXml reads the same names back and touches a property
 * only when its attribute or element is present. XAttachmentDesctiption keeps its fields as one
 * text of "Key|value;" pairs rather than as child elements. The read-only properties build display
 * text from Kind and the description.
 */
namespace Solmeren.OfficeMailbox.Request.Content {
	using Solmeren.Common.Extensions;
	using CommonShared.Extensions;
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.Text;
	using System.Xml.Linq;
	using Solmeren.OfficeMailbox.Common;
	using Solmeren.OfficeMailbox.Security;
	using CommonClasses;
	using CommonShared.Enumerations;

  /// <summary>
  /// Załącznik
  /// </summary>
  public sealed class XAttachment : BaseElement, IRequestElement {
		/// <summary>
		/// Attribute name shared by GetXml and SetXml, so the hash algorithm is written and read
		/// under the same key.
		/// </summary>
		public const string HASH_ALGORITM_NAME = "HashAlgoritm";

    /// <summary>
    /// Rodzaj załącznika
    /// </summary>
    public LegalActType Kind { get; set; }

    /// <summary>
		/// SHA1 załącznika używane dla plików zarchiwizowanych
		/// </summary>
	  public string ShCode { get; set; }

		/// <summary>
		/// Algorytm wyliczenia skrótu załącznika
		/// </summary>
		public HashAlgoritm HashAlgoritm { get; set; }

    /// <summary>
    /// Format pliku w załączniku
    /// </summary>
    public XAttachmentFormat Format { get; set; }

    /// <summary>
    /// Grupa załączników, dla urzędu miasta jest to numer Rady Miasta
    /// </summary>
    public string Group { get; set; }

    /// <summary>
    /// Użyte kodowanie danych załącznika
    /// </summary>
    public XAttachmentEncoding Encoding { get; set; }

    /// <summary>
    /// Nazwa pliku w załączniku
    /// </summary>
    public string FileName { get; set; }

    /// <summary>
    /// Dane załącznika, dla formatu Inny musi być puste
    /// </summary>
    public string FileData { get; set; }

    /// <summary>
    /// Dodatkowy adresat wiadomości. Gmina przekazuje w załączniku do przepisu informację do jakiej inn gminy trafia ostateczny dokument
    /// w Urzędzie Miasta stworzony na bazie wiadomości z załącznikami z gminy.
    /// Domyślnie id i nazwa gminy na platformie PUESC
    /// </summary>
    public string AdditionalReceiver { get; set; }

		/// <summary>
		/// Zwraca tytuł załącznika, lub nazwę pliku
		/// </summary>
		public string GetAttachmentTitleOrFileName {
			get {
				// Falls back to the file name when the title is null or empty: with
				// AttachmentTitle "" and FileName "a.pdf" the result is "a.pdf".
				if (string.IsNullOrEmpty(AttachmentTitle)) return FileName;
				return AttachmentTitle;
			}
		}

		/// <summary>
		/// Tytuł z opisu załącznika
		/// </summary>
		public string DescriptionTitle {
			get {
				// Returns empty rather than null when there is no description, but passes
				// Description.Title through as it is, so the result can still be null.
				if (Description == null) return string.Empty;
				return Description.Title;
			}
		}


		/// <summary>
		/// For NonXmlAttachment this is only the description title, or empty when it is missing.
		/// For other formats it is the text from GetDescriptionWithoutTitle, a space, and the
		/// description title. With no description the result is empty.
		/// </summary>
		public string Title {
			get {
				if (Description != null) {
					if (Format == XAttachmentFormat.NonXmlAttachment) {
						if (Description.Title == null) return string.Empty;
						return Description.Title;
					} else {
						string full = GetDescriptionWithoutTitle;
						if (!string.IsNullOrEmpty(Description.Title)) {
							// Keeps the act details from appearing twice: with full "X Nr 5" and
							// title "X Nr 5 on roads" the title is returned alone, not "X Nr 5 X
							// Nr 5 on roads". An empty title returns full unchanged.
							if (Description.Title.Contains(full)) return Description.Title;
							full += " " + Description.Title;
						}
						return full;
					}
				}
				return string.Empty;
			}
		}

		/// <summary>
		/// Builds "&lt;kind description&gt;[ Nr number][ body in genitive][ date phrase]" and skips
		/// each empty part. Number "12" with body "Rady Miasta" gives "&lt;kind description&gt; Nr
		/// 12 Rady Miasta". The kind description is always included when a description exists.
		/// </summary>
		public string GetDescriptionWithoutTitle {
			get {
				if (Description != null) {
					string full = string.Empty;
					full += Kind.GetDescription();
					if (!string.IsNullOrEmpty(Description.Number)) full += " Nr " + Description.Number;
					if (!string.IsNullOrEmpty(Description.LegislativeBodyGenetive)) full += " " + Description.LegislativeBodyGenetive;
					if (!string.IsNullOrEmpty(Description.Date)) {
						DateTime date = Description.Date.ToDateTime();
						// A date that converts to DateTime.MinValue counts as unreadable and is
						// left out of the text.
						if (date != DateTime.MinValue) {
							full += " " + date.GetDateName("z dnia");
						}
					}
					return full;
				}
				return string.Empty;
			}
		}

    /// <summary>
    /// Opis sys archiwalnego, nie wymagany w gminie
    /// </summary>
    public XAttachmentDesctiption Description { get; set; }

		/// <summary>
		/// Tytuł załącznika. Gminna
		/// </summary>
		public string AttachmentTitle { get; set; }

		/// <summary>
		/// Numer załącznika porządkowy. Gminna.
		/// </summary>
		public string AttachmentNr { get; set; }

    /// <summary>
    /// Enum values are written by name, which matches the name lookups in SetXml. Optional
    /// attributes are omitted when null or empty, so on read SetXml leaves the matching properties
    /// untouched.
    /// </summary>
    public IEnumerable<XElement> GetXml() {
      InitInternalList();
      XElement root = new XElement(S("Zalacznik"));
      root.Add(new XAttribute("rodzajZalacznika", Kind.ToString()));
      root.Add(new XAttribute("format", Format));
      root.Add(new XAttribute("kodowanie", Encoding));
      if (!string.IsNullOrEmpty(FileName)) root.Add(new XAttribute("nazwaPliku", FileName));
      // The file data is a child element, not an attribute, so SetXml reads it with
      // IsExist/GetElement instead of HasAttribute.
      if (!string.IsNullOrEmpty(FileData)) root.Add(new XElement(S("DaneZalacznika"), new XText(FileData)));
      if (!string.IsNullOrEmpty(Group)) root.Add(new XAttribute("Grupa", Group));
      if (!string.IsNullOrEmpty(AdditionalReceiver)) root.Add(new XAttribute("AdditionalReceiver", AdditionalReceiver));
      // Nests the OpisZalacznika element built by XAttachmentDesctiption.GetXml; SetXml looks it
      // up by the same element name.
      if (Description != null) root.Add(Description.GetXml());
			if (!string.IsNullOrEmpty(ShCode)) root.Add(new XAttribute("Sh1Code", ShCode));
			if (!string.IsNullOrEmpty(AttachmentTitle)) root.Add(new XAttribute("AttachmentTitle", AttachmentTitle));
			if (!string.IsNullOrEmpty(AttachmentNr)) root.Add(new XAttribute("AttachmentNr", AttachmentNr));
			// Written unconditionally, so a default HashAlgoritm value still appears in the output
			// and is parsed back by name.
			root.Add(new XAttribute(HASH_ALGORITM_NAME, HashAlgoritm));
			L.Add(root);
      return L;
    }

    /// <summary>
    /// Reverses GetXml. Each property is assigned only when its attribute or element exists, so
    /// reading into an already filled instance keeps any values the XML lacks. Returns this so
    /// callers can cast the BaseElement result.
    /// </summary>
    public BaseElement SetXml(XElement e) {
			if (HasAttribute(e, "rodzajZalacznika")) {
				// If the kind name cannot be resolved, the exception is swallowed and uchwala is
				// used. Format falls back to Other and encoding to URI in the same way.
				try {
					Kind = (LegalActType)typeof(LegalActType).GetEnumByName(GetAttribute(e, "rodzajZalacznika").Value("uchwala"));
				} catch {
					Kind = LegalActType.uchwala;
				}
			}
			if (HasAttribute(e, "format")) {
				try {
					Format = (XAttachmentFormat)typeof(XAttachmentFormat).GetEnumByName(GetAttribute(e, "format").Value("Other"));
				} catch {
					Format = XAttachmentFormat.Other; 
				}
			}
			if (HasAttribute(e, "kodowanie")) {
				try {
					Encoding = (XAttachmentEncoding)typeof(XAttachmentEncoding).GetEnumByName(GetAttribute(e, "kodowanie").Value("URI"));
				} catch {
					Encoding = XAttachmentEncoding.URI;
				}
			}
			if (HasAttribute(e, "nazwaPliku")) FileName = GetAttribute(e, "nazwaPliku").Value();
			if (HasAttribute(e, "Grupa")) {
				// The value is cleared first, so if GetAttribute yields null despite HasAttribute,
				// the property ends up empty instead of keeping its old value. The same pattern
				// repeats for the later optional attributes.
				Group = string.Empty;
				if (GetAttribute(e, "Grupa") != null) Group = GetAttribute(e, "Grupa").Value();
			}
			if (HasAttribute(e, "AdditionalReceiver")) {
				AdditionalReceiver = string.Empty;
				if (GetAttribute(e, "AdditionalReceiver") != null) AdditionalReceiver = GetAttribute(e, "AdditionalReceiver").Value();
			}
			if (HasAttribute(e, "Sh1Code")) {
				ShCode = string.Empty;
				if (GetAttribute(e, "Sh1Code") != null) ShCode = GetAttribute(e, "Sh1Code").Value();
			}
			if (HasAttribute(e, HASH_ALGORITM_NAME)) {
				HashAlgoritm = HashAlgoritm.NONE ;
				// There is no fallback here, unlike for kind, format and encoding. Enum.Parse
				// throws for a name that is not a HashAlgoritm member, and that exception leaves
				// SetXml.
				if (GetAttribute(e, HASH_ALGORITM_NAME) != null) HashAlgoritm = (HashAlgoritm)Enum.Parse(typeof(HashAlgoritm), GetAttribute(e, HASH_ALGORITM_NAME).Value());
			}
			if (IsExist(e, S("DaneZalacznika"))) FileData = GetElement(e, S("DaneZalacznika")).Value();
			// A fresh description object is built on each read, so no field of an earlier
			// Description survives.
			if (IsExist(e, S("OpisZalacznika"))) Description = new XAttachmentDesctiption().SetXml(GetElement(e, S("OpisZalacznika"))) as XAttachmentDesctiption;
			if (HasAttribute(e, "AttachmentTitle")) {
				AttachmentTitle = string.Empty;
				if (GetAttribute(e, "AttachmentTitle") != null) AttachmentTitle = GetAttribute(e, "AttachmentTitle").Value();
			}
			if (HasAttribute(e, "AttachmentNr")) {
				AttachmentNr = string.Empty;
				if (GetAttribute(e, "AttachmentNr") != null) AttachmentNr = GetAttribute(e, "AttachmentNr").Value();
			}
      return this;
    }
	}

	/// <summary>
	/// Opis załącznika
	/// </summary>
	public class XAttachmentDesctiption : BaseElement, IRequestElement {
		/// <summary>
		/// Each field maps to one key of the packed text: Number to Numer,
		/// LegislativeBodyNominative to Organ, LegislativeBodyGenetive to OrganDopelniacz, Date to
		/// Data, Title to Tytul, Id to Id, Description to Opis.
		/// </summary>
		public string Number { get; set; }
		public string LegislativeBodyGenetive { get; set; }
		public string LegislativeBodyNominative { get; set; }
		public string Date { get; set; }
		public string Title { get; set; }
		public string Id { get; set; }
		public string Description { get; set; }

		/// <summary>
		/// Packs the fields into a single text of "Key|value;" pairs. Semicolons inside number,
		/// body, title and description become commas so that they do not split the pair; date
		/// and id are not escaped.
		/// </summary>
		public IEnumerable<XElement> GetXml() {
			InitInternalList();
			XElement root = new XElement(S("OpisZalacznika"));
			string description = string.Empty;
			// Example: Number "1;2" and Title "Roads", with every other field empty, give
			// "Numer|1,2;Tytul|Roads;".
			if (!string.IsNullOrEmpty(Number)) description += "Numer|" + Number.Replace(";", ",") + ";";
			if (!string.IsNullOrEmpty(LegislativeBodyNominative)) description += "Organ|" + LegislativeBodyNominative.Replace(";", ",") + ";";
			if (!string.IsNullOrEmpty(LegislativeBodyGenetive)) description += "OrganDopelniacz|" + LegislativeBodyGenetive.Replace(";", ",") + ";";
			if (!string.IsNullOrEmpty(Date)) description += "Data|" + Date + ";";
			if (!string.IsNullOrEmpty(Title)) description += "Tytul|" + Title.Replace(";", ",") + ";";
			if (!string.IsNullOrEmpty(Id)) description += "Id|" + Id + ";";
			if (!string.IsNullOrEmpty(Description)) description += "Opis|" + Description.Replace(";", ",") + ";";
			// The packed string is the element's only content, so an instance with every field
			// empty yields an empty OpisZalacznika element.
			root.Add(new XText(description));
			L.Add(root);
			return L;
		}

		/// <summary>
		/// Splits the text on ';' and drops empty pieces, then splits each piece on '|'. Pieces
		/// without '|' and unknown keys are ignored. Only the text between the first and second '|'
		/// becomes the value. Fields whose keys are absent keep their previous values.
		/// </summary>
		public BaseElement SetXml(XElement e) {
			string description = e.Value;
			if (!string.IsNullOrEmpty(description)) {
				string[] parts = description.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
				if (parts != null) {
					foreach (string item in parts) {
						string[] data = item.Split(new char[] { '|' });
						if (data != null && data.Length > 1) {
							string part1 = data[0].Trim();
							// Trimming makes " Tytul | Roads " yield key "Tytul" and value
							// "Roads".
							string part2 = data[1].Trim();
							switch (part1) {
								case "Numer":
									Number = part2;
									break;
								case "Organ":
									LegislativeBodyNominative = part2;
									break;
								case "OrganDopelniacz":
									LegislativeBodyGenetive = part2;
									break;
								case "Data":
									Date = part2;
									break;
								case "Tytul":
									Title = part2;
									break;
								case "Id":
									Id = part2;
									break;
								case "Opis":
									Description = part2;
									break;
							}
						}
					}
				}
			}
			return this;
		}
	}
}

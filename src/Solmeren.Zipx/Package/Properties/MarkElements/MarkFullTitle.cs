/*
 * Models the title part of a legal act header: type, date, numbers, issuing bodies, plain and
 * formatted title text, and two footnote lists. The constructor leaves LegislativeBodies and
 * Numbers null until a caller such as Mark assigns them. SetDefaultNumber and GetDefaultNumber
 * dereference Numbers without a check. GetFullTitleText and GetFullTitleHtmlText assemble a
 * one-line title from these parts. The collection classes below hold the footnotes and issuing
 * bodies, and their First property never returns null.
 */
using Solmeren.Common;
using Solmeren.Common.Attributes;
using Solmeren.Common.Enumerations;
using CommonShared;
using Solmeren.Common.Extensions;
using CommonShared.Extensions;
using System;
using System.Linq;
using System.Xml.Linq;
using CommonShared.Enumerations;
using Solmeren.Common.LegalActXml;
using CommonShared.Interfaces;
using Solmeren.Common.LegalActXml.Enumerations;

namespace Solmeren.Zipx.Package.Properties.MarkElements
{
	public class MarkFullTitle : ZipxXmlBase
	{
		public LegalActType Type { get; set; } = LegalActType.none;

		public DateTime Date { get; set; } = DateTime.MinValue;

		/// <summary>
		/// Combines the day of Date with the current clock time by formatting both and parsing the
		/// joined string. An unset date, or any exception while parsing, returns Date unchanged.
		/// </summary>
		public DateTime CurrentDate
		{
			get
			{
				try
				{
					if (Date != DateTime.MinValue)
					{
						string date = Date.ToShortDateStringPL();
						string time = DateTime.Now.ToShortTimeString();

						return (date + " " + time).ToDateTime();
					}
				} catch (Exception)
				{
				}
				return Date;
			}
		}

		public bool Visible { get; set; } = true;

		public string Title { get; set; } = string.Empty;

		public MarkLegislativeBodies LegislativeBodies { get; set; }

		public MarkNumbers Numbers { get; set; }

		public UnitXml TitleXml { get; set; }

		public MarkFullTitleFootnotes TitleFootnotes { get; set; }

		public MarkFullTitleFootnotes LegislativeBodyFootnotes { get; set; }

		public MarkTitles Titles { get; set; }

		public MarkFullTitle() : base()
		{
			TitleFootnotes = new MarkFullTitleFootnotes();
			LegislativeBodyFootnotes = new MarkFullTitleFootnotes();
			TitleXml = new UnitXml();
		}

		/// <summary>
		/// Appends each part only when present: the type description, " Nr " with the default
		/// number, the genitive body, the GetDateName phrase and the title. Line breaks are then
		/// turned into spaces. For example, type T, number 5, body "Rady X" and title "w sprawie Y"
		/// give "T Nr 5 Rady X", then the date phrase, then " w sprawie Y". Any exception yields an
		/// empty string.
		/// </summary>
		public string GetFullTitleText()
		{
			try
			{
				string fullTitle = string.Empty;
				fullTitle += this.Type.GetDescription();

				if (Numbers != null && Numbers.Count() > 0 && !string.IsNullOrEmpty(Numbers.GetNumberText(MarkNumberType.Default)))
				{
					fullTitle += " Nr " + Numbers.GetNumberText(MarkNumberType.Default);
				}

				if (LegislativeBodies != null && LegislativeBodies.First != null)
				{
					fullTitle += (" " + LegislativeBodies.First.Genetive);
				}

				if (Date != DateTime.MinValue)
				{
					fullTitle += Date.GetDateName(" z dnia");
				}

				if (!string.IsNullOrEmpty(Title))
				{
					fullTitle += " " + Title;
				}

				return fullTitle.Replace("\r\n", " ").Replace("\n", " ");
			}
			catch (Exception ex)
			{
			}
			return string.Empty;

		}

		/// <summary>
		/// Uses the same parts as GetFullTitleText but puts the body before the number. The type is
		/// bold, the body sits in a dark blue span and the title is in italics.
		/// </summary>
		public string GetFullTitleHtmlText()
		{
			try
			{
				string fullTitle = string.Empty;
				fullTitle += "<b>" + this.Type.GetDescription() + "</b>";

				if (LegislativeBodies != null && LegislativeBodies.First != null)
				{
					fullTitle += (" <span style='color: DarkBlue;'>" + LegislativeBodies.First.Genetive + "</span>");
				}

				if (Numbers != null && Numbers.Count() > 0 && !string.IsNullOrEmpty(Numbers.GetNumberText(MarkNumberType.Default)))
				{
					fullTitle += " Nr " + Numbers.GetNumberText(MarkNumberType.Default);
				}

				if (Date != DateTime.MinValue)
				{
					fullTitle += Date.GetDateName(" z dnia");
				}

				if (!string.IsNullOrEmpty(Title))
				{
					fullTitle += " <i>" + Title + "</i>";
				}

				return fullTitle.Replace("\r\n", " ").Replace("\n", " ");
			}
			catch (Exception ex)
			{
			}
			return string.Empty;

		}

		/// <summary>
		/// Overwrites the Default number in place, or adds one when none exists.
		/// </summary>
		public void SetDefaultNumber(string number)
		{
			var defaultNumber = Numbers.Default;
			if (defaultNumber.IsNotNull())
			{
				defaultNumber.Number = number;
			}
			else
			{
				Numbers.Add(MarkNumberType.Default, number);
			}
		}

		/// <summary>
		/// Returns an empty string when there is no Default entry or its Number is null.
		/// </summary>
		public string GetDefaultNumber()
		{
			var defaultNumber = Numbers.Default;
			if (defaultNumber.IsNotNull() && defaultNumber.Number.IsNotNull())
			{
				return defaultNumber.Number;
			}
			return string.Empty;
		}

		/// <summary>
		/// Replaces all bodies with this single one, creating the collection first if needed.
		/// </summary>
		public void SetLegislativeBody(string nominative, string genetive)
		{
			if (LegislativeBodies.IsNull())
			{
				LegislativeBodies = new MarkLegislativeBodies();
			}

			LegislativeBodies.Clear();
			LegislativeBodies.Add(nominative, genetive);
		}

		public string GetLegislativeBodyNameGenetive()
		{
			if (LegislativeBodies.IsNotNull() && LegislativeBodies.First.IsNotNull())
			{
				return LegislativeBodies.First.Genetive;
			}

			return string.Empty;
		}

		public string GetLegislativeBodyNameNominative()
		{
			if (LegislativeBodies.IsNotNull() && LegislativeBodies.First.IsNotNull())
			{
				return LegislativeBodies.First.Nominative;
			}

			return string.Empty;
		}

		public override string ToString()
		{
			return GetFullTitleText();
		}

		protected override XName N(string localName)
		{
			return Get(localName, "mark");
		}
	}

	/// <summary>
	/// Add appends a footnote and returns the collection so calls can be chained.
	/// ImportPreviousVersionXml loads every child element as a footnote.
	/// </summary>
	public class MarkFullTitleFootnotes : ZipxXmlBaseCollection<MarkFullTitleFootnote>
	{
		public MarkFullTitleFootnotes() : base()
		{
		}

		protected override void ImportPreviousVersionXml(XElement xml)
		{
			if (xml != null)
			{
				var elements = xml.Elements();
				foreach (var items in elements)
				{
					MarkFullTitleFootnote item = new MarkFullTitleFootnote();
					item.LoadXml(items);
					list.Add(item);
				}
			}
		}

		protected override XName N(string localName)
		{
			return Get(localName, "mark");
		}

		public MarkFullTitleFootnotes Add(string id, string number)
		{
			MarkFullTitleFootnote footnote = new MarkFullTitleFootnote() { Id = id, Number = number };
			list.Add(footnote);
			return this;
		}
	}

	[IdPropertyVisibility(true)]
	public class MarkFullTitleFootnote : ZipxXmlBase
	{
		public string Number { get; set; }

		protected override void ImportPreviousVersionXml(XElement xml)
		{
		}

		protected override XName N(string localName)
		{
			return Get(localName, "mark");
		}

		public MarkFullTitleFootnote() : base()
		{
		}
	}

	public class MarkLegislativeBodies : ZipxXmlBaseCollection<MarkLegislativeBody>
	{
		public MarkLegislativeBodies() : base()
		{
		}

		protected override void ImportPreviousVersionXml(XElement xml)
		{
			if (xml != null)
			{
				var elements = xml.Elements();
				foreach (var items in elements)
				{
					MarkLegislativeBody item = new MarkLegislativeBody();
					item.LoadXml(items);
					list.Add(item);
				}
			}
		}

		protected override XName N(string localName)
		{
			return Get(localName, "mark");
		}

		/// <summary>
		/// Never returns null: an empty list yields a new blank body that is not stored, so changes
		/// made to it are lost. SetLegalActMark checks Count before editing First for this reason.
		/// </summary>
		[PropertyVisibility(false)]
		public MarkLegislativeBody First
		{
			get
			{
				if (list != null)
				{
					if (list.Count > 0)
					{
						return list[0];
					}
				}

				return new MarkLegislativeBody() { Genetive = string.Empty, Nominative = string.Empty };
			}
		}

		public MarkLegislativeBodies Add(string nominative, string genetive)
		{
			MarkLegislativeBody legislativeBody = new MarkLegislativeBody() { Genetive = genetive, Nominative = nominative };
			list.Add(legislativeBody);
			return this;
		}

		/// <summary>
		/// Null items are ignored.
		/// </summary>
		public MarkLegislativeBodies Add(MarkLegislativeBody item)
		{
			if (item != null)
			{
				list.Add(item);
			}
			return this;
		}
	}

	public class MarkLegislativeBody : ZipxXmlBase
	{
		private const string NOMINATIVE = "nominative";
		private const string GENETIVE = "genetive";
		private const string LEGISLATIVE_BODY = "legislative-body";
		public string Nominative { get; set; }
		public string Genetive { get; set; }
		public bool IsDefault { get; set; }

		/// <summary>
		/// Reads the names from the "nominative" and "genetive" attributes; IsDefault is not set
		/// here.
		/// </summary>
		protected override void ImportPreviousVersionXml(XElement xml)
		{
			if (xml != null)
			{
				Nominative = xml.Attribute(NOMINATIVE).Value();
				Genetive = xml.Attribute(GENETIVE).Value();
			}
		}

		protected override XName N(string localName)
		{
			return Get(localName, "mark");
		}

		public MarkLegislativeBody() : base()
		{
		}
	}
}

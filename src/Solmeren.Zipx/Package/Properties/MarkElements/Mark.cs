/*
 * Holds the metadata header of a legal act and converts it to and from a "metryka" XML element.
 * The constructors make sure FullTitle, its Numbers and its LegislativeBodies exist, because
 * MarkFullTitle's own constructor leaves the last two null. With them in place, calls such as
 * SetDefaultNumber and LegislativeBodies.Add need no null checks. GetMarkXml writes status, type,
 * number, date, visibility, issuing body and title, and SetLegalActMark reads the same attribute
 * names back into Status and FullTitle. The other methods look up or delete title footnotes, build
 * a default package file name and check that an issuing body name is present.
 */
using Solmeren.Common;
using Solmeren.Common.Attributes;
using Solmeren.Common.Enumerations;
using Solmeren.Common.Enumerations.LegalAct;
using Solmeren.Common.Extensions;
using Solmeren.Common.LegalActXml;
using Solmeren.Common.LegalActXml.Enumerations;
using Solmeren.Zipx.Package.RootElements;
using CommonShared;
using CommonShared.Enumerations;
using CommonShared.Extensions;
using System;
using System.Linq;
using System.Xml.Linq;

namespace Solmeren.Zipx.Package.Properties.MarkElements
{
	public partial class Mark : ZipxXmlBase
	{
		public DateTime DocDate { get; set; }

		public LegalActDocumentType DocType { get; set; }

		public bool MustByPublishedInJournal { get; set; }

		public bool LocalLaw { get; set; }

		public LegalActSource Source { get; set; }

		public LegalActGlobalStatus GlobalStatus { get; set; }

		public bool IsFrozen { get; set; }

		public bool IsSigned { get; set; }

		public bool IsSignedPartial { get; set; }

		public string Location { get; set; }

		public LegalActStatus Status { get; set; }

		[PropertyVisibility(false)]
		public string StatusText { get => Status.GetCategory(); }

		/// <summary>
		/// True when the act is frozen or fully signed; IsSignedPartial on its own does not lock
		/// it.
		/// </summary>
		[PropertyVisibility(false)]
		public bool IsLocked { get => IsFrozen || IsSigned; }

		public MarkModifications Modifications { get; set; }

		public MarkBinding Binding { get; set; }

		public MarkJournal Journal { get; set; }

		public MarkStatuses Statuses { get; set; }

		public MarkFullTitle FullTitle { get; set; }

		public MarkFullTitle ConsolidationMark { get; set; }

		public MarkKeywords Keywords { get; set; }

		public MarkCollections Collections { get; set; }

		public MarkConcerned Concerned { get; set; }

		public MarkCategory Category { get; set; }

		public string SollalorLegalActId { get; set; }

		public string SollalorLegalActGuid { get; set; }

		public string WordDirectory { get; set; }

		public string TemplateName { get; set; }
		public string TemplateNumber { get; set; }

		protected override bool IsMainElement => true;

		/// <summary>
		/// MarkFullTitle's constructor creates only the footnote lists and TitleXml, so Numbers and
		/// LegislativeBodies are created here. Each part is created only while it is still null.
		/// </summary>
		public Mark() : base()
		{
			Modifications = new MarkModifications();
			if (FullTitle.IsNull())
			{
				FullTitle = new MarkFullTitle();
			}
			if (FullTitle.Numbers.IsNull())
			{
				FullTitle.Numbers = new MarkNumbers();
			}
			if (FullTitle.LegislativeBodies.IsNull())
			{
				FullTitle.LegislativeBodies = new MarkLegislativeBodies();
			}
		}

		/// <summary>
		/// Runs the parameterless constructor first so the default tree exists, then hands the
		/// element to LoadXml.
		/// </summary>
		public Mark(XElement xml)
			: this()
		{
			LoadXml(xml);
		}

		/// <summary>
		/// The body pair is appended to the empty collection created by this(), so it becomes
		/// LegislativeBodies.First, which is the body GetMarkXml writes.
		/// </summary>
		public Mark(LegalActType type,
			LegalActStatus status,
			DateTime date,
			string number,
			string legislativeBodyNominative,
			string legislativeBodyGenetive,
			string title,
			bool visible)
			: this()
		{
			FullTitle.Type = type;
			Status = status;
			FullTitle.Date = date;
			// Relies on the Numbers collection created by this(); SetDefaultNumber updates an
			// existing Default entry or adds a new one.
			FullTitle.SetDefaultNumber(number);
			FullTitle.LegislativeBodies.Add(legislativeBodyNominative, legislativeBodyGenetive);
			FullTitle.Title = title;
			FullTitle.Visible = visible;
		}

		protected override XName N(string localName)
		{
			return Get(localName, "mark");
		}

		/// <summary>
		/// The issuing body is written twice. The attributes hold the genitive in "organ-wydajacy"
		/// and the nominative in "organ-wydajacy-m". A child "organ-wydajacy" element holds the
		/// genitive as text and the nominative in "w-mianowniku". LegislativeBodies.First returns a
		/// blank placeholder for an empty list, so a header without a body writes empty strings.
		/// </summary>
		public XElement GetMarkXml()
		{
			return new XElement(RootElements.Common.NamespaceHelper.N("metryka"),
				new XAttribute("id", string.Empty.GenerateId()),
				new XAttribute("status-aktu", Status.GetDescription()),
				new XAttribute("nazwa", FullTitle.Type.GetElementName()),
				new XAttribute("numer", FullTitle.GetDefaultNumber()),
				new XAttribute("opis-typu", FullTitle.Type.GetDescription()),
				new XAttribute("data", (new XmlDateTime(FullTitle.Date, false)).Value),
				new XAttribute("widoczny", FullTitle.Visible ? VisibilityAttribute.GetValue(BooleanValues.True) : VisibilityAttribute.GetValue(BooleanValues.False)),
				new XAttribute("organ-wydajacy", FullTitle.LegislativeBodies.First.IsNotNull() ? FullTitle.LegislativeBodies.First.Genetive : string.Empty),
				new XAttribute("organ-wydajacy-m", FullTitle.LegislativeBodies.First.IsNotNull() ? FullTitle.LegislativeBodies.First.Nominative : string.Empty),
				new XElement(RootElements.Common.NamespaceHelper.N("organ-wydajacy"),
					new XAttribute("id", string.Empty.GenerateId()),
					new XAttribute("glowny", MainAttribute.GetValue(BooleanValues.True)),
					new XAttribute("w-mianowniku", FullTitle.LegislativeBodies.First.IsNotNull() ? FullTitle.LegislativeBodies.First.Nominative : string.Empty),
					new XText(FullTitle.LegislativeBodies.First.IsNotNull() ? FullTitle.LegislativeBodies.First.Genetive : string.Empty)),
					getXmlTitle()
				);
		}

		/// <summary>
		/// Formatted TitleXml takes precedence. Only when it has no formatting is the plain Title
		/// split on CRLF, vertical tab or LF, with an empty "nl" element between pieces. For
		/// example, "w sprawie\nzmian" gives the text "w sprawie", an nl element, then "zmian".
		/// StringSplitOptions.None keeps empty pieces, so a blank line produces two nl elements.
		/// With neither source, the element carries only its id.
		/// </summary>
		private XElement getXmlTitle()
		{
			XElement titleXml = new XElement(RootElements.Common.NamespaceHelper.N("tytul"), new XAttribute("id", string.Empty.GenerateId()));

			if (FullTitle.TitleXml.IsNotNull() && FullTitle.TitleXml.Xml.IsNotNull() && FullTitle.TitleXml.HasFormatting())
			{
				titleXml.Add(FullTitle.TitleXml.Xml.Nodes());
			} else if (!string.IsNullOrEmpty(FullTitle.Title))
			{
				string[] temp = FullTitle.Title.Split(new string[] { "\r\n", "\v", "\n" }, StringSplitOptions.None);
				for (int i = 0; i < temp.Length; i++)
				{
					string text = temp[i];
					titleXml.Add(new XText(text));
					if (i < temp.Length - 1)
					{
						titleXml.Add(new XElement(RootElements.Common.NamespaceHelper.N("nl")));
					}
				}
			}

			return titleXml;
		}

		/// <summary>
		/// Passes false to getEmptyLegalAct; GetEmptyLegalActWithNamespaces passes true to the same
		/// builder.
		/// </summary>
		public XElement GetEmptyLegalAct()
		{
			return getEmptyLegalAct(false);
		}

		public XElement GetEmptyLegalActWithNamespaces()
		{
			return getEmptyLegalAct(true);
		}

		/// <summary>
		/// Reads back attributes written by GetMarkXml. A null mark resets the header to defaults:
		/// Undefined status, uchwala type, today's date, an empty number, the body
		/// "Rada"/"Rady" and the title "w sprawie ".
		/// </summary>
		public void SetLegalActMark(XElement mark)
		{
			if (mark.IsNotNull())
			{
				// Parsed by description, the inverse of the GetDescription call used for
				// "status-aktu" in GetMarkXml.
				Status = mark.Attribute("status-aktu").Value().GetEnumByDescription<LegalActStatus>();

				if (FullTitle == null)
				{
					FullTitle = new MarkFullTitle();
				}
				FullTitle.Visible = mark.Attribute("widoczny").Value().ToBool();
				// An element name that matches no LegalActType falls back to
				// default(LegalActType).
				FullTitle.Type = System.EnumExtensions.GetEnumByElementName<LegalActType>(mark.Attribute("nazwa").Value(), default(LegalActType));
				FullTitle.Date = (new XmlDateTime(mark.Attribute("data").Value())).Date;

				if (FullTitle.Numbers == null)
				{
					FullTitle.Numbers = new MarkNumbers();
				}

				// Only the Default number is overwritten or added; numbers of other types are left
				// as they were.
				MarkNumber number = FullTitle.Numbers.GetNumber(MarkNumberType.Default);
				if (number != null)
				{
					number.Number = mark.Attribute("numer").Value();
				}
				else
				{
					FullTitle.Numbers.Add(MarkNumberType.Default, mark.Attribute("numer").Value());
				}

				if (FullTitle.LegislativeBodies == null)
				{
					FullTitle.LegislativeBodies = new MarkLegislativeBodies();
				}

				// An empty list gets one body built from the two attributes. Otherwise only the
				// first body is overwritten, so any further bodies survive a reload.
				if (FullTitle.LegislativeBodies.Count() == 0)
				{
					FullTitle.LegislativeBodies.Add(mark.Attribute("organ-wydajacy-m").Value(), mark.Attribute("organ-wydajacy").Value());
				} else
				{
					var first = FullTitle.LegislativeBodies.First;
					if (first.IsNotNull())
					{
						first.Genetive = mark.Attribute("organ-wydajacy").Value();
						first.Nominative = mark.Attribute("organ-wydajacy-m").Value();
					}
				}

				// Takes the first child whose local name is "tytul", whatever its namespace; null
				// is passed when there is none.
				setXmlTitle(mark.Elements().Where(x => x.Name.LocalName == "tytul").FirstOrDefault());

			} else
			{
				Status = LegalActStatus.Undefined;

				if (FullTitle == null)
				{
					FullTitle = new MarkFullTitle();
				}
				FullTitle.Visible = true;
				FullTitle.Type = LegalActType.uchwala;
				FullTitle.Date = DateTime.Now;

				if (FullTitle.Numbers == null)
				{
					FullTitle.Numbers = new MarkNumbers();
				}

				FullTitle.SetDefaultNumber(string.Empty);

				if (FullTitle.LegislativeBodies == null)
				{
					FullTitle.LegislativeBodies = new MarkLegislativeBodies();
				}

				// Existing bodies are kept; the default pair is added only to an empty list.
				if (FullTitle.LegislativeBodies.Count() == 0)
				{
					FullTitle.LegislativeBodies.Add("Rada", "Rady");
				}

				FullTitle.Title = "w sprawie ";
			}
		}

		public MarkFullTitleFootnote GetCustomFootnote(string id)
		{
			if (id.StartsWith("fnote://"))
			{
				id = id.Replace("fnote://", "");
			}

			if (FullTitle.IsNotNull())
			{

				if (FullTitle.LegislativeBodyFootnotes.IsNotNull())
				{
					var found = FullTitle.LegislativeBodyFootnotes.Where(x => x.Id.ToLower() == id.ToLower());
					if (found.IsNotNull() && found.Count() > 0)
					{
						return found.First();
					}
				}

				if (FullTitle.TitleFootnotes.IsNotNull())
				{
					var found = FullTitle.TitleFootnotes.Where(x => x.Id.ToLower() == id.ToLower());
					if (found.IsNotNull() && found.Count() > 0)
					{
						return found.First();
					}
				}

			}
			return null;
		}

		/// <summary>
		/// Removes the first case-insensitive match from each footnote list, so one id can delete
		/// up to two footnotes. Unlike GetCustomFootnote, the id is used exactly as given.
		/// </summary>
		public void RemoveCustomFootnote(string id)
		{
			if (FullTitle.IsNotNull())
			{

				if (FullTitle.LegislativeBodyFootnotes.IsNotNull())
				{
					var found = FullTitle.LegislativeBodyFootnotes.Where(x => x.Id.ToLower() == id.ToLower());
					if (found.IsNotNull() && found.Count() > 0)
					{
						FullTitle.LegislativeBodyFootnotes.Remove(found.First());
					}
				}

				if (FullTitle.TitleFootnotes.IsNotNull())
				{
					var found = FullTitle.TitleFootnotes.Where(x => x.Id.ToLower() == id.ToLower());
					if (found.IsNotNull() && found.Count() > 0)
					{
						FullTitle.TitleFootnotes.Remove(found.First());
					}
				}

			}
		}

		/// <summary>
		/// Joins the type description, number and date with dots. Slashes are stripped from the
		/// number, a missing number becomes "Projekt", and an unset date (DateTime.MinValue) is
		/// replaced by today. For example, type description T with no number gives
		/// "T.Projekt.&lt;today&gt;.zipx".
		/// </summary>
		public string GetPredefinedZipxFileName(bool addExtension = true)
		{
			string fileName = FullTitle.Type.GetDescription();
			if (!string.IsNullOrEmpty(FullTitle.GetDefaultNumber()))
			{
				fileName += "." + FullTitle.GetDefaultNumber().RemoveSlashes();
			} else
			{
				fileName += ".Projekt";
			}

			if (FullTitle.Date != DateTime.MinValue)
			{
				fileName += ("." + FullTitle.Date.ToShortDateStringPL());
			} else
			{
				fileName += ("." + DateTime.Now.ToShortDateStringPL());
			}

			if (addExtension) { 
				fileName += ".zipx";
			}

			return fileName;
		}

		/// <summary>
		/// Requires a FullTitle and a non-empty genitive body name; an empty body list fails
		/// because First then returns a blank placeholder.
		/// </summary>
		public bool IsValid()
		{
			return FullTitle.IsNotNull() && FullTitle.GetLegislativeBodyNameGenetive().IsNotNullOrEmpty();
		}
	}
}

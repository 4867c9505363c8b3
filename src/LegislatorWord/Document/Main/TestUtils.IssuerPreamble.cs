/*
 * Builds five structure-element definitions, one per method, for parts of an official document:
 * the issuing body, a text-type or publication line, a preamble, a metric text and the document
 * content. Each method creates a StructureElement bound to the passed DocumentGroup and sets its
 * element type and recognition regexes. It then lists the elements that may follow it, some gated
 * by document type or parent type, and sets paragraph formatting and how the element appears in
 * the document and in the tree. Only at the end is the element registered with
 * AddStructureElement. Regex patterns, document-type symbols and documentTypeSpacing come from
 * static members of the partial TestUtils class, and follow-on elements are named only by symbol
 * strings.
 */
using System.Collections.Generic;
using LegislatorWord.DocTree.Logic;
using LegislatorWord.DocTree.Logic.Paragraph;
namespace LegislatorWord.Document.Main
{
	public static partial class TestUtils
	{
		/// <summary>
		/// Defines "organWydajacy" as an attribute-type root element whose matched text is stored
		/// in the attribute "organ_wydajacy" and re-emitted in upper case, centred, with 12 points
		/// of space before and after.
		/// </summary>
		public static void OrganWydajacy(LegislatorWord.DocTree.Logic.DocumentGroup docType)
		{
			LegislatorWord.DocTree.Logic.StructureElement structureElement = new LegislatorWord.DocTree.Logic.StructureElement("organWydajacy", "organ wydający", docType);
			structureElement.ElemType = StructureElement.StructureElementType.attr;
			// Marks the element to be saved in the user settings file as a document-type
			// attribute, in addition to being recognised in the text.
			structureElement.SaveInUserSettingsFileAsDocumentTypeAttribute = true;
			structureElement.SemanticError = false;
			structureElement.NotCreateAttributeIfHasParent = true;
			structureElement.MainRootElement = true;
			// Formatting is limited to the four document types held in the uchwalaSmb,
			// zarzadzenieSmb, obwieszczenieSmb and rozporzadzenieSmb fields; in other document
			// types the element is recognised but not formatted.
			structureElement.FormatOnlyInDocumentTypes = new List<string>(new string[4] { uchwalaSmb, zarzadzenieSmb, obwieszczenieSmb, rozporzadzenieSmb });
			// Six regexes are added, one per pattern field; every one writes its match into the
			// same "organ_wydajacy" attribute through a single attr-typed value part, so all six
			// produce the same attribute.
			structureElement.AddRegEx(new LegislatorWord.DocTree.Logic.RegularExpression(organWydajacyRada, new RegExAttribute("organ_wydajacy", new List<IPartOfAttributeValue>
			{
				new PartOfAttributeValue(PartOfAttributeValue.PartOfAttributeValueType.attr)
			}, true)));
			structureElement.AddRegEx(new LegislatorWord.DocTree.Logic.RegularExpression(organWydajacyZarzad, new RegExAttribute("organ_wydajacy", new List<IPartOfAttributeValue>
			{
				new PartOfAttributeValue(PartOfAttributeValue.PartOfAttributeValueType.attr)
			}, true)));
			structureElement.AddRegEx(new LegislatorWord.DocTree.Logic.RegularExpression(organWydajacyKomisja, new RegExAttribute("organ_wydajacy", new List<IPartOfAttributeValue>
			{
				new PartOfAttributeValue(PartOfAttributeValue.PartOfAttributeValueType.attr)
			}, true)));
			structureElement.AddRegEx(new LegislatorWord.DocTree.Logic.RegularExpression(organWydajacySejmik, new RegExAttribute("organ_wydajacy", new List<IPartOfAttributeValue>
			{
				new PartOfAttributeValue(PartOfAttributeValue.PartOfAttributeValueType.attr)
			}, true)));
			structureElement.AddRegEx(new LegislatorWord.DocTree.Logic.RegularExpression(organWydajacyWojewoda, new RegExAttribute("organ_wydajacy", new List<IPartOfAttributeValue>
			{
				new PartOfAttributeValue(PartOfAttributeValue.PartOfAttributeValueType.attr)
			}, true)));
			structureElement.AddRegEx(new LegislatorWord.DocTree.Logic.RegularExpression(organWydajacyPozostale, new RegExAttribute("organ_wydajacy", new List<IPartOfAttributeValue>
			{
				new PartOfAttributeValue(PartOfAttributeValue.PartOfAttributeValueType.attr)
			}, true)));
			// The first follow-on rule offers "dataDokumentu" or "przedmiotRegulacji" together,
			// but only in five document types; OBWIESZCZENIE and ROZSTRZYG_NADZ are absent from
			// this list.
			INextElement nextElement = new NextElement(new List<string>
			{
				"dataDokumentu",
				"przedmiotRegulacji"
			});
			nextElement.AddCondition(new Condition(Condition.ConditionType.isDocumentType, new List<string>
			{
				"UCHWAŁA",
				"ZARZĄDZENIE",
				"ROZPORZĄDZENIE",
				"POSTANOWIENIE",
				"KOMUNIKAT"
			}));
			structureElement.AddNextElement(nextElement);
			// "dataDokumentu" as a new element with the last flag set to true, unlike every later
			// newElement rule here; its condition covers seven document types, including
			// OBWIESZCZENIE and ROZSTRZYG_NADZ.
			nextElement = new NextElement(NextElement.NextElementType.newElement, "dataDokumentu", StructureElement.Levels.zero, StructureElement.CountingTypes.newValue, true);
			nextElement.AddCondition(new Condition(Condition.ConditionType.isDocumentType, new List<string>
			{
				"UCHWAŁA",
				"ROZSTRZYG_NADZ",
				"ZARZĄDZENIE",
				"ROZPORZĄDZENIE",
				"OBWIESZCZENIE",
				"POSTANOWIENIE",
				"KOMUNIKAT"
			}));
			structureElement.AddNextElement(nextElement);
			// For ROZSTRZYG_NADZ alone, a wider candidate list of six symbols applies, which
			// reaches from the date through to the justification text.
			nextElement = new NextElement(new List<string>
			{
				"dataDokumentu",
				"podstawaPrawna",
				"stwierdzenieNiewaznosci",
				"rozstrzygniecie",
				"uzasadnienie",
				"trescUzasadnienia"
			});
			nextElement.AddCondition(new Condition(Condition.ConditionType.isDocumentType, new List<string> { "ROZSTRZYG_NADZ" }));
			structureElement.AddNextElement(nextElement);
			// These two rules carry no condition, so "przedmiotRegulacji" and "dataDokumentu" are
			// offered as followers in any document type.
			nextElement = new NextElement(NextElement.NextElementType.newElement, "przedmiotRegulacji", StructureElement.Levels.zero, StructureElement.CountingTypes.newValue, false);
			structureElement.AddNextElement(nextElement);
			nextElement = new NextElement(NextElement.NextElementType.newElement, "dataDokumentu", StructureElement.Levels.zero, StructureElement.CountingTypes.newValue, false);
			structureElement.AddNextElement(nextElement);
			// "podstawaPrawna" may follow in six document types; compared with the list for
			// "dataDokumentu", KOMUNIKAT is left out.
			nextElement = new NextElement(NextElement.NextElementType.newElement, "podstawaPrawna", StructureElement.Levels.zero, StructureElement.CountingTypes.newValue, false);
			nextElement.AddCondition(new Condition(Condition.ConditionType.isDocumentType, new List<string>
			{
				"UCHWAŁA",
				"ROZSTRZYG_NADZ",
				"ZARZĄDZENIE",
				"ROZPORZĄDZENIE",
				"OBWIESZCZENIE",
				"POSTANOWIENIE"
			}));
			structureElement.AddNextElement(nextElement);
			// Both annex-title rules use nextEnterElementOfElem and apply only when the first
			// parent is "zalacznik" or "zalacznik_zalacznika". The paragraph-title variant is
			// added before the plain title variant.
			nextElement = new NextElement(NextElement.NextElementType.nextEnterElementOfElem, "zalacznik_tytulParagrafowy", StructureElement.Levels.zero, StructureElement.CountingTypes.newValue, false);
			nextElement.AddCondition(new Condition(Condition.ConditionType.hasFirstParentOfType, new List<string> { "zalacznik", "zalacznik_zalacznika" }));
			structureElement.AddNextElement(nextElement);
			nextElement = new NextElement(NextElement.NextElementType.nextEnterElementOfElem, "zalacznik_tytul", StructureElement.Levels.zero, StructureElement.CountingTypes.newValue, false);
			nextElement.AddCondition(new Condition(Condition.ConditionType.hasFirstParentOfType, new List<string>
			{
				"zalacznik",
				"zalacznik_zalacznika"
			}));
			structureElement.AddNextElement(nextElement);
			// "trescDokumentu" is offered only for the document types listed in the shared
			// textOfDocument member.
			nextElement = new NextElement(NextElement.NextElementType.newElement, "trescDokumentu", StructureElement.Levels.zero, StructureElement.CountingTypes.newValue, false);
			nextElement.AddCondition(new Condition(Condition.ConditionType.isDocumentType, textOfDocument));
			structureElement.AddNextElement(nextElement);
			structureElement.Paragraph_Alignment = new Paragraph_Alignment(Paragraph_Alignment.AlignmentType.center);
			structureElement.SpaceBefore = 12f;
			structureElement.SpaceAfter = 12f;
			// Paragraph format: constructor flags true,false, full upper case, and the spacing
			// shared through documentTypeSpacing.
			IRangeFormat rangeFormat = new RangeFormat(true, false);
			rangeFormat.UpperCase = RangeFormat.UpperCaseType.all;
			rangeFormat.Spacing = documentTypeSpacing;
			structureElement.FormatOfParagraph = rangeFormat;
			structureElement.DisplaySymbol = "organ wydający";
			IParagraphRange paragraphRange = new LegislatorWord.DocTree.Logic.Paragraph.ParagraphRange();
			// Document output is one range holding the "organ_wydajacy" attribute, typed
			// defaultValueIfValueNotExists. The flag set on the next lines stops an extra
			// paragraph from being created when that value is empty.
			IParagraphElement paragraphElement = new ParagraphElement("organ_wydajacy", LegislatorWord.DocTree.Logic.Paragraph.ParagraphElementType.ParElemType.defaultValueIfValueNotExists);
			paragraphRange.AddParElem(paragraphElement);
			paragraphElement.NotCreateNextEnterOfManyParagraphsIfPargraphElementIsEmpty = true;
			// The range gets its own RangeFormat with the same settings as FormatOfParagraph, so
			// the emitted value is upper-cased with the same spacing.
			paragraphRange.Format = new RangeFormat(true, false);
			paragraphRange.Format.UpperCase = RangeFormat.UpperCaseType.all;
			paragraphRange.Format.Spacing = documentTypeSpacing;
			structureElement.DocDisplayValue.Add(paragraphRange);
			// In the tree, the element is shown by its attr1 value rather than by a display
			// symbol.
			paragraphRange = new LegislatorWord.DocTree.Logic.Paragraph.ParagraphRange();
			paragraphRange.AddParElem(new ParagraphElement(LegislatorWord.DocTree.Logic.Paragraph.ParagraphElementType.ParElemType.attr1));
			structureElement.TreeDisplayValue = paragraphRange;
			docType.AddStructureElement(structureElement);
		}

		/// <summary>
		/// Defines "rodzajTekstu_publikacja" as a simple-value root element without formatting. It
		/// is recognised by either the publikacja or the rodzajTekstu regex, centred, and has no
		/// extra space before or after.
		/// </summary>
		public static void TekstPublikacja(LegislatorWord.DocTree.Logic.DocumentGroup docType)
		{
			LegislatorWord.DocTree.Logic.StructureElement structureElement = new LegislatorWord.DocTree.Logic.StructureElement("rodzajTekstu_publikacja", "rodzaj tekstu i publikacja", docType);
			structureElement.ElemType = StructureElement.StructureElementType.value_simple;
			structureElement.NotCreateAttributeIfHasParent = true;
			structureElement.WithoutFormatting = true;
			structureElement.SemanticError = false;
			structureElement.AddRegEx(new LegislatorWord.DocTree.Logic.RegularExpression(publikacja));
			structureElement.MainRootElement = true;
			structureElement.AddRegEx(new LegislatorWord.DocTree.Logic.RegularExpression(rodzajTekstu));
			// A sameElement rule with CountingTypes.plus lets consecutive paragraphs of this kind
			// repeat the element.
			structureElement.AddNextElement(new NextElement(NextElement.NextElementType.sameElement, StructureElement.Levels.zero, StructureElement.CountingTypes.plus, false));
			structureElement.Paragraph_Alignment = new Paragraph_Alignment(Paragraph_Alignment.AlignmentType.center);
			// "przedmiotRegulacji" is set as the base next-enter element symbol, so that symbol is
			// what this element points to for the next Enter.
			structureElement.BaseNextEnterElementSymbol = "przedmiotRegulacji";
			structureElement.SpaceBefore = 0f;
			structureElement.SpaceAfter = 0f;
			structureElement.DisplaySymbol = "tekst_publikacja";
			IParagraphRange paragraphRange = new LegislatorWord.DocTree.Logic.Paragraph.ParagraphRange();
			paragraphRange = new LegislatorWord.DocTree.Logic.Paragraph.ParagraphRange();
			// The tree label comes from DisplaySymbol, so the node reads "tekst_publikacja".
			paragraphRange.AddParElem(new ParagraphElement(LegislatorWord.DocTree.Logic.Paragraph.ParagraphElementType.ParElemType.elemDisplaySymbol));
			structureElement.TreeDisplayValue = paragraphRange;
			docType.AddStructureElement(structureElement);
		}

		/// <summary>
		/// Defines "preambula" as an attribute-type root element matched by the dowolnyTekst regex.
		/// It is left aligned with 12 points before and after, and "przedmiotRegulacji" is its base
		/// next-enter symbol.
		/// </summary>
		public static void Preambula(LegislatorWord.DocTree.Logic.DocumentGroup docType)
		{
			LegislatorWord.DocTree.Logic.StructureElement structureElement = new LegislatorWord.DocTree.Logic.StructureElement("preambula", "preambuła", docType);
			structureElement.ElemType = StructureElement.StructureElementType.attr;
			structureElement.SemanticError = false;
			structureElement.NotCreateAttributeIfHasParent = true;
			structureElement.AddRegEx(new LegislatorWord.DocTree.Logic.RegularExpression(dowolnyTekst));
			structureElement.MainRootElement = true;
			structureElement.Paragraph_Alignment = new Paragraph_Alignment(Paragraph_Alignment.AlignmentType.left);
			structureElement.BaseNextEnterElementSymbol = "przedmiotRegulacji";
			structureElement.SpaceBefore = 12f;
			structureElement.SpaceAfter = 12f;
			// The left indent uses the default Paragraph_Indent, while the first line is indented
			// by the global left indent type.
			structureElement.Paragraph_LeftIndent = new Paragraph_Indent();
			structureElement.Paragraph_FirstLineIndent = new Paragraph_Indent(Paragraph_Indent.ParagraphIndentType.GlobalLeftIndent);
			structureElement.DisplaySymbol = "preambuła";
			IParagraphRange paragraphRange = new LegislatorWord.DocTree.Logic.Paragraph.ParagraphRange();
			// Unlike the issuing body, the preamble is not fully upper-cased: its format uses
			// flags false,false and capitalises only the first letter, with the shared
			// documentTypeSpacing. No DocDisplayValue range is added, so only FormatOfParagraph
			// and the tree label are configured.
			IRangeFormat rangeFormat = new RangeFormat(false, false);
			rangeFormat.UpperCase = RangeFormat.UpperCaseType.firstLetter;
			rangeFormat.Spacing = documentTypeSpacing;
			structureElement.FormatOfParagraph = rangeFormat;
			paragraphRange = new LegislatorWord.DocTree.Logic.Paragraph.ParagraphRange();
			paragraphRange.AddParElem(new ParagraphElement(LegislatorWord.DocTree.Logic.Paragraph.ParagraphElementType.ParElemType.elemDisplaySymbol));
			structureElement.TreeDisplayValue = paragraphRange;
			docType.AddStructureElement(structureElement);
		}

		/// <summary>
		/// Defines "trescMetrykowa" as a simple-value element without formatting, matched by the
		/// dowolnyTekst_przynajmniejJedenZnak_bezArtPar regex, with 12 points of space before and
		/// after and no alignment set.
		/// </summary>
		public static void TrescMetrykowa(LegislatorWord.DocTree.Logic.DocumentGroup docType)
		{
			LegislatorWord.DocTree.Logic.StructureElement structureElement = new LegislatorWord.DocTree.Logic.StructureElement("trescMetrykowa", "treść metrykowa", docType);
			structureElement.ElemType = StructureElement.StructureElementType.value_simple;
			structureElement.SemanticError = false;
			structureElement.WithoutFormatting = true;
			structureElement.AddRegEx(new LegislatorWord.DocTree.Logic.RegularExpression(dowolnyTekst_przynajmniejJedenZnak_bezArtPar));
			// "uzasadnienie" is added twice: once conditioned on ROZSTRZYG_NADZ and once
			// unconditioned further down, so it is offered in every document type either way.
			INextElement nextElement = new NextElement(NextElement.NextElementType.newElement, "uzasadnienie", StructureElement.Levels.zero, StructureElement.CountingTypes.newValue, false);
			nextElement.AddCondition(new Condition(Condition.ConditionType.isDocumentType, new List<string> { "ROZSTRZYG_NADZ" }));
			structureElement.AddNextElement(nextElement);
			// Annexes, annexes of an annex and the justification are unconditioned new-element
			// followers.
			structureElement.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "zalacznik", StructureElement.Levels.zero, StructureElement.CountingTypes.newValue, false));
			structureElement.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "zalacznik_zalacznika", StructureElement.Levels.zero, StructureElement.CountingTypes.newValue, false));
			structureElement.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "zalaczniki_zalacznika", StructureElement.Levels.zero, StructureElement.CountingTypes.newValue, false));
			structureElement.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "uzasadnienie", StructureElement.Levels.zero, StructureElement.CountingTypes.newValue, false));
			// These two rules use nextEnterElementOfElemAndBaseElemsOfElem for "typDokumentu" and
			// "podstawaPrawna", which differs from the plain newElement rules above.
			structureElement.AddNextElement(new NextElement(NextElement.NextElementType.nextEnterElementOfElemAndBaseElemsOfElem, "typDokumentu", StructureElement.Levels.zero, StructureElement.CountingTypes.newValue, false));
			structureElement.AddNextElement(new NextElement(NextElement.NextElementType.nextEnterElementOfElemAndBaseElemsOfElem, "podstawaPrawna", StructureElement.Levels.zero, StructureElement.CountingTypes.newValue, false));
			// "pomiedzy" is offered only in POROZUMIENIE and ANEKS documents.
			nextElement = new NextElement(NextElement.NextElementType.newElement, "pomiedzy", StructureElement.Levels.zero, StructureElement.CountingTypes.newValue, false);
			nextElement.AddCondition(new Condition(Condition.ConditionType.isDocumentType, new List<string> { "POROZUMIENIE", "ANEKS" }));
			structureElement.AddNextElement(nextElement);
			// "dataDokumentu" follows only in ROZSTRZYG_NADZ, using the same next-enter type as
			// the two rules before it.
			nextElement = new NextElement(NextElement.NextElementType.nextEnterElementOfElemAndBaseElemsOfElem, "dataDokumentu", StructureElement.Levels.zero, StructureElement.CountingTypes.newValue, false);
			nextElement.AddCondition(new Condition(Condition.ConditionType.isDocumentType, new List<string> { "ROZSTRZYG_NADZ" }));
			structureElement.AddNextElement(nextElement);
			// The final sameElement rule with CountingTypes.plus lets the metric text run across
			// several consecutive paragraphs.
			structureElement.AddNextElement(new NextElement(NextElement.NextElementType.sameElement, StructureElement.Levels.zero, StructureElement.CountingTypes.plus, false));
			structureElement.SpaceBefore = 12f;
			structureElement.SpaceAfter = 12f;
			structureElement.DisplaySymbol = "treść metrykowa";
			IParagraphRange paragraphRange = new LegislatorWord.DocTree.Logic.Paragraph.ParagraphRange();
			paragraphRange = new LegislatorWord.DocTree.Logic.Paragraph.ParagraphRange();
			paragraphRange.AddParElem(new ParagraphElement(LegislatorWord.DocTree.Logic.Paragraph.ParagraphElementType.ParElemType.elemDisplaySymbol));
			structureElement.TreeDisplayValue = paragraphRange;
			docType.AddStructureElement(structureElement);
		}

		/// <summary>
		/// Defines "trescDokumentu" as a simple-value element without formatting. It is matched by
		/// the dowolnyTekst_przynajmniejJedenZnak regex, so any text of at least one character
		/// fits. Compared with the metric text, its followers are only annexes, the justification
		/// and itself.
		/// </summary>
		public static void TrescDokumentu(LegislatorWord.DocTree.Logic.DocumentGroup docType)
		{
			LegislatorWord.DocTree.Logic.StructureElement structureElement = new LegislatorWord.DocTree.Logic.StructureElement("trescDokumentu", "treść dokumentu", docType);
			structureElement.ElemType = StructureElement.StructureElementType.value_simple;
			structureElement.SemanticError = false;
			structureElement.WithoutFormatting = true;
			structureElement.AddRegEx(new LegislatorWord.DocTree.Logic.RegularExpression(dowolnyTekst_przynajmniejJedenZnak));
			structureElement.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "zalacznik", StructureElement.Levels.zero, StructureElement.CountingTypes.newValue, false));
			structureElement.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "zalacznik_zalacznika", StructureElement.Levels.zero, StructureElement.CountingTypes.newValue, false));
			structureElement.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "zalaczniki_zalacznika", StructureElement.Levels.zero, StructureElement.CountingTypes.newValue, false));
			structureElement.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "uzasadnienie", StructureElement.Levels.zero, StructureElement.CountingTypes.newValue, false));
			// The sameElement plus rule, added last, lets the content extend over many consecutive
			// paragraphs.
			structureElement.AddNextElement(new NextElement(NextElement.NextElementType.sameElement, StructureElement.Levels.zero, StructureElement.CountingTypes.plus, false));
			structureElement.SpaceBefore = 12f;
			structureElement.SpaceAfter = 12f;
			structureElement.DisplaySymbol = "treść dokumentu";
			IParagraphRange paragraphRange = new LegislatorWord.DocTree.Logic.Paragraph.ParagraphRange();
			paragraphRange = new LegislatorWord.DocTree.Logic.Paragraph.ParagraphRange();
			// The tree node shows the first 30 characters of the content instead of the display
			// symbol, so separate content nodes can be told apart.
			paragraphRange.AddParElem(new ParagraphElement(LegislatorWord.DocTree.Logic.Paragraph.ParagraphElementType.ParElemType.first30characters));
			structureElement.TreeDisplayValue = paragraphRange;
			docType.AddStructureElement(structureElement);
		}
	}
}

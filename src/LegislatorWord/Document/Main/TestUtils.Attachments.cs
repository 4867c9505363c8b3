/*
 * Registers on a DocumentGroup five structure elements used around attachments: a blank line, free
 * content text, the "zalaczniki" heading, the "zalaczniki_zalacznika" heading and the
 * "zalaczniki_organWydajacy" attribute. Each method builds one StructureElement and sets its
 * matching regular expressions and formatting flags. It then adds NextElement rules naming which
 * symbol may follow and at which level, sets how the element is shown in the document and in the
 * tree, and registers it with AddStructureElement as its last step. Elements point to each other
 * only through symbol strings such as "zalaczniki_dataDokumentu", so renaming a symbol means
 * updating every string that names it.
 */
using LegislatorWord.DocTree.Logic;
using System.Collections.Generic;
using LegislatorWord.DocTree.Logic.Paragraph;


namespace LegislatorWord.Document.Main
{
	public static partial class TestUtils
	{









		/// <summary>
		/// Registers the "zalacznikPustaLiniaPoZalaczniku" element, which matches only blank
		/// paragraphs and offers one rule going down a level and three going back up.
		/// </summary>
		public static void ZalacznikPustaLiniaPoZalaczniku(DocumentGroup docType)
		{
			StructureElement nextElementUstaLiniaPoZalaczniku = new StructureElement("zalacznikPustaLiniaPoZalaczniku", "pusta linia", docType);
			nextElementUstaLiniaPoZalaczniku.SemanticError = false;
			nextElementUstaLiniaPoZalaczniku.ElemType = StructureElement.StructureElementType.value_simple;
			nextElementUstaLiniaPoZalaczniku.WithoutFormatting = true;
			// The only pattern: "" and "   " match, while " a" does not, because any
			// non-whitespace character breaks ^\s*$.
			nextElementUstaLiniaPoZalaczniku.AddRegEx(new RegularExpression(@"^\s*$"));
			nextElementUstaLiniaPoZalaczniku.BaseNextEnterElementSymbol = "zalaczniki_dataDokumentu";
			nextElementUstaLiniaPoZalaczniku.DisplaySymbol = "pusta linia";

			// The single downward rule (Levels.low) leads to "zalacznik_dataDokumentu"; the three
			// rules after it go up a level and pass an extra true argument that this rule does
			// not.
			INextElement ne3 = new NextElement(NextElement.NextElementType.newElement, "zalacznik_dataDokumentu", StructureElement.Levels.low, StructureElement.CountingTypes.plus, false);
			nextElementUstaLiniaPoZalaczniku.AddNextElement(ne3);
			nextElementUstaLiniaPoZalaczniku.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "uzasadnienie", StructureElement.Levels.up, true, StructureElement.CountingTypes.plus, false));
			nextElementUstaLiniaPoZalaczniku.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "zalacznik", StructureElement.Levels.up, true, StructureElement.CountingTypes.plus, false));
			nextElementUstaLiniaPoZalaczniku.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "zalacznik_zalacznika", StructureElement.Levels.up, true, StructureElement.CountingTypes.plus, false));
			// The tree label is built from one first30characters item.
			IParagraphRange tree = new ParagraphRange();
			tree.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.first30characters));
			nextElementUstaLiniaPoZalaczniku.TreeDisplayValue = tree;
			docType.AddStructureElement(nextElementUstaLiniaPoZalaczniku);
		}

		/// <summary>
		/// Registers "trescZalacznikowa", a free-text element matched by the dowolnyTekst pattern,
		/// left aligned, whose formatting is tied to FormattingOnlyIfCreatedAsNextEnter.
		/// </summary>
		public static void TrescZalacznikowa(DocumentGroup docType)
		{
			StructureElement nextElementUstaPoZalaczniku = new StructureElement("trescZalacznikowa", "treść załącznikowa", docType);
			nextElementUstaPoZalaczniku.ElemType = StructureElement.StructureElementType.value_simple;
			nextElementUstaPoZalaczniku.SemanticError = false;
			nextElementUstaPoZalaczniku.WithoutFormatting = true;
			nextElementUstaPoZalaczniku.FormattingOnlyIfCreatedAsNextEnter = true;
			nextElementUstaPoZalaczniku.AddRegEx(new RegularExpression(dowolnyTekst));
			nextElementUstaPoZalaczniku.Paragraph_Alignment = new Paragraph_Alignment(Paragraph_Alignment.AlignmentType.left);

			// The first three upward rules carry no extra true argument; only the "uzasadnienie"
			// rule below adds it, matching the upward rules in the blank-line element.
			nextElementUstaPoZalaczniku.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "zalacznik", StructureElement.Levels.up, StructureElement.CountingTypes.plus, false));
			nextElementUstaPoZalaczniku.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "zalacznik_zalacznika", StructureElement.Levels.up, StructureElement.CountingTypes.plus, false));
			nextElementUstaPoZalaczniku.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "zalaczniki_zalacznika", StructureElement.Levels.up, StructureElement.CountingTypes.plus, false));
			nextElementUstaPoZalaczniku.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "uzasadnienie", StructureElement.Levels.up, true, StructureElement.CountingTypes.plus, false));
			// This rule has no symbol, so it refers back to this same element. It is the only rule
			// in these methods that uses CountingTypes.newValue; every other rule that passes a
			// counting type uses plus.
			nextElementUstaPoZalaczniku.AddNextElement(new NextElement(NextElement.NextElementType.sameElement, StructureElement.Levels.low, StructureElement.CountingTypes.newValue, false));
			// Both RangeFormat constructor flags are false; the only change on top of them is
			// UpperCase set to firstLetter.
			IRangeFormat format = new RangeFormat(false, false);
			format.UpperCase = RangeFormat.UpperCaseType.firstLetter;
			nextElementUstaPoZalaczniku.FormatOfParagraph = format;
			nextElementUstaPoZalaczniku.DisplaySymbol = "treść załącznikowa";
			IParagraphRange tree = new ParagraphRange();
			tree = new ParagraphRange();
			// Unlike the other elements here, which label the tree with first30characters, this
			// one uses the element text itself.
			tree.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.elemText));
			nextElementUstaPoZalaczniku.TreeDisplayValue = tree;
			docType.AddStructureElement(nextElementUstaPoZalaczniku);
		}

		/// <summary>
		/// Registers the "zalaczniki" heading: a root element preceded by a next-page section
		/// break, with a left indent that stacks the value, the issuing body and the date, and a
		/// document display built from many conditional pieces.
		/// </summary>
		public static void Zalaczniki(DocumentGroup docType)
		{
			StructureElement structureElementPoczatkuZalacznikadodo = new StructureElement("zalaczniki", "zalaczniki", docType);
			structureElementPoczatkuZalacznikadodo.ElemType = StructureElement.StructureElementType.value_simple;
			structureElementPoczatkuZalacznikadodo.RootElement = true;
			structureElementPoczatkuZalacznikadodo.BreakBefore = WordParagraph.BreakType.sectionBreakNextPage;
			structureElementPoczatkuZalacznikadodo.AttachmentDocumentNr = true;
			structureElementPoczatkuZalacznikadodo.AddNewLineIfCreatedAsNextEnter = true;
			structureElementPoczatkuZalacznikadodo.FormattingOnlyIfCreatedAsNextEnter = true;
			structureElementPoczatkuZalacznikadodo.WithoutFormatting = true;
			structureElementPoczatkuZalacznikadodo.NotFormatIfSyntacticError = true;

			// The character classes accept either spelling of each letter, so "zalaczniki do
			// uchwaly" and "załączniki do uchwały" both satisfy this global pattern.
			structureElementPoczatkuZalacznikadodo.GlobalRegularExpr = (new RegularExpression(@"\s*za[lł][aą]czniki.*"));
			// Each pattern is the zalaczniki fragment plus one document-kind fragment, tagged with
			// a symbol constant; the same constants key the "do ..." phrases added to docDisplay3
			// below, so a kind added here needs its own phrase there to be displayed.
			structureElementPoczatkuZalacznikadodo.AddRegEx(new RegularExpression(zalaczniki + z_ustawa1, ustawaSmb));
			structureElementPoczatkuZalacznikadodo.AddRegEx(new RegularExpression(zalaczniki + z_uchwala1, uchwalaSmb));
			structureElementPoczatkuZalacznikadodo.AddRegEx(new RegularExpression(zalaczniki + z_rozstrzygniecieNadzorcze1, rozstrzygniecieSmb));
			structureElementPoczatkuZalacznikadodo.AddRegEx(new RegularExpression(zalaczniki + z_zarzadzenie1, zarzadzenieSmb));
			structureElementPoczatkuZalacznikadodo.AddRegEx(new RegularExpression(zalaczniki + z_rozporzadzenie1, rozporzadzenieSmb));
			structureElementPoczatkuZalacznikadodo.AddRegEx(new RegularExpression(zalaczniki + z_obwieszczenie1, obwieszczenieSmb));
			structureElementPoczatkuZalacznikadodo.AddRegEx(new RegularExpression(zalaczniki + z_decyzja1, decyzjaSmb));
			structureElementPoczatkuZalacznikadodo.AddRegEx(new RegularExpression(zalaczniki + z_porozumienie1, porozumienieSmb));
			structureElementPoczatkuZalacznikadodo.AddRegEx(new RegularExpression(zalaczniki + z_postanowienie1, postanowienieSmb));
			structureElementPoczatkuZalacznikadodo.AddRegEx(new RegularExpression(zalaczniki + z_aneks1, aneksSmb));
			structureElementPoczatkuZalacznikadodo.AddRegEx(new RegularExpression(zalaczniki + z_komunikat1, komunikatSmb));
			structureElementPoczatkuZalacznikadodo.AddRegEx(new RegularExpression(zalaczniki + z_wyrok1, wyrokSmb));
			structureElementPoczatkuZalacznikadodo.AddRegEx(new RegularExpression(zalaczniki + z_ogloszenie1, ogloszenieSmb));
			structureElementPoczatkuZalacznikadodo.AddRegEx(new RegularExpression(zalaczniki + z_sprawozdanie1, sprawozdanieSmb));
			structureElementPoczatkuZalacznikadodo.AddRegEx(new RegularExpression(zalaczniki + z_informacja1, informacjaSmb));
			structureElementPoczatkuZalacznikadodo.AddRegEx(new RegularExpression(zalaczniki + z_umowaPartnerstwa1, umowaPartnerstwaSmb));
			structureElementPoczatkuZalacznikadodo.AddRegEx(new RegularExpression(zalaczniki + z_umowa1, umowaSmb));
			// The last pattern is added with false in place of a symbol constant, so no document
			// kind is attached to it.
			structureElementPoczatkuZalacznikadodo.AddRegEx(new RegularExpression(zalacznikiPuste, false));
			structureElementPoczatkuZalacznikadodo.Paragraph_Alignment = new Paragraph_Alignment(Paragraph_Alignment.AlignmentType.left);
			// The indent starts empty; its text lines are attached through AddTextTypeIndent
			// further down.
			structureElementPoczatkuZalacznikadodo.Paragraph_LeftIndent = new Paragraph_Indent();

			//dodaj element w wcięciu
			List<IParagraphElement> valueTexts = new List<IParagraphElement>();
			// First indent group: the parent value followed by the child value.
			valueTexts.Add(new ParagraphElement(ParagraphElementType.ParElemType.elemParentValue));
			valueTexts.Add(new ParagraphElement(ParagraphElementType.ParElemType.elemChildValue));

			// The indent text is a list of groups kept in order: the values, then the
			// organ_wydajacy attribute, then the data_dokumentu attribute.
			List<List<IParagraphElement>> textIEnteredtoinIndentDodo = new List<List<IParagraphElement>>();
			textIEnteredtoinIndentDodo.Add(valueTexts);

			List<IParagraphElement> organTexts = new List<IParagraphElement>();
			// The empty before and after texts mean the issuing body value is placed on its own,
			// with no prefix.
			IParagraphElement nowy = new ParagraphElement("organ_wydajacy", "", "", ParagraphElementType.ParElemType.textBeforeAttributeValuePlusAttributeValue);

			organTexts.Add(nowy);
			textIEnteredtoinIndentDodo.Add(organTexts);

			//dodawanie opcjonalnej daty do wcięcia
			List<IParagraphElement> dateTexts = new List<IParagraphElement>();
			// The trailing space in "z dnia " separates the prefix from the date value that
			// follows it.
			dateTexts.Add(new ParagraphElement("data_dokumentu", "z dnia ", "", ParagraphElementType.ParElemType.textBeforeAttributeValuePlusAttributeValue));
			textIEnteredtoinIndentDodo.Add(dateTexts);

			// ParentLeftIndent is created with false; the organ element below instead uses
			// ParentFirstLineIndent with the one-argument constructor.
			ITextType_Indent leftIndent = new TextType_Indent(TextType_Indent.TextType.ParentLeftIndent, false);
			leftIndent.TextsOfIndent = textIEnteredtoinIndentDodo;

			structureElementPoczatkuZalacznikadodo.Paragraph_LeftIndent.AddTextTypeIndent(leftIndent);

			// A rule listing two symbols in order, issuing body then date, allowed only for the
			// six document types in the condition.
			INextElement neLista = new NextElement(new List<string> { "zalaczniki_organWydajacy", "zalaczniki_dataDokumentu" });
			// The same six-type list is repeated in every isDocumentType condition in these
			// methods, so a change to it must be copied to all of them.
			neLista.AddCondition(new Condition(Condition.ConditionType.isDocumentType, new List<string> {
				"UCHWAŁA","ROZSTRZYG_NADZ","ZARZĄDZENIE","ROZPORZĄDZENIE","OBWIESZCZENIE","POSTANOWIENIE"}));
			structureElementPoczatkuZalacznikadodo.AddNextElement(neLista);
			// The single issuing-body rule uses the same condition and ends with true, unlike the
			// unconditioned rules that follow.
			INextElement ne = new NextElement(NextElement.NextElementType.newElement, "zalaczniki_organWydajacy", StructureElement.Levels.low, StructureElement.CountingTypes.plus, true);
			ne.AddCondition(new Condition(Condition.ConditionType.isDocumentType, new List<string>{
				"UCHWAŁA","ROZSTRZYG_NADZ","ZARZĄDZENIE","ROZPORZĄDZENIE","OBWIESZCZENIE","POSTANOWIENIE"}));
			structureElementPoczatkuZalacznikadodo.AddNextElement(ne);

			// ne2 and ne3 carry no condition, so they are not limited by document type.
			INextElement ne2 = new NextElement(NextElement.NextElementType.newElement, "zalaczniki_dataDokumentu", StructureElement.Levels.low, StructureElement.CountingTypes.plus, false);
			structureElementPoczatkuZalacznikadodo.AddNextElement(ne2);
			INextElement ne3 = new NextElement(NextElement.NextElementType.newElement, "zalacznik", StructureElement.Levels.low, StructureElement.CountingTypes.plus, false);
			structureElementPoczatkuZalacznikadodo.AddNextElement(ne3);

			// Spacing of 12 before and after; the issuing-body element uses 9 for both.
			structureElementPoczatkuZalacznikadodo.SpaceBefore = 12;
			structureElementPoczatkuZalacznikadodo.SpaceAfter = 12;
			structureElementPoczatkuZalacznikadodo.DisplaySymbol = "Załączniki ";
			// Document display: literal "Załączniki ", the value, a space only when a value
			// exists, the display symbol and another conditional space, then the "do ..." phrases
			// keyed by kind symbols, shown through charactersIfTextNotExists, and finally " nr "
			// with the nr_dokumentu attribute.
			IParagraphRange docDisplay3 = new ParagraphRange();
			docDisplay3 = new ParagraphRange();
			docDisplay3.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.characters, "Załączniki "));
			docDisplay3.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.elemValue));
			docDisplay3.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.charactersIfValueExists, " "));
			docDisplay3.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.elemDisplaySymbol));
			docDisplay3.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.charactersIfValueExists, " "));
			docDisplay3.AddParElem(new ParagraphElement(ustawaSmb, ParagraphElementType.ParElemType.charactersIfTextNotExists, "do ustawy"));
			docDisplay3.AddParElem(new ParagraphElement(uchwalaSmb, ParagraphElementType.ParElemType.charactersIfTextNotExists, "do uchwały"));
			docDisplay3.AddParElem(new ParagraphElement(rozstrzygniecieSmb, ParagraphElementType.ParElemType.charactersIfTextNotExists, "do rozstrzygnięcia nadzorczego"));
			docDisplay3.AddParElem(new ParagraphElement(zarzadzenieSmb, ParagraphElementType.ParElemType.charactersIfTextNotExists, "do zarządzenia"));
			docDisplay3.AddParElem(new ParagraphElement(rozporzadzenieSmb, ParagraphElementType.ParElemType.charactersIfTextNotExists, "do rozporządzenia"));
			docDisplay3.AddParElem(new ParagraphElement(obwieszczenieSmb, ParagraphElementType.ParElemType.charactersIfTextNotExists, "do obwieszczenia"));
			docDisplay3.AddParElem(new ParagraphElement(decyzjaSmb, ParagraphElementType.ParElemType.charactersIfTextNotExists, "do decyzji"));
			docDisplay3.AddParElem(new ParagraphElement(postanowienieSmb, ParagraphElementType.ParElemType.charactersIfTextNotExists, "do postanowienia"));
			docDisplay3.AddParElem(new ParagraphElement(porozumienieSmb, ParagraphElementType.ParElemType.charactersIfTextNotExists, "do porozumienia"));
			// The attribute is added with the " nr " prefix and a null after-text, and only under
			// the IfTextNotExists variant.
			docDisplay3.AddParElem(new ParagraphElement("nr_dokumentu", " nr ", null, ParagraphElementType.ParElemType.textBeforeAttributeValuePlusAttributeValueIfTextNotExists));
			docDisplay3.Format = new RangeFormat(false, false);
			// DocDisplayValue is a collection; this element adds exactly one range to it.
			structureElementPoczatkuZalacznikadodo.DocDisplayValue.Add(docDisplay3);
			IParagraphRange tree = new ParagraphRange();

			tree = new ParagraphRange();
			tree.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.first30characters));
			structureElementPoczatkuZalacznikadodo.TreeDisplayValue = tree;
			docType.AddStructureElement(structureElementPoczatkuZalacznikadodo);
		}
		/// <summary>
		/// Registers "zalaczniki_zalacznika", the heading form nested under "zalacznik". It is
		/// neither a root nor preceded by a section break and, unlike Zalaczniki, has no two-symbol
		/// rule or document display.
		/// </summary>
		public static void ZalacznikiZalacznika(DocumentGroup docType)
		{
			StructureElement structureElementMozliweZalacznikiZalacznika = new StructureElement("zalaczniki_zalacznika", "zalaczniki zalacznika", docType);
			structureElementMozliweZalacznikiZalacznika.ElemType = StructureElement.StructureElementType.value_simple;

			// Appending ")$" to the zalaczniki fragment makes the match end right there, with none
			// of the document-kind fragments used in Zalaczniki.
			structureElementMozliweZalacznikiZalacznika.AddRegEx(new RegularExpression(zalaczniki + ")$"));
			structureElementMozliweZalacznikiZalacznika.ChildElemOfElemSymbol = "zalacznik";
			// Indented by the attachmentLeftIndent value instead of an empty Paragraph_Indent
			// filled with text lines.
			structureElementMozliweZalacznikiZalacznika.Paragraph_LeftIndent = new Paragraph_Indent(attachmentLeftIndent);
			structureElementMozliweZalacznikiZalacznika.AttachmentDocumentNr = true;

			structureElementMozliweZalacznikiZalacznika.GlobalRegularExpr = (new RegularExpression(@"\s*za[lł][aą]czniki.*"));
			structureElementMozliweZalacznikiZalacznika.FormattingOnlyIfCreatedAsNextEnter = true;
			structureElementMozliweZalacznikiZalacznika.WithoutFormatting = true;
			structureElementMozliweZalacznikiZalacznika.NotFormatIfSyntacticError = true;

			INextElement ne = new NextElement(NextElement.NextElementType.newElement, "zalaczniki_organWydajacy", StructureElement.Levels.low, StructureElement.CountingTypes.plus, true);
			ne.AddCondition(new Condition(Condition.ConditionType.isDocumentType, new List<string>{
				"UCHWAŁA","ROZSTRZYG_NADZ","ZARZĄDZENIE","ROZPORZĄDZENIE","OBWIESZCZENIE","POSTANOWIENIE"}));
			structureElementMozliweZalacznikiZalacznika.AddNextElement(ne);
			INextElement ne2 = new NextElement(NextElement.NextElementType.newElement, "zalaczniki_dataDokumentu", StructureElement.Levels.low, StructureElement.CountingTypes.plus, false);
			structureElementMozliweZalacznikiZalacznika.AddNextElement(ne2);
			// The downward rule leads to "zalacznik_zalacznika", where the top-level heading leads
			// to "zalacznik".
			INextElement ne3 = new NextElement(NextElement.NextElementType.newElement, "zalacznik_zalacznika", StructureElement.Levels.low, StructureElement.CountingTypes.plus, false);
			structureElementMozliweZalacznikiZalacznika.AddNextElement(ne3);

			// Only space before is set here; the top-level heading sets both.
			structureElementMozliweZalacznikiZalacznika.SpaceBefore = 12;
			structureElementMozliweZalacznikiZalacznika.DisplaySymbol = "Załączniki ";
			// This range becomes the tree label (first 30 characters followed by the display
			// symbol), not a document display.
			IParagraphRange docDisplay3 = new ParagraphRange();

			docDisplay3 = new ParagraphRange();
			docDisplay3.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.first30characters));
			docDisplay3.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.elemDisplaySymbol));
			structureElementMozliweZalacznikiZalacznika.TreeDisplayValue = docDisplay3;
			docType.AddStructureElement(structureElementMozliweZalacznikiZalacznika);
		}

		/// <summary>
		/// Registers "zalaczniki_organWydajacy" as an attribute element flagged with
		/// AttachmentLegislativeBody, matched by organWydajacyZalacznik. It skips formatting when
		/// either it or its parent has a syntactic error.
		/// </summary>
		public static void ZalacznikiOrganWydajacy(DocumentGroup docType)
		{
			StructureElement structureElementOrganWydajacyZalacznik = new StructureElement("zalaczniki_organWydajacy", "zalaczniki-organ wydajacy", docType);
			structureElementOrganWydajacyZalacznik.ElemType = StructureElement.StructureElementType.attr;
			structureElementOrganWydajacyZalacznik.AttachmentLegislativeBody = true;
			structureElementOrganWydajacyZalacznik.AddRegEx(new RegularExpression(organWydajacyZalacznik));

			structureElementOrganWydajacyZalacznik.Paragraph_LeftIndent = new Paragraph_Indent();
			structureElementOrganWydajacyZalacznik.NotFormatIfSyntacticErrorOfParent = true;
			// ParentFirstLineIndent ties this indent to the parent's first line rather than to
			// fixed text lines.
			structureElementOrganWydajacyZalacznik.Paragraph_LeftIndent.AddTextTypeIndent(new TextType_Indent(TextType_Indent.TextType.ParentFirstLineIndent));

			structureElementOrganWydajacyZalacznik.FormattingOnlyIfCreatedAsNextEnter = true;
			structureElementOrganWydajacyZalacznik.WithoutFormatting = true;
			structureElementOrganWydajacyZalacznik.NotFormatIfSyntacticError = true;

			// First rule to the date element: newElement, limited to the six document types,
			// ending with true.
			INextElement ne = new NextElement(NextElement.NextElementType.newElement, "zalaczniki_dataDokumentu", StructureElement.Levels.low, StructureElement.CountingTypes.plus, true);
			ne.AddCondition(new Condition(Condition.ConditionType.isDocumentType, new List<string>{
				"UCHWAŁA","ROZSTRZYG_NADZ","ZARZĄDZENIE","ROZPORZĄDZENIE","OBWIESZCZENIE","POSTANOWIENIE"}));
			structureElementOrganWydajacyZalacznik.AddNextElement(ne);

			// Second rule to the same symbol: nextEnterElementOfElem with no condition and false,
			// so the date link is not limited by document type.
			structureElementOrganWydajacyZalacznik.AddNextElement(new NextElement(NextElement.NextElementType.nextEnterElementOfElem, "zalaczniki_dataDokumentu", StructureElement.Levels.low, StructureElement.CountingTypes.plus, false));

			structureElementOrganWydajacyZalacznik.SpaceBefore = 9;
			structureElementOrganWydajacyZalacznik.SpaceAfter = 9;
			structureElementOrganWydajacyZalacznik.DisplaySymbol = "organ wydający";
			IParagraphRange docDisplay = new ParagraphRange();
			// Display: the "organ wydający" symbol, then the organ_wydajacy attribute through the
			// IfValueNotExists variant.
			docDisplay.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.elemDisplaySymbol));
			IParagraphElement el = new ParagraphElement("organ_wydajacy", null, null, ParagraphElementType.ParElemType.textBeforeAttributeValuePlusAttributeValueIfValueNotExists);
			docDisplay.AddParElem(el);
			docDisplay.Format = new RangeFormat(false, false);
			// UpperCase here is firstLettersOfWords, where the content element uses firstLetter.
			docDisplay.Format.UpperCase = RangeFormat.UpperCaseType.firstLettersOfWords;
			structureElementOrganWydajacyZalacznik.DocDisplayValue.Add(docDisplay);
			IParagraphRange tree = new ParagraphRange();

			tree = new ParagraphRange();
			// The tree label is again first30characters.
			tree.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.first30characters));
			structureElementOrganWydajacyZalacznik.TreeDisplayValue = tree;
			docType.AddStructureElement(structureElementOrganWydajacyZalacznik);
		}
	}
}

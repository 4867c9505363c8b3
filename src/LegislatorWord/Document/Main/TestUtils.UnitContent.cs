/*
 * Builds structure-element definitions and registers them on a DocumentGroup: unit text paragraphs
 * (plain and colon-ended), a catch-all text element, a "powinno być" marker line, and the draft
 * header lines. Every public method follows the same sequence. It creates a StructureElement with
 * a symbol, a display name and the owning group, sets its type and error-suppression flags, and
 * attaches a regex whose TEXT group recognises the paragraph. It then appends NextElement rules
 * with Conditions that name which symbols may follow, sets how the element appears in the document
 * and in the tree, and finally passes it to docType.AddStructureElement. Follower rules refer to
 * elements only by symbol string, so renaming a symbol here means renaming it wherever that string
 * is used.
 */
using LegislatorWord.DocTree.Logic;
using LegislatorWord.DocTree.Logic.Paragraph;
using System.Collections.Generic;

namespace LegislatorWord.Document.Main
	{
	public static partial class TestUtils
		{
		/// <summary>
		/// Defines the trescJednostki element. Its rules let the next paragraph open a new par or
		/// art unit (or their _pusty variants) one level up, pass to a root of another level,
		/// become a colon-ended text, or be the same element again.
		/// </summary>
		public static void TrescJednostki(DocumentGroup docType)
			{
			// The first argument is the symbol that NextElement rules match on, as the
			// "trescJednostkiDwukropek" rule further down shows for the sibling element.
			StructureElement trescJednostki = new StructureElement("trescJednostki", "treść jednostki", docType);
			trescJednostki.SemanticError = false;
			trescJednostki.ElemType = StructureElement.StructureElementType.unitText;
			// Turns off the error checks named by these two flags, for a paragraph that has a
			// previous element or contains an image.
			trescJednostki.NotCreateErrorIfHasPreviousElem = true;
			trescJednostki.NotCreateErrorIfHasImage = true;
			trescJednostki.IsUnit = true;
			trescJednostki.NotCreateErrorIfStartsWithTextOrStartsWithUpperCase = new List<string>() { "oraz", "zgodnie", "„", "”", "“", "”", '\u0022'.ToString() };
			// Matches optional leading whitespace, then either a non-space character followed by
			// at least one more character, or a slash followed by anything. For example, "ab" and
			// "/" match, but a lone "a" does not.
			trescJednostki.AddRegEx(new RegularExpression(@"^(?<TEXT>(\s*(\S.+|/.*)))$"));
			// Each of the first four rules pairs one target (par_pusty, par, art_pusty, art) with
			// isNextParagraphNrOnTree and the final true flag, opening a new element one level up
			// with number 1 and newValue counting.
			INextElement nextElement = new NextElement(NextElement.NextElementType.newElement, "par_pusty", 1, StructureElement.Levels.up, StructureElement.CountingTypes.newValue, true);
			nextElement.AddCondition(new Condition(Condition.ConditionType.hasFirstParentOfType, "par_pusty"));
			nextElement.AddCondition(new Condition(Condition.ConditionType.isNextParagraphNrOnTree));
			trescJednostki.AddNextElement(nextElement);
			nextElement = new NextElement(NextElement.NextElementType.newElement, "par", 1, StructureElement.Levels.up, StructureElement.CountingTypes.newValue, true);
			nextElement.AddCondition(new Condition(Condition.ConditionType.isNextParagraphNrOnTree));
			nextElement.AddCondition(new Condition(Condition.ConditionType.hasFirstParentOfType, "par_pusty"));
			trescJednostki.AddNextElement(nextElement);
			nextElement = new NextElement(NextElement.NextElementType.newElement, "art_pusty", 1, StructureElement.Levels.up, StructureElement.CountingTypes.newValue, true);
			nextElement.AddCondition(new Condition(Condition.ConditionType.isNextParagraphNrOnTree));
			nextElement.AddCondition(new Condition(Condition.ConditionType.hasFirstParentOfType, "art_pusty"));
			trescJednostki.AddNextElement(nextElement);
			nextElement = new NextElement(NextElement.NextElementType.newElement, "art", 1, StructureElement.Levels.up, StructureElement.CountingTypes.newValue, true);
			nextElement.AddCondition(new Condition(Condition.ConditionType.isNextParagraphNrOnTree));
			nextElement.AddCondition(new Condition(Condition.ConditionType.hasFirstParentOfType, "art_pusty"));
			trescJednostki.AddNextElement(nextElement);
			// The next four rules repeat the same targets with the flag false and without
			// isNextParagraphNrOnTree; this par_pusty rule, unlike the other three, carries no
			// condition at all.
			nextElement = new NextElement(NextElement.NextElementType.newElement, "par_pusty", 1, StructureElement.Levels.up, StructureElement.CountingTypes.newValue, false);
			trescJednostki.AddNextElement(nextElement);
			nextElement = new NextElement(NextElement.NextElementType.newElement, "par", 1, StructureElement.Levels.up, StructureElement.CountingTypes.newValue, false);
			nextElement.AddCondition(new Condition(Condition.ConditionType.hasFirstParentOfType, "par_pusty"));
			trescJednostki.AddNextElement(nextElement);
			nextElement = new NextElement(NextElement.NextElementType.newElement, "art_pusty", 1, StructureElement.Levels.up, StructureElement.CountingTypes.newValue, false);
			nextElement.AddCondition(new Condition(Condition.ConditionType.hasFirstParentOfType, "art_pusty"));
			trescJednostki.AddNextElement(nextElement);
			nextElement = new NextElement(NextElement.NextElementType.newElement, "art", 1, StructureElement.Levels.up, StructureElement.CountingTypes.newValue, false);
			nextElement.AddCondition(new Condition(Condition.ConditionType.hasFirstParentOfType, "art_pusty"));
			trescJednostki.AddNextElement(nextElement);
			// An empty symbol together with Levels.zero and CountingTypes.plus allows a root of
			// any other level as the follower, counted by index.
			trescJednostki.AddNextElement(new NextElement(NextElement.NextElementType.nextEnterOfNodeBefore, "", StructureElement.Levels.zero, StructureElement.CountingTypes.plus, false));
			// A following colon-ended paragraph at the same level becomes a
			// trescJednostkiDwukropek element, counted with plus.
			trescJednostki.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "trescJednostkiDwukropek", StructureElement.Levels.zero, StructureElement.CountingTypes.plus, false));
			// Lets the same element type follow again at the same level, with newValue counting.
			trescJednostki.AddNextElement(new NextElement(NextElement.NextElementType.sameElement, StructureElement.Levels.zero, StructureElement.CountingTypes.newValue, false));
			trescJednostki.DisplaySymbol = "akapit w jednostce";
			// Left-aligned, with the left indent taken from the parent's left indent and an empty
			// first-line indent, so the paragraph's left edge follows its parent's.
			trescJednostki.Paragraph_Alignment = new Paragraph_Alignment(Paragraph_Alignment.AlignmentType.left);
			trescJednostki.Paragraph_LeftIndent = new Paragraph_Indent();
			trescJednostki.Paragraph_LeftIndent.AddTextTypeIndent(new TextType_Indent(TextType_Indent.TextType.ParentLeftIndent));
			trescJednostki.Paragraph_FirstLineIndent = new Paragraph_Indent();
			// The tree node label is the paragraph's first 30 characters.
			IParagraphRange displayValue = new ParagraphRange();
			displayValue.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.first30characters));
			trescJednostki.TreeDisplayValue = displayValue;
			docType.AddStructureElement(trescJednostki);
			}

		/// <summary>
		/// Defines the colon-ended unit text, whose followers are chosen mainly by the type of
		/// parent the paragraph sits under.
		/// </summary>
		public static void TrescJednostkiDwukropek(DocumentGroup docType)
			{
			StructureElement trescJednostkiDwukorpek = new StructureElement("trescJednostkiDwukropek", "w", docType);
			trescJednostkiDwukorpek.SemanticError = false;
			trescJednostkiDwukorpek.ElemType = StructureElement.StructureElementType.unitText;
			trescJednostkiDwukorpek.NotCreateErrorIfHasPreviousElem = true;
			trescJednostkiDwukorpek.NotCreateErrorIfStartsWithTextOrStartsWithUpperCase = new List<string>() { "oraz", "zgodnie", "„", "”", "“", "”", '\u0022'.ToString() };
			// Requires a non-space character, at least one more character, then a colon with
			// optional trailing whitespace. For example, "ab:" and "ab: " match, while "a:" and
			// "ab" do not.
			trescJednostkiDwukorpek.AddRegEx(new RegularExpression(@"^(?<TEXT>(\s*\S.+:\s*))$"));
			// Under an art parent, the next paragraph enters the node before as
			// art_wstep_do_wylicz; the same rule is added once more further down.
			INextElement nextElement = new NextElement(NextElement.NextElementType.nextEnterOfNodeBefore, "art_wstep_do_wylicz", StructureElement.Levels.zero, StructureElement.CountingTypes.newValue, false);
			nextElement.AddCondition(new Condition(Condition.ConditionType.hasParentOfType, "art"));
			trescJednostkiDwukorpek.AddNextElement(nextElement);
			// These four rules open pkt_kropka or pkt_dwukropek one level lower, with plus
			// counting and the true flag, but only when the first parent is par_pusty or
			// art_pusty.
			nextElement = new NextElement(NextElement.NextElementType.newElement, "pkt_kropka", StructureElement.Levels.low, StructureElement.CountingTypes.plus, true);
			nextElement.AddCondition(new Condition(Condition.ConditionType.hasFirstParentOfType, "par_pusty"));
			trescJednostkiDwukorpek.AddNextElement(nextElement);
			nextElement = new NextElement(NextElement.NextElementType.newElement, "pkt_dwukropek", StructureElement.Levels.low, StructureElement.CountingTypes.plus, true);
			nextElement.AddCondition(new Condition(Condition.ConditionType.hasFirstParentOfType, "par_pusty"));
			trescJednostkiDwukorpek.AddNextElement(nextElement);
			nextElement = new NextElement(NextElement.NextElementType.newElement, "pkt_kropka", StructureElement.Levels.low, StructureElement.CountingTypes.plus, true);
			nextElement.AddCondition(new Condition(Condition.ConditionType.hasFirstParentOfType, "art_pusty"));
			trescJednostkiDwukorpek.AddNextElement(nextElement);
			nextElement = new NextElement(NextElement.NextElementType.newElement, "pkt_dwukropek", StructureElement.Levels.low, StructureElement.CountingTypes.plus, true);
			nextElement.AddCondition(new Condition(Condition.ConditionType.hasFirstParentOfType, "art_pusty"));
			trescJednostkiDwukorpek.AddNextElement(nextElement);
			// The nextEnterOfNodeBefore rules map parent type to target: par to
			// par_wstep_do_wylicz, ustep_kropka to ustep_dwukropek, pkt to pkt_dwukropek, lit to
			// lit_dwukropek, tiret to tiret_dwukropek and tiretpodwojne to
			// tiretpodwojne_dwukropek.
			nextElement = new NextElement(NextElement.NextElementType.nextEnterOfNodeBefore, "par_wstep_do_wylicz", StructureElement.Levels.zero, StructureElement.CountingTypes.newValue, false);
			nextElement.AddCondition(new Condition(Condition.ConditionType.hasParentOfType, "par"));
			trescJednostkiDwukorpek.AddNextElement(nextElement);
			nextElement = new NextElement(NextElement.NextElementType.nextEnterOfNodeBefore, "art_wstep_do_wylicz", StructureElement.Levels.zero, StructureElement.CountingTypes.newValue, false);
			nextElement.AddCondition(new Condition(Condition.ConditionType.hasParentOfType, "art"));
			trescJednostkiDwukorpek.AddNextElement(nextElement);
			nextElement = new NextElement(NextElement.NextElementType.nextEnterOfNodeBefore, "ustep_dwukropek", StructureElement.Levels.zero, StructureElement.CountingTypes.newValue, false);
			nextElement.AddCondition(new Condition(Condition.ConditionType.hasParentOfType, "ustep_kropka"));
			trescJednostkiDwukorpek.AddNextElement(nextElement);
			nextElement = new NextElement(NextElement.NextElementType.nextEnterOfNodeBefore, "pkt_dwukropek", StructureElement.Levels.zero, StructureElement.CountingTypes.newValue, false);
			nextElement.AddCondition(new Condition(Condition.ConditionType.hasParentOfType, "pkt"));
			trescJednostkiDwukorpek.AddNextElement(nextElement);
			nextElement = new NextElement(NextElement.NextElementType.nextEnterOfNodeBefore, "lit_dwukropek", StructureElement.Levels.zero, StructureElement.CountingTypes.newValue, false);
			nextElement.AddCondition(new Condition(Condition.ConditionType.hasParentOfType, "lit"));
			trescJednostkiDwukorpek.AddNextElement(nextElement);
			nextElement = new NextElement(NextElement.NextElementType.nextEnterOfNodeBefore, "tiret_dwukropek", StructureElement.Levels.zero, StructureElement.CountingTypes.newValue, false);
			nextElement.AddCondition(new Condition(Condition.ConditionType.hasParentOfType, "tiret"));
			trescJednostkiDwukorpek.AddNextElement(nextElement);
			nextElement = new NextElement(NextElement.NextElementType.nextEnterOfNodeBefore, "tiretpodwojne_dwukropek", StructureElement.Levels.zero, StructureElement.CountingTypes.newValue, false);
			nextElement.AddCondition(new Condition(Condition.ConditionType.hasParentOfType, "tiretpodwojne"));
			trescJednostkiDwukorpek.AddNextElement(nextElement);
			// The next three rules all enter an art_zm element but set
			// ChangeParentElemTostructElemSymbol by parent type: par gives par_zm, ustep_kropka
			// gives ustep_zm and art gives art_zm.
			nextElement = new NextElement(NextElement.NextElementType.nextEnterElementOfElem, "art_zm", StructureElement.Levels.zero, StructureElement.CountingTypes.newValue, false);
			nextElement.ChangeParentElemTostructElemSymbol = "par_zm";
			nextElement.AddCondition(new Condition(Condition.ConditionType.hasParentOfType, "par"));
			trescJednostkiDwukorpek.AddNextElement(nextElement);
			nextElement = new NextElement(NextElement.NextElementType.nextEnterElementOfElem, "art_zm", StructureElement.Levels.zero, StructureElement.CountingTypes.newValue, false);
			nextElement.ChangeParentElemTostructElemSymbol = "ustep_zm";
			nextElement.AddCondition(new Condition(Condition.ConditionType.hasParentOfType, "ustep_kropka"));
			trescJednostkiDwukorpek.AddNextElement(nextElement);
			nextElement = new NextElement(NextElement.NextElementType.nextEnterElementOfElem, "art_zm", StructureElement.Levels.zero, StructureElement.CountingTypes.newValue, false);
			nextElement.ChangeParentElemTostructElemSymbol = "art_zm";
			nextElement.AddCondition(new Condition(Condition.ConditionType.hasParentOfType, "art"));
			trescJednostkiDwukorpek.AddNextElement(nextElement);
			// This is the same empty-symbol, zero-level, plus-counted rule as in TrescJednostki,
			// limited here to paragraphs with a podstawaPrawna parent.
			nextElement = new NextElement(NextElement.NextElementType.nextEnterOfNodeBefore, "", StructureElement.Levels.zero, StructureElement.CountingTypes.plus, false);
			nextElement.AddCondition(new Condition(Condition.ConditionType.hasParentOfType, "podstawaPrawna"));
			trescJednostkiDwukorpek.AddNextElement(nextElement);
			// Shares the display symbol and the 30-character tree label with trescJednostki, but
			// sets no alignment or indents.
			trescJednostkiDwukorpek.DisplaySymbol = "akapit w jednostce";
			IParagraphRange displayValue = new ParagraphRange();
			displayValue.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.first30characters));
			trescJednostkiDwukorpek.TreeDisplayValue = displayValue;
			docType.AddStructureElement(trescJednostkiDwukorpek);
			}

		/// <summary>
		/// Defines a catch-all plain value element with formatting turned off. Each follower rule
		/// uses elementFromUpLevel_startFromParentOfType with one parent symbol, and a final
		/// sameElement rule lets it repeat.
		/// </summary>
		public static void TrescJednostkiCyfraRzymskaWielkaLitera(DocumentGroup docType)
			{
			StructureElement trescJednostki = new StructureElement("trescJednostkiCyfraRzymskaWielkaLitera", "treść jednostki", docType);
			trescJednostki.SemanticError = false;
			trescJednostki.ElemType = StructureElement.StructureElementType.value_simple;
			trescJednostki.WithoutFormatting = true;

			// Matches any line, including an empty one, so the whole paragraph text lands in the
			// TEXT group.
			trescJednostki.AddRegEx(new RegularExpression(@"^(?<TEXT>(.*))$"));
			// This constructor overload takes the symbol first and the number 0. The ten rules
			// cover czesc, ksiega, tytul, dzial, rozdzial, oddzial, cyfraRzymska, wielkaLitera,
			// par and art, in that order.
			trescJednostki.AddNextElement(new NextElement("czesc", NextElement.NextElementType.elementFromUpLevel_startFromParentOfType, 0, StructureElement.Levels.zero, StructureElement.CountingTypes.newValue, false));
			trescJednostki.AddNextElement(new NextElement("ksiega", NextElement.NextElementType.elementFromUpLevel_startFromParentOfType, 0, StructureElement.Levels.zero, StructureElement.CountingTypes.newValue, false));
			trescJednostki.AddNextElement(new NextElement("tytul", NextElement.NextElementType.elementFromUpLevel_startFromParentOfType, 0, StructureElement.Levels.zero, StructureElement.CountingTypes.newValue, false));
			trescJednostki.AddNextElement(new NextElement("dzial", NextElement.NextElementType.elementFromUpLevel_startFromParentOfType, 0, StructureElement.Levels.zero, StructureElement.CountingTypes.newValue, false));
			trescJednostki.AddNextElement(new NextElement("rozdzial", NextElement.NextElementType.elementFromUpLevel_startFromParentOfType, 0, StructureElement.Levels.zero, StructureElement.CountingTypes.newValue, false));
			trescJednostki.AddNextElement(new NextElement("oddzial", NextElement.NextElementType.elementFromUpLevel_startFromParentOfType, 0, StructureElement.Levels.zero, StructureElement.CountingTypes.newValue, false));
			trescJednostki.AddNextElement(new NextElement("cyfraRzymska", NextElement.NextElementType.elementFromUpLevel_startFromParentOfType, 0, StructureElement.Levels.zero, StructureElement.CountingTypes.newValue, false));
			trescJednostki.AddNextElement(new NextElement("wielkaLitera", NextElement.NextElementType.elementFromUpLevel_startFromParentOfType, 0, StructureElement.Levels.zero, StructureElement.CountingTypes.newValue, false));
			trescJednostki.AddNextElement(new NextElement("par", NextElement.NextElementType.elementFromUpLevel_startFromParentOfType, 0, StructureElement.Levels.zero, StructureElement.CountingTypes.newValue, false));
			trescJednostki.AddNextElement(new NextElement("art", NextElement.NextElementType.elementFromUpLevel_startFromParentOfType, 0, StructureElement.Levels.zero, StructureElement.CountingTypes.newValue, false));
			trescJednostki.AddNextElement(new NextElement(NextElement.NextElementType.sameElement, StructureElement.Levels.zero, StructureElement.CountingTypes.newValue, false));
			trescJednostki.DisplaySymbol = "akapit w jednostce";
			IParagraphRange displayValue = new ParagraphRange();
			// The tree label here is the element's text, not a 30-character prefix.
			displayValue.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.elemText));
			trescJednostki.TreeDisplayValue = displayValue;
			docType.AddStructureElement(trescJednostki);
			}

		/// <summary>
		/// Defines a short marker line whose only follower rule enters an art_zm element.
		/// </summary>
		public static void PowinnoByc(DocumentGroup docType)
			{
			// The local is named trescJednostki but holds the powinnoByc element.
			StructureElement trescJednostki = new StructureElement("powinnoByc", "powinno być", docType);
			trescJednostki.SemanticError = false;
			trescJednostki.ElemType = StructureElement.StructureElementType.value_simple;
			trescJednostki.WithoutFormatting = true;

			// Matches an optional "a", then one of powinno, powinny, powinien or powinna, then
			// być/byc, brzmieć/brzmiec or mieć brzmienie, then an optional colon. The whitespace
			// between mieć and brzmienie is optional. For example, "a powinno brzmieć:" and
			// "powinien byc" both match.
			trescJednostki.AddRegEx(new RegularExpression(@"^(?<TEXT>(\s*a?\s*(powinno|powinny|powinien|powinna)\s+(by[cć]|brzmie[cć]|mie[cć]\s*brzmienie)\s*\:?\s*))$"));

			// No condition is attached, so this rule is not restricted by parent type.
			INextElement nextElement = new NextElement(NextElement.NextElementType.nextEnterElementOfElem, "art_zm", StructureElement.Levels.zero, StructureElement.CountingTypes.newValue, false);
			trescJednostki.AddNextElement(nextElement);
			IParagraphRange displayValue = new ParagraphRange();
			displayValue.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.elemText));
			trescJednostki.TreeDisplayValue = displayValue;
			docType.AddStructureElement(trescJednostki);
			}

		/// <summary>
		/// Defines the main root header line, centred in the document with a generated placeholder;
		/// its one follower rule allows typDokumentu.
		/// </summary>
		public static void Projekt(DocumentGroup docType)
			{
			var projekt = new StructureElement("projekt", "projekt", docType);
			projekt.MainRootElement = true;
			projekt.ElemType = StructureElement.StructureElementType.value_simple;
			projekt.WithoutFormatting = true;
			// The pattern is read from the class's projekt field rather than given inline, as
			// projektNr and projektData also do below.
			projekt.AddRegEx(new RegularExpression(TestUtils.projekt));
			projekt.Paragraph_Alignment = new Paragraph_Alignment(Paragraph_Alignment.AlignmentType.center);
			projekt.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "typDokumentu", StructureElement.Levels.zero, StructureElement.CountingTypes.plus, true));

			// Sets spacing before (12) and after (18) the centred header paragraph.
			projekt.SpaceBefore = 12;
			projekt.SpaceAfter = 18;
			projekt.DisplaySymbol = "Projekt z dnia ";
			// The document text is built from four parts in order: the display symbol "Projekt z
			// dnia ", the literal " ........... ", the current-year value and " r.". Because the
			// symbol ends with a space and the literal starts with one, two spaces appear before
			// the dots.
			IParagraphRange displayValue = new ParagraphRange();
			displayValue.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.elemDisplaySymbol));
			displayValue.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.characters, " ........... "));
			displayValue.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.currentYearValue));
			displayValue.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.characters, " r."));
			// The upper-case first-letter format is attached only to this document range; the tree
			// label built next has no format.
			var format = new RangeFormat(false, true);
			format.UpperCase = RangeFormat.UpperCaseType.firstLetter;
			displayValue.Format = format;
			// DocDisplayValue is a collection, so the range is added to it, whereas
			// TreeDisplayValue is assigned.
			projekt.DocDisplayValue.Add(displayValue);

			displayValue = new ParagraphRange();
			displayValue.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.elemText));
			projekt.TreeDisplayValue = displayValue;
			docType.AddStructureElement(projekt);
			}
				/// <summary>
		/// Header line "Projekt nr ..." of a draft, registered as a root element beside Projekt; it is
		/// followed by the draft date line or by the document type.
		/// </summary>
		public static void ProjektNr(DocumentGroup docType)
			{
			// Unlike Projekt, the document text is the symbol "Projekt nr " followed by the
			// recognised value, not a generated placeholder.
			var projekt = new StructureElement("projektNr", "projekt nr", docType);
			projekt.MainRootElement = true;
			projekt.ElemType = StructureElement.StructureElementType.value_simple;
			projekt.WithoutFormatting = true;
			projekt.AddRegEx(new RegularExpression(TestUtils.projektNr));
			projekt.Paragraph_Alignment = new Paragraph_Alignment(Paragraph_Alignment.AlignmentType.center);
			// projektData is listed first, with the true flag; typDokumentu follows with the flag
			// false.
			projekt.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "projektData", StructureElement.Levels.zero, StructureElement.CountingTypes.plus, true));
			projekt.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "typDokumentu", StructureElement.Levels.zero, StructureElement.CountingTypes.plus, false));
			projekt.DisplaySymbol = "Projekt nr ";
			IParagraphRange displayValue = new ParagraphRange();
			displayValue.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.elemDisplaySymbol));
			displayValue.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.elemValue));
			projekt.DocDisplayValue.Add(displayValue);
			displayValue = new ParagraphRange();
			displayValue.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.elemText));
			projekt.TreeDisplayValue = displayValue;
			docType.AddStructureElement(projekt);
			}

		/// <summary>
		/// Date line "z dnia ..." under a numbered draft header; only the document type follows it.
		/// </summary>
		public static void ProjektData(DocumentGroup docType)
			{
			// Not marked MainRootElement, unlike Projekt and ProjektNr; in this code it appears as
			// a follower only of projektNr.
			var projekt = new StructureElement("projektData", "projekt - data", docType);
			projekt.ElemType = StructureElement.StructureElementType.value_simple;
			projekt.WithoutFormatting = true;
			projekt.AddRegEx(new RegularExpression(TestUtils.projektData));
			projekt.Paragraph_Alignment = new Paragraph_Alignment(Paragraph_Alignment.AlignmentType.center);
			projekt.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "typDokumentu", StructureElement.Levels.zero, StructureElement.CountingTypes.plus, true));
			projekt.DisplaySymbol = "z dnia ";
			IParagraphRange displayValue = new ParagraphRange();
			displayValue.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.elemDisplaySymbol));
			// Rendered as "z dnia " followed by the value recognised by the projektData pattern.
			displayValue.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.elemValue));
			projekt.DocDisplayValue.Add(displayValue);
			displayValue = new ParagraphRange();
			displayValue.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.elemText));
			projekt.TreeDisplayValue = displayValue;
			docType.AddStructureElement(projekt);
			}
		}
	}

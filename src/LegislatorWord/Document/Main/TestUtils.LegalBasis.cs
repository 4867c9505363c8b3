/*
 * Builds and registers two structure-element definitions on a DocumentGroup: TrescUmowy sets up a
 * free-text value element, and PodstawaPrawna sets up an attribute element recognised by regular
 * expressions. Each method creates a StructureElement and sets its type and flags. It attaches
 * patterns, then appends NextElement entries that name the elements allowed to follow, some gated
 * by document-type conditions. It then sets spacing, indents and display ranges, and finally hands
 * the element to docType.AddStructureElement. PodstawaPrawna calls AddTrescPodstawaPrawna to add
 * follow-ups that are accepted but reported as structure errors. The only shared state is the set
 * of pattern and symbol fields of the partial TestUtils class, which both methods read.
 */
using LegislatorWord.DocTree.Errors;
using LegislatorWord.DocTree.Logic;
using System.Collections.Generic;

namespace LegislatorWord.Document.Main
{
    public static partial class TestUtils
    {
        #region Variable



        #region paragraph



        #region podstawa prawna

        #endregion
        #endregion

        #endregion

        #region Treść umowy

        /// <summary>
        /// Treść umowy
        /// </summary>
        /// <param name="docType">Typ dokumentu</param>
        public static void TrescUmowy(DocumentGroup docType)
        {
            // The first argument, trescUmowy, is the identifier; the second is a readable label.
            // Every setting below mutates this one instance, and nothing reaches docType until the
            // AddStructureElement call at the end.
            StructureElement strElem = new StructureElement("trescUmowy", "treść umowy", docType);
            // value_simple marks this as a plain value element, in contrast to the attr type used
            // by PodstawaPrawna below.
            strElem.ElemType = StructureElement.StructureElementType.value_simple;
            strElem.SemanticError = false;
            // WithoutFormatting is set here only; PodstawaPrawna instead sets alignment, indents
            // and a range format.
            strElem.WithoutFormatting = true;
            // The pattern comes from the shared TestUtils field
            // dowolnyTekst_przynajmniejJedenZnak. It is the only regex on this element, so text
            // has to match it for the element to be recognised.
            RegularExpression regEx = new RegularExpression(dowolnyTekst_przynajmniejJedenZnak);
            strElem.AddRegEx(regEx);
            //oprócz tekstu dowolnego są dostępne dowolne jednostki redakcyjne
            INextElement nextElem = new NextElement(NextElement.NextElementType.newElement, "par_pusty", StructureElement.Levels.up,
                StructureElement.CountingTypes.plus, false);
            // Each NextElement below follows the same shape: newElement, the target identifier,
            // Levels.up and CountingTypes.plus, with the last flag false. Only the target name
            // changes from entry to entry.
            strElem.AddNextElement(nextElem);

            nextElem = new NextElement(NextElement.NextElementType.newElement, "art_pusty", StructureElement.Levels.up,
                StructureElement.CountingTypes.plus, false);
            strElem.AddNextElement(nextElem);

            nextElem = new NextElement(NextElement.NextElementType.newElement, "czesc", StructureElement.Levels.up,
                StructureElement.CountingTypes.plus, false);
            strElem.AddNextElement(nextElem);

            nextElem = new NextElement(NextElement.NextElementType.newElement, "ksiega", StructureElement.Levels.up,
                StructureElement.CountingTypes.plus, false);
            strElem.AddNextElement(nextElem);

            nextElem = new NextElement(NextElement.NextElementType.newElement, "tytul", StructureElement.Levels.up,
                StructureElement.CountingTypes.plus, false);
            strElem.AddNextElement(nextElem);

            nextElem = new NextElement(NextElement.NextElementType.newElement, "dzial", StructureElement.Levels.up,
                StructureElement.CountingTypes.plus, false);
            strElem.AddNextElement(nextElem);

            nextElem = new NextElement(NextElement.NextElementType.newElement, "rozdzial", StructureElement.Levels.up,
                StructureElement.CountingTypes.plus, false);
            strElem.AddNextElement(nextElem);

            nextElem = new NextElement(NextElement.NextElementType.newElement, "oddzial", StructureElement.Levels.up,
                StructureElement.CountingTypes.plus, false);
            strElem.AddNextElement(nextElem);

            nextElem = new NextElement(NextElement.NextElementType.newElement, "par", StructureElement.Levels.up,
                StructureElement.CountingTypes.plus, false);
            strElem.AddNextElement(nextElem);

            nextElem = new NextElement(NextElement.NextElementType.newElement, "art", StructureElement.Levels.up,
                StructureElement.CountingTypes.plus, false);
            strElem.AddNextElement(nextElem);

            // These four targets are added after par and art in the same way. Adding or removing a
            // target here changes which units may follow this element.
            nextElem = new NextElement(NextElement.NextElementType.newElement, "cyfraRzymskaWyzszegoRzedu", StructureElement.Levels.up,
                StructureElement.CountingTypes.plus, false);
            strElem.AddNextElement(nextElem);

            nextElem = new NextElement(NextElement.NextElementType.newElement, "wielkaLiteraWyzszegoRzedu", StructureElement.Levels.up,
                StructureElement.CountingTypes.plus, false);
            strElem.AddNextElement(nextElem);

            nextElem = new NextElement(NextElement.NextElementType.newElement, "cyfraRzymska", StructureElement.Levels.up,
                StructureElement.CountingTypes.plus, false);
            strElem.AddNextElement(nextElem);

            nextElem = new NextElement(NextElement.NextElementType.newElement, "wielkaLitera", StructureElement.Levels.up,
                StructureElement.CountingTypes.plus, false);
            strElem.AddNextElement(nextElem);

            // The three annex-related targets are written with the continuation line unindented.
            // The arguments are the same as in the other entries.
            nextElem = new NextElement(NextElement.NextElementType.newElement, "zalacznik", StructureElement.Levels.up,
            StructureElement.CountingTypes.plus, false);
            strElem.AddNextElement(nextElem);

            nextElem = new NextElement(NextElement.NextElementType.newElement, "zalacznik_zalacznika", StructureElement.Levels.up,
            StructureElement.CountingTypes.plus, false);
            strElem.AddNextElement(nextElem);

            nextElem = new NextElement(NextElement.NextElementType.newElement, "zalaczniki_zalacznika", StructureElement.Levels.up,
            StructureElement.CountingTypes.plus, false);
            strElem.AddNextElement(nextElem);

            // uzasadnienie is added here without a condition. In PodstawaPrawna the same target is
            // limited to ROZSTRZYG_NADZ.
            nextElem = new NextElement(NextElement.NextElementType.newElement, "uzasadnienie", StructureElement.Levels.up,
                StructureElement.CountingTypes.plus, false);
            strElem.AddNextElement(nextElem);


            //oprócz występujących standardowych elementów są dostępne określone atrybuty

            nextElem = new NextElement(NextElement.NextElementType.sameElement,
                StructureElement.Levels.up,
                StructureElement.CountingTypes.newValue, false);
            // This entry uses the overload without a target name, so it points at sameElement. It
            // uses CountingTypes.newValue instead of plus, which is the one counting difference
            // from the entries above.
            strElem.AddNextElement(nextElem);
            // Spacing of 12 before and after matches the values PodstawaPrawna sets.
            strElem.SpaceBefore = 12;
            strElem.SpaceAfter = 12;

            // DisplaySymbol holds a separate label string, distinct from both strings passed to
            // the constructor.
            strElem.DisplaySymbol = "treść dokumentu";

            DocTree.Logic.Paragraph.IParagraphRange treeDisplayValue = new DocTree.Logic.Paragraph.ParagraphRange();
            treeDisplayValue = new DocTree.Logic.Paragraph.ParagraphRange();
            // The tree label is built from a single elemText element, so it shows the element's
            // text. PodstawaPrawna uses first30characters instead.
            treeDisplayValue.AddParElem(new DocTree.Logic.Paragraph.ParagraphElement(DocTree.Logic.Paragraph.ParagraphElementType.ParElemType.elemText));
            strElem.TreeDisplayValue = treeDisplayValue;

            // Registration happens last, so the element is added with every next-element entry and
            // display setting already in place.
            docType.AddStructureElement(strElem);
        }
        #endregion
        #region Podstawa prawna
        /// <summary>
        /// Podstawa prawna
        /// </summary>
        /// <param name="docType">Tpy dokumentu</param>
        public static void PodstawaPrawna(DocumentGroup docType)
        {
            #region Podstawa prawna

            // Here the identifier and the label are the same string, podstawaPrawna.
            StructureElement strElem = new StructureElement("podstawaPrawna", "podstawaPrawna", docType);
            // attr type: the matched text is treated as an attribute. The RegExAttribute created
            // below is what captures it.
            strElem.ElemType = StructureElement.StructureElementType.attr;
            strElem.SemanticError = false;
            strElem.EndChar = ":";
            // NotCreateAttributeIfHasParent is set to true. The effect of the flag lives in the
            // consuming logic.
            strElem.NotCreateAttributeIfHasParent = true;

            // The attribute is named podstawa_prawna, and its value part is of type attr. The same
            // attr instance is shared by all three regexes below.
            IRegExAttribute attr = new RegExAttribute("podstawa_prawna",
                new PartOfAttributeValue(
                    DocTree.Logic.PartOfAttributeValue.PartOfAttributeValueType.attr),
                true);

            // MainRootElement is set to true; TrescUmowy never sets this property.
            strElem.MainRootElement = true;

            // The two full-form patterns come from the TestUtils fields podstawaPrawnaCalosc and
            // podstawaPrawnaCalosc2, and both feed the same attribute.
            strElem.AddRegEx(new RegularExpression(podstawaPrawnaCalosc, attr));
            strElem.AddRegEx(new RegularExpression(podstawaPrawnaCalosc2, attr));
            // This pattern matches a line holding nothing but the opening words, with any
            // surrounding whitespace. For example, "  Na podstawie " matches. "Na podstawie art.
            // 5" does not, because $ requires the line to end after the optional trailing
            // whitespace. Since \s* allows zero spaces, "Napodstawie" also matches.
            strElem.AddRegEx(new RegularExpression(@"^\s*(?<VALUE>(Na\s*podstawie\s*))$", attr));

            strElem.SemanticError = false;
            // Justified alignment is set through a Paragraph_Alignment object rather than a plain
            // enum value.
            strElem.Paragraph_Alignment = new DocTree.Logic.Paragraph.Paragraph_Alignment(DocTree.Logic.Paragraph.Paragraph_Alignment.AlignmentType.justified);


            // This first par entry differs from the later ones: its last flag is true, and
            // OnEnterOnlyIfEndOfDocument is set on the next line.
            INextElement nextElem = new NextElement(NextElement.NextElementType.newElement, "par", StructureElement.Levels.up,
                StructureElement.CountingTypes.plus, true);
            // OnEnterOnlyIfEndOfDocument is set to true on this entry alone; no other next-element
            // entry in this file sets it.
            nextElem.OnEnterOnlyIfEndOfDocument = true;
            strElem.AddNextElement(nextElem);

            //oprócz tekstu dowolnego są dostępne dowolne jednostki redakcyjne
            nextElem = new NextElement(NextElement.NextElementType.newElement, "par_pusty", StructureElement.Levels.up,
            StructureElement.CountingTypes.plus, false);
            // par_pusty and art_pusty open the list of unconditional targets that mirrors the list
            // in TrescUmowy.
            strElem.AddNextElement(nextElem);

            nextElem = new NextElement(NextElement.NextElementType.newElement, "art_pusty", StructureElement.Levels.up,
            StructureElement.CountingTypes.plus, false);
            strElem.AddNextElement(nextElem);

            nextElem = new NextElement(NextElement.NextElementType.newElement, "czesc", StructureElement.Levels.up,
                StructureElement.CountingTypes.plus, false);
            strElem.AddNextElement(nextElem);

            nextElem = new NextElement(NextElement.NextElementType.newElement, "ksiega", StructureElement.Levels.up,
                StructureElement.CountingTypes.plus, false);
            strElem.AddNextElement(nextElem);

            nextElem = new NextElement(NextElement.NextElementType.newElement, "tytul", StructureElement.Levels.up,
                StructureElement.CountingTypes.plus, false);
            strElem.AddNextElement(nextElem);

            nextElem = new NextElement(NextElement.NextElementType.newElement, "dzial", StructureElement.Levels.up,
                StructureElement.CountingTypes.plus, false);
            strElem.AddNextElement(nextElem);

            nextElem = new NextElement(NextElement.NextElementType.newElement, "rozdzial", StructureElement.Levels.up,
                StructureElement.CountingTypes.plus, false);
            strElem.AddNextElement(nextElem);

            nextElem = new NextElement(NextElement.NextElementType.newElement, "oddzial", StructureElement.Levels.up,
                StructureElement.CountingTypes.plus, false);
            strElem.AddNextElement(nextElem);

            // par appears a second time here with the last flag false and no end-of-document
            // setting, so two par entries with different settings are registered.
            nextElem = new NextElement(NextElement.NextElementType.newElement, "par", StructureElement.Levels.up,
                StructureElement.CountingTypes.plus, false);
            strElem.AddNextElement(nextElem);

            nextElem = new NextElement(NextElement.NextElementType.newElement, "art", StructureElement.Levels.up,
                StructureElement.CountingTypes.plus, false);
            strElem.AddNextElement(nextElem);

            nextElem = new NextElement(NextElement.NextElementType.newElement, "cyfraRzymskaWyzszegoRzedu", StructureElement.Levels.up,
                StructureElement.CountingTypes.plus, false);
            strElem.AddNextElement(nextElem);

            nextElem = new NextElement(NextElement.NextElementType.newElement, "wielkaLiteraWyzszegoRzedu", StructureElement.Levels.up,
                StructureElement.CountingTypes.plus, false);
            strElem.AddNextElement(nextElem);

            nextElem = new NextElement(NextElement.NextElementType.newElement, "cyfraRzymska", StructureElement.Levels.up,
                StructureElement.CountingTypes.plus, false);
            strElem.AddNextElement(nextElem);

            nextElem = new NextElement(NextElement.NextElementType.newElement, "wielkaLitera", StructureElement.Levels.up,
                StructureElement.CountingTypes.plus, false);
            strElem.AddNextElement(nextElem);

            // stwierdzenieNiewaznosci is added with the last flag true and one document-type
            // condition.
            nextElem = new NextElement(NextElement.NextElementType.newElement,
                "stwierdzenieNiewaznosci", StructureElement.Levels.up, StructureElement.CountingTypes.plus, true);
            // This condition uses the overload that takes a single string. The conditions below
            // pass a List<string> of document types.
            nextElem.AddCondition(new Condition(Condition.ConditionType.isDocumentType, "ROZSTRZYG_NADZ"));
            strElem.AddNextElement(nextElem);

            nextElem = new NextElement(NextElement.NextElementType.newElement, "uzasadnienie", StructureElement.Levels.up,
              StructureElement.CountingTypes.plus, false);

            // uzasadnienie is offered only for ROZSTRZYG_NADZ documents, unlike the unconditional
            // uzasadnienie entry in TrescUmowy.
            nextElem.AddCondition(new Condition(Condition.ConditionType.isDocumentType, new List<string> { "ROZSTRZYG_NADZ" }));
            strElem.AddNextElement(nextElem);

            nextElem = new NextElement(NextElement.NextElementType.newElement, "rozpatrzenie",
                 StructureElement.Levels.up, StructureElement.CountingTypes.plus, false);
            // rozpatrzenie is limited to DECYZJA documents.
            nextElem.AddCondition(new Condition(Condition.ConditionType.isDocumentType, new List<string> { "DECYZJA" }));
            strElem.AddNextElement(nextElem);

            nextElem = new NextElement(NextElement.NextElementType.newElement, "pomiedzy",
                StructureElement.Levels.up, StructureElement.CountingTypes.plus, false);

            // pomiedzy is allowed for two document types. stronyPostanawiaja, added next, is
            // allowed only for POROZUMIENIE, so an ANEKS document gets pomiedzy but not
            // stronyPostanawiaja.
            nextElem.AddCondition(new Condition(Condition.ConditionType.isDocumentType, new List<string> {
                "POROZUMIENIE", "ANEKS" }));

            strElem.AddNextElement(nextElem);

            nextElem = new NextElement(NextElement.NextElementType.newElement, "stronyPostanawiaja",
                StructureElement.Levels.up, StructureElement.CountingTypes.plus, false);

            nextElem.AddCondition(new Condition(Condition.ConditionType.isDocumentType, new List<string> {
                "POROZUMIENIE"  }));

            strElem.AddNextElement(nextElem);

            // Both ustep entries use the constructor with an extra trailing false and carry an
            // ErrorDescription. The matching text is still recognised, and the message is attached
            // to it.
            nextElem = new NextElement(NextElement.NextElementType.newElement, "ustep_pierwszy_kropka",
                StructureElement.Levels.up, StructureElement.CountingTypes.plus, false, false);
            // The message is user-facing text and is shared word for word by both ustep entries.
            // Change both if the wording changes.
            nextElem.ErrorDescription = "NIEPRAWIDŁOWA JEDNOSTKA. Zamień ustęp na paragraf/artykuł";
            strElem.AddNextElement(nextElem);

            nextElem = new NextElement(NextElement.NextElementType.newElement, "ustep_pierwszy_dwukropek",
                StructureElement.Levels.up, StructureElement.CountingTypes.plus, false, false);
            nextElem.ErrorDescription = "NIEPRAWIDŁOWA JEDNOSTKA. Zamień ustęp na paragraf/artykuł";
            strElem.AddNextElement(nextElem);

            // srodtytul has no condition, so it can follow in any document type.
            nextElem = new NextElement(NextElement.NextElementType.newElement, "srodtytul",
                StructureElement.Levels.up, StructureElement.CountingTypes.plus, false);
            strElem.AddNextElement(nextElem);

            // trescDokumentu is registered twice with different conditions. This entry lists the
            // document types inline; the trailing comma inside the list initializer is valid C#.
            nextElem = new NextElement(NextElement.NextElementType.newElement,
              "trescDokumentu", StructureElement.Levels.up, StructureElement.CountingTypes.plus, false);
            nextElem.AddCondition(new Condition(Condition.ConditionType.isDocumentType, new List<string> { "KOMUNIKAT",
                "INFORMACJA",  "SPRAWOZDANIE", "WYROK", "OGŁOSZENIE", }));
            strElem.AddNextElement(nextElem);

            nextElem = new NextElement(NextElement.NextElementType.newElement,
                "trescDokumentu", StructureElement.Levels.up, StructureElement.CountingTypes.plus, false);
            // The second trescDokumentu entry takes its type list from the shared textOfDocument
            // field, so both lists affect when this target is offered.
            nextElem.AddCondition(new Condition(Condition.ConditionType.isDocumentType, textOfDocument));
            strElem.AddNextElement(nextElem);

            nextElem = new NextElement(NextElement.NextElementType.newElement,
                "trescMetrykowa", StructureElement.Levels.up, StructureElement.CountingTypes.plus, false);
            // This condition is isDocumentAttribute, not isDocumentType. It checks the three
            // symbols uchwalaSmb, zarzadzenieSmb and rozporzadzenieSmb.
            nextElem.AddCondition(new Condition(Condition.ConditionType.isDocumentAttribute, new List<string> { uchwalaSmb, zarzadzenieSmb, rozporzadzenieSmb }));
            strElem.AddNextElement(nextElem);

            // The error-flagged follow-ups are added after all the regular next elements and
            // before the formatting settings.
            AddTrescPodstawaPrawna(strElem);

            strElem.SpaceBefore = 12;
            strElem.SpaceAfter = 12;

            // The left indent uses the default constructor, while the first line gets an explicit
            // 21.26f. Only the first line of the legal-basis paragraph is indented by that value.
            strElem.Paragraph_LeftIndent = new DocTree.Logic.Paragraph.Paragraph_Indent();
            strElem.Paragraph_FirstLineIndent = new DocTree.Logic.Paragraph.Paragraph_Indent(21.26f);

            strElem.DisplaySymbol = "podstawa prawna";

            // A default RangeFormat is used as the paragraph format. Display ranges below are
            // given their own RangeFormat separately.
            DocTree.Logic.Paragraph.IRangeFormat format = new DocTree.Logic.Paragraph.RangeFormat();
            strElem.FormatOfParagraph = format;


            DocTree.Logic.Paragraph.IParagraphRange docDisplay = new DocTree.Logic.Paragraph.ParagraphRange();
            // charactersIfTextNotExists supplies the prefix text "Na podstawie art." for the case
            // where no text exists yet.
            DocTree.Logic.Paragraph.IParagraphElement docDisplayPE = new DocTree.Logic.Paragraph.ParagraphElement(
                DocTree.Logic.Paragraph.ParagraphElementType.ParElemType.charactersIfTextNotExists, "Na podstawie art.");
            docDisplay.AddParElem(docDisplayPE);
            // SetCursorAfterText is set after AddParElem, through the same element reference that
            // was added to the range.
            docDisplayPE.SetCursorAfterText = true;

            // This range gets RangeFormat(false, false), a different format from the
            // paragraph-level RangeFormat() set above.
            docDisplay.Format = new DocTree.Logic.Paragraph.RangeFormat(false, false);
            // DocDisplayValue is a list. This range is added first and carries no document-type
            // restriction; the ranges added next are each tied to document-type symbols.
            strElem.DocDisplayValue.Add(docDisplay);

            #endregion


            //doc Display value - po podstawie prawnej
            docDisplay = new DocTree.Logic.Paragraph.ParagraphRange();
            docDisplayPE = new DocTree.Logic.Paragraph.ParagraphElement(
                DocTree.Logic.Paragraph.ParagraphElementType.ParElemType.charactersIfTextNotExists,
                " uchwala się, co następuje:");
            docDisplay.AddParElem(docDisplayPE);
            // This range uses the single IsDocumentTypeSymbol property with uchwalaSmb. The
            // following ranges use the IsDocumentTypeSymbols list instead.
            docDisplayPE.IsDocumentTypeSymbol = uchwalaSmb;

            strElem.DocDisplayValue.Add(docDisplay);

            docDisplay = new DocTree.Logic.Paragraph.ParagraphRange();
            docDisplayPE = new DocTree.Logic.Paragraph.ParagraphElement(
                DocTree.Logic.Paragraph.ParagraphElementType.ParElemType.charactersIfTextNotExists,
                " zarządza się, co następuje:");
            docDisplay.AddParElem(docDisplayPE);
            // One closing phrase is shared by the zarzadzenie and rozporzadzenie document types.
            docDisplayPE.IsDocumentTypeSymbols = new List<string> { zarzadzenieSmb, rozporzadzenieSmb };
            strElem.DocDisplayValue.Add(docDisplay);

            docDisplay = new DocTree.Logic.Paragraph.ParagraphRange();
            docDisplayPE = new DocTree.Logic.Paragraph.ParagraphElement(
                DocTree.Logic.Paragraph.ParagraphElementType.ParElemType.charactersIfTextNotExists,
                " informuję:");
            docDisplay.AddParElem(docDisplayPE);
            // informacjaSmb and komunikatSmb share this closing phrase.
            docDisplayPE.IsDocumentTypeSymbols = new List<string> { informacjaSmb, komunikatSmb };
            strElem.DocDisplayValue.Add(docDisplay);

            docDisplay = new DocTree.Logic.Paragraph.ParagraphRange();
            docDisplayPE = new DocTree.Logic.Paragraph.ParagraphElement(
                DocTree.Logic.Paragraph.ParagraphElementType.ParElemType.charactersIfTextNotExists,
                " strony ustalają, co następuje:");
            docDisplay.AddParElem(docDisplayPE);
            // This phrase is tied only to aneksSmb. No other symbol in this file gets it.
            docDisplayPE.IsDocumentTypeSymbols = new List<string> { aneksSmb };

            strElem.DocDisplayValue.Add(docDisplay);

            //end doc display po podstawie


            DocTree.Logic.Paragraph.IParagraphRange treeDisplayValue = new DocTree.Logic.Paragraph.ParagraphRange();


            // The tree label uses first30characters, not the elemText element used by TrescUmowy.
            treeDisplayValue.AddParElem(new DocTree.Logic.Paragraph.ParagraphElement(
                DocTree.Logic.Paragraph.ParagraphElementType.ParElemType.first30characters));
            strElem.TreeDisplayValue = treeDisplayValue;

            DocTree.Logic.Paragraph.IParagraphRange docDisplayTextAfterText = new DocTree.Logic.Paragraph.ParagraphRange();
            // elemEndChar refers to the element's end character, which EndChar set to ":" at the
            // top of this method. It is added as the text displayed after the text.
            docDisplayTextAfterText.AddParElem(new DocTree.Logic.Paragraph.ParagraphElement(
                DocTree.Logic.Paragraph.ParagraphElementType.ParElemType.elemEndChar));
            strElem.DocDisplayTextAfterText.Add(docDisplayTextAfterText);

            // Registration comes last, as in TrescUmowy, so every setting made above is in place
            // when docType receives the element.
            docType.AddStructureElement(strElem);
        }

        /// <summary>
        /// Adds two follow-up entries, trescJednostki and trescJednostkiDwukropek, which differ
        /// only in the target name. Both use the same error text and the same two conditions. The
        /// format string only places argument {1}, the newline, twice; so the message gets a blank
        /// line before the proposed solution.
        /// </summary>
        private static void AddTrescPodstawaPrawna(StructureElement strElem)
        {
            //wyświetlanie błędu
            string errorDesc = string.Format(@"Treść podstawy prawnej powinna być zapisana w jednym akapicie (nawet wówczas, gdy składa się z kilku zdań). Proponowane rozwiązanie:{1}{1}- scal treść od nowego akapitu z treścią podstawy prawnej.", postanowienieSmb, System.Environment.NewLine);

            // Levels.zero keeps the offending unit text at the legal basis's own level. It goes
            // through AddNextElementWithSyntacticError, so it is still accepted but flagged with
            // errorDesc rather than being rejected.
            INextElement nextElem = new NextElement(NextElement.NextElementType.newElement, "trescJednostki",
                StructureElement.Levels.zero, StructureElement.CountingTypes.plus, false);
            nextElem.ErrorDescription = errorDesc;
            // ClearParentSyntacticError is set on this entry. The same flag is set on the second
            // entry below.
            nextElem.ClearParentSyntacticError = true;
            // The error is classified as a structure error, not a syntax error.
            nextElem.ErrorType = ErrorType.structure;
            // The first condition matches when the parent is, or the node before is, one of the
            // two unit-content types. This check is what catches text that continues after a legal
            // basis.
            nextElem.AddCondition(new Condition(Condition.ConditionType.hasParentOfType_Or_NodeBeforeIsOfType, new List<string> { "trescJednostki",
                                                                                            "trescJednostkiDwukropek"}));
            // The second condition limits the check to four document symbols, including
            // postanowienieSmb. That symbol does not appear in the display ranges of
            // PodstawaPrawna.
            nextElem.AddCondition(new Condition(Condition.ConditionType.isDocumentType, new List<string> { uchwalaSmb,zarzadzenieSmb,
                                                                                            rozporzadzenieSmb, postanowienieSmb}));
            // AddNextElementWithSyntacticError is used here instead of AddNextElement, keeping
            // this entry apart from the regular next elements.
            strElem.AddNextElementWithSyntacticError(nextElem);

            // The second entry is identical to the first except for its target,
            // trescJednostkiDwukropek, so a unit ending in a colon gets the same treatment.
            nextElem = new NextElement(NextElement.NextElementType.newElement, "trescJednostkiDwukropek",
                StructureElement.Levels.zero, StructureElement.CountingTypes.plus, false);
            nextElem.ErrorDescription = errorDesc;
            nextElem.ClearParentSyntacticError = true;
            nextElem.ErrorType = ErrorType.structure;
            nextElem.AddCondition(new Condition(Condition.ConditionType.hasParentOfType_Or_NodeBeforeIsOfType, new List<string> { "trescJednostki",
                                                                                            "trescJednostkiDwukropek"}));
            nextElem.AddCondition(new Condition(Condition.ConditionType.isDocumentType, new List<string> { uchwalaSmb,zarzadzenieSmb,
                                                                                            rozporzadzenieSmb, postanowienieSmb}));
            // Both entries go through the same error-adding call, so any change to one should be
            // made to the other as well.
            strElem.AddNextElementWithSyntacticError(nextElem);
        }
        #endregion


    }
}

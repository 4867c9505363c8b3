/*
 * Registers the structure elements for annex titles, and for the blank lines that follow them,
 * into a DocumentGroup. Each public method builds one StructureElement and then passes it to
 * docType.AddStructureElement. The build sets the element's symbol and label, its kind, and the
 * patterns a left-aligned paragraph must match. It also sets the list of elements allowed to
 * follow, the spacing and uppercase formatting, and what the tree view shows. The elements refer
 * to each other only through symbol strings, such as "zalacznik_tytul" or
 * "zalacznik_tytulParagrafowy", so renaming a symbol means editing every method that names it.
 */
using System.Windows.Forms;
using LegislatorWord.DocTree;
using LegislatorWord.DocTree.Logic;
using LegislatorWord.DocTree.Logic.Paragraph;
using LegislatorWord.Common.Extensions;
using Aspose.Words;
using Aspose.Words.Tables;
using LegislatorWord.Common;

namespace LegislatorWord.Document.Main
{
    public static partial class TestUtils
    {
        /// <summary>
        /// Defines the paragraph-style annex title "zalacznik_tytulParagrafowy" as an attr-kind
        /// element. Its follow-on list is much longer than the plain title's: after it may come
        /// contract-date and party lines, first-paragraph openers, a binary annex, every unit level
        /// from czesc down to art, or its own continuation line.
        /// </summary>
        public static void ZalacznikTytulParagrafowy(DocumentGroup docType)
        {
            StructureElement elem = new StructureElement("zalacznik_tytulParagrafowy", "tytuł załącznika", docType);
            elem.SemanticError = false;
            elem.ElemType = StructureElement.StructureElementType.attr;
            // Ties the regex match to the attribute "zalacznik_typDokumentu", with
            // PartOfAttributeValueType.attr selecting which part of the value is used.
            // ZalacznikTytul builds the same attribute, so both title forms fill the same
            // attribute.
            IRegExAttribute regExAtt = new RegExAttribute("zalacznik_typDokumentu", new PartOfAttributeValue(PartOfAttributeValue.PartOfAttributeValueType.attr));

            // The pattern comes from the tytulParagrafowy member of TestUtils. The paragraph must
            // also be left-aligned, matching the Paragraph_Alignment set just below.
            elem.AddRegEx(new RegularExpression(tytulParagrafowy, Paragraph_Alignment.AlignmentType.left, regExAtt)); //1
            // Sharing the base symbol with the element built by ZalacznikTytul groups the
            // paragraph-style title under the plain annex title.
            elem.BaseElementSymbol = "zalacznik_tytul"; //3                

            //typ paragrafu
            // lewy
            elem.Paragraph_Alignment = new Paragraph_Alignment(Paragraph_Alignment.AlignmentType.left);

            // Every candidate from here to "zalacznikParagrafowyPustaLinia" is a new element on
            // the same level (Levels.zero) with plus counting. Only the final "trescZalacznikowa"
            // entry passes true as the last argument.
            INextElement next = new NextElement(NextElement.NextElementType.newElement, "dataZawarciaPomiedzyZeStrona", StructureElement.Levels.zero, StructureElement.CountingTypes.plus, false);
            elem.AddNextElement(next);

            next = new NextElement(NextElement.NextElementType.newElement, "dataZawarciaPomiedzy", StructureElement.Levels.zero, StructureElement.CountingTypes.plus, false);
            elem.AddNextElement(next);

            next = new NextElement(NextElement.NextElementType.newElement, "dataZawarcia", StructureElement.Levels.zero, StructureElement.CountingTypes.plus, false);
            elem.AddNextElement(next);

            next = new NextElement(NextElement.NextElementType.newElement, "pomiedzy_strona", StructureElement.Levels.zero, StructureElement.CountingTypes.plus, false);
            elem.AddNextElement(next);

            next = new NextElement(NextElement.NextElementType.newElement, "pomiedzy", StructureElement.Levels.zero, StructureElement.CountingTypes.plus, false);
            elem.AddNextElement(next);

            next = new NextElement(NextElement.NextElementType.newElement, "obwieszczenie_ustep_pierwszy_dwukropek", StructureElement.Levels.zero, StructureElement.CountingTypes.plus, false);
            elem.AddNextElement(next);

            next = new NextElement(NextElement.NextElementType.newElement, "ustep_pierwszy_kropka", StructureElement.Levels.zero, StructureElement.CountingTypes.plus, false);
            elem.AddNextElement(next);

            next = new NextElement(NextElement.NextElementType.newElement, "ustep_pierwszy_dwukropek", StructureElement.Levels.zero, StructureElement.CountingTypes.plus, false);
            elem.AddNextElement(next);

            next = new NextElement(NextElement.NextElementType.newElement, "zalacznikBinarny", StructureElement.Levels.zero, StructureElement.CountingTypes.plus, false);
            elem.AddNextElement(next);

            next = new NextElement(NextElement.NextElementType.newElement, "czesc", StructureElement.Levels.zero, StructureElement.CountingTypes.plus, false);
            elem.AddNextElement(next);

            next = new NextElement(NextElement.NextElementType.newElement, "ksiega", StructureElement.Levels.zero, StructureElement.CountingTypes.plus, false);
            elem.AddNextElement(next);

            next = new NextElement(NextElement.NextElementType.newElement, "tytul", StructureElement.Levels.zero, StructureElement.CountingTypes.plus, false);
            elem.AddNextElement(next);

            next = new NextElement(NextElement.NextElementType.newElement, "dzial", StructureElement.Levels.zero, StructureElement.CountingTypes.plus, false);
            elem.AddNextElement(next);

            next = new NextElement(NextElement.NextElementType.newElement, "rozdzial", StructureElement.Levels.zero, StructureElement.CountingTypes.plus, false);
            elem.AddNextElement(next);

            next = new NextElement(NextElement.NextElementType.newElement, "oddzial", StructureElement.Levels.zero, StructureElement.CountingTypes.plus, false);
            elem.AddNextElement(next);

            next = new NextElement(NextElement.NextElementType.newElement, "cyfraRzymskaWyzszegoRzedu", StructureElement.Levels.zero, StructureElement.CountingTypes.plus, false);
            elem.AddNextElement(next);

            next = new NextElement(NextElement.NextElementType.newElement, "wielkaLiteraWyzszegoRzedu", StructureElement.Levels.zero, StructureElement.CountingTypes.plus, false);
            elem.AddNextElement(next);

            next = new NextElement(NextElement.NextElementType.newElement, "par", StructureElement.Levels.zero, StructureElement.CountingTypes.plus, false);
            elem.AddNextElement(next);

            next = new NextElement(NextElement.NextElementType.newElement, "art", StructureElement.Levels.zero, StructureElement.CountingTypes.plus, false);
            elem.AddNextElement(next);

            next = new NextElement(NextElement.NextElementType.newElement, "zalacznikParagrafowyPustaLinia", StructureElement.Levels.zero, StructureElement.CountingTypes.plus, false);
            elem.AddNextElement(next);

            // This entry alone uses nextEnterElementOfElemAndBaseElemsOfElem with "typDokumentu".
            // Its NotCreateAttributes flag is set, so it differs from the other entries by not
            // creating attributes.
            next = new NextElement(NextElement.NextElementType.nextEnterElementOfElemAndBaseElemsOfElem, "typDokumentu",
                StructureElement.Levels.zero, StructureElement.CountingTypes.plus, false);
            next.NotCreateAttributes = true;
            elem.AddNextElement(next);

            // The three annex symbols use Levels.up rather than zero. A new annex, annex of an
            // annex, or annex list therefore starts one level higher instead of under this title.
            elem.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "zalacznik", StructureElement.Levels.up, StructureElement.CountingTypes.plus, false));

            elem.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "zalacznik_zalacznika", StructureElement.Levels.up, StructureElement.CountingTypes.plus, false));

            elem.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "zalaczniki_zalacznika", StructureElement.Levels.up, StructureElement.CountingTypes.plus, false));

            // Points to the element built by ZalacznikTytulParagrafowy_DalszaCzesc, which takes
            // further text lines of the title.
            next = new NextElement(NextElement.NextElementType.newElement, "zalacznik_tytulParagrafowy_dalszaCzesc", StructureElement.Levels.zero, StructureElement.CountingTypes.plus, false);
            elem.AddNextElement(next);

            next = new NextElement(NextElement.NextElementType.newElement, "trescZalacznikowa", StructureElement.Levels.zero, StructureElement.CountingTypes.plus, true);
            elem.AddNextElement(next);

            // Leaves 12 units of space on both sides. RangeFormat with UpperCaseType.all sets the
            // title paragraph to full uppercase. The same settings are repeated in the other two
            // title methods.
            elem.SpaceBefore = 12;
            elem.SpaceAfter = 12;
            IRangeFormat rf = new RangeFormat(true, false);
            rf.UpperCase = RangeFormat.UpperCaseType.all;
            elem.FormatOfParagraph = rf;
            elem.DisplaySymbol = "tytuł załącznika par.";

            IParagraphRange pr = new ParagraphRange();
            pr = new ParagraphRange();
            // The tree node shows the paragraph text followed by the display symbol, for example
            // the title text and then "tytuł załącznika par.".
            pr.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.elemText));
            pr.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.elemDisplaySymbol));
            elem.TreeDisplayValue = pr;

            docType.AddStructureElement(elem);
        }
        /// <summary>
        /// Defines the continuation line of a paragraph-style title. It is value_simple rather than
        /// attr and carries no attribute link, so these lines do not feed "zalacznik_typDokumentu".
        /// Its tree node shows only the text, without a display symbol.
        /// </summary>
        public static void ZalacznikTytulParagrafowy_DalszaCzesc(DocumentGroup docType)
        {
            StructureElement elem = new StructureElement("zalacznik_tytulParagrafowy_dalszaCzesc", "tytuł załącznika", docType);
            elem.SemanticError = false;
            elem.ElemType = StructureElement.StructureElementType.value_simple;

            // The pattern comes from the TestUtils member
            // dowolnyTekst_przynajmniejJedenZnak_bezArtPar, and the paragraph must be
            // left-aligned.
            elem.AddRegEx(new RegularExpression(dowolnyTekst_przynajmniejJedenZnak_bezArtPar, Paragraph_Alignment.AlignmentType.left)); //1                        
            elem.BaseElementSymbol = "zalacznik_tytul"; //3                
            //typ paragrafu
            // lewy
                elem.Paragraph_Alignment = new Paragraph_Alignment(Paragraph_Alignment.AlignmentType.left);

            // Here "zalacznikBinarny" is added with true as the last argument. In the title method
            // above, the same entry passes false.
            INextElement next = new NextElement(NextElement.NextElementType.newElement, "zalacznikBinarny", StructureElement.Levels.zero, StructureElement.CountingTypes.plus, true);
            elem.AddNextElement(next);
            next = new NextElement(NextElement.NextElementType.newElement, "czesc", StructureElement.Levels.zero, StructureElement.CountingTypes.plus, false);
            elem.AddNextElement(next);
            next = new NextElement(NextElement.NextElementType.newElement, "ksiega", StructureElement.Levels.zero, StructureElement.CountingTypes.plus, false);
            elem.AddNextElement(next);
            next = new NextElement(NextElement.NextElementType.newElement, "tytul", StructureElement.Levels.zero, StructureElement.CountingTypes.plus, false);
            elem.AddNextElement(next);
            next = new NextElement(NextElement.NextElementType.newElement, "dzial", StructureElement.Levels.zero, StructureElement.CountingTypes.plus, false);
            elem.AddNextElement(next);
            next = new NextElement(NextElement.NextElementType.newElement, "rozdzial", StructureElement.Levels.zero, StructureElement.CountingTypes.plus, false);
            elem.AddNextElement(next);
            next = new NextElement(NextElement.NextElementType.newElement, "oddzial", StructureElement.Levels.zero, StructureElement.CountingTypes.plus, false);
            elem.AddNextElement(next);
            next = new NextElement(NextElement.NextElementType.newElement, "par", StructureElement.Levels.zero, StructureElement.CountingTypes.plus, false);
            elem.AddNextElement(next);
            next = new NextElement(NextElement.NextElementType.newElement, "art", StructureElement.Levels.zero, StructureElement.CountingTypes.plus, false);
            elem.AddNextElement(next);
            next = new NextElement(NextElement.NextElementType.newElement, "zalacznikParagrafowyPustaLinia", StructureElement.Levels.zero, StructureElement.CountingTypes.plus, false);
            elem.AddNextElement(next);
            // The element lists itself as a successor, but only when textIsNotEmpty holds. Several
            // non-empty lines can therefore chain as continuation lines, while a blank line goes
            // to the other candidates such as "zalacznikParagrafowyPustaLinia".
            next = new NextElement(NextElement.NextElementType.newElement, "zalacznik_tytulParagrafowy_dalszaCzesc", StructureElement.Levels.zero, StructureElement.CountingTypes.plus, true);
            next.AddCondition(new Condition(Condition.ConditionType.textIsNotEmpty));
            elem.AddNextElement(next);
            next = new NextElement(NextElement.NextElementType.newElement, "trescZalacznikowa", StructureElement.Levels.zero, StructureElement.CountingTypes.plus, true);
            elem.AddNextElement(next);

            elem.SpaceBefore = 12;
            elem.SpaceAfter = 12;
            IRangeFormat rf = new RangeFormat(true, false);
            rf.UpperCase = RangeFormat.UpperCaseType.all;
            elem.FormatOfParagraph = rf;
            // This display symbol has no trailing period, unlike "tytuł załącznika par." in the
            // element it continues.
            elem.DisplaySymbol = "tytuł załącznika par";

            IParagraphRange pr = new ParagraphRange();
            pr = new ParagraphRange();
            pr.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.elemText));
            elem.TreeDisplayValue = pr;

            docType.AddStructureElement(elem);
        }



        /// <summary>
        /// Defines the plain annex title "zalacznik_tytul", which the two paragraph-style elements
        /// use as their base element. It matches the tytulZalacznika pattern and fills
        /// "zalacznik_typDokumentu" through the same attribute link. It also exports the text
        /// through an XmlConfig named "tytul".
        /// </summary>
        public static void ZalacznikTytul(DocumentGroup docType)
        {
            StructureElement elem = new StructureElement("zalacznik_tytul", "tytuł załącznika", docType);
            elem.SemanticError = false;
            elem.ElemType = StructureElement.StructureElementType.attr;
            IRegExAttribute regExAtt = new RegExAttribute("zalacznik_typDokumentu", new PartOfAttributeValue(PartOfAttributeValue.PartOfAttributeValueType.attr));

            elem.AddRegEx(new RegularExpression(tytulZalacznika, Paragraph_Alignment.AlignmentType.left, regExAtt)); //1
            //automatyczne wyciąganie wartości atrybutu z wyrażenia regularnego
            IXmlConfig xmlConfig = new XmlConfig("tytul", XmlConfig.ValueTypes.text);
            elem.XmlConfigs.Add(xmlConfig); //2

            //typ paragrafu
            // lewy
                elem.Paragraph_Alignment = new Paragraph_Alignment(Paragraph_Alignment.AlignmentType.left);

            // Its follow-on list is short: a binary annex, a continuation of itself, its own
            // blank-line element, the three higher-level annex symbols, and "trescZalacznikowa".
            INextElement next = new NextElement(NextElement.NextElementType.newElement, "zalacznikBinarny", StructureElement.Levels.zero, StructureElement.CountingTypes.plus, false);
            elem.AddNextElement(next);
            // The sameElement entry takes no symbol. Guarded by textIsNotEmpty, it lets a
            // following non-empty paragraph continue this same title rather than start a new
            // element.
            next = new NextElement(NextElement.NextElementType.sameElement, StructureElement.Levels.zero, StructureElement.CountingTypes.plus, false);
                next.AddCondition(new Condition(Condition.ConditionType.textIsNotEmpty));
            elem.AddNextElement(next);
            // Leads to "zalacznikPustaLinia", the blank-line element built at the end of this
            // file. The paragraph-style title instead uses "zalacznikParagrafowyPustaLinia".
            next = new NextElement(NextElement.NextElementType.newElement, "zalacznikPustaLinia", StructureElement.Levels.zero, StructureElement.CountingTypes.plus, false);
            elem.AddNextElement(next);

            elem.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "zalacznik", StructureElement.Levels.up, StructureElement.CountingTypes.plus, false));

            elem.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "zalacznik_zalacznika", StructureElement.Levels.up, StructureElement.CountingTypes.plus, false));

            elem.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "zalaczniki_zalacznika", StructureElement.Levels.up, StructureElement.CountingTypes.plus, false));

            next = new NextElement(NextElement.NextElementType.newElement, "trescZalacznikowa", StructureElement.Levels.zero, StructureElement.CountingTypes.plus, true);
            elem.AddNextElement(next);

            elem.SpaceBefore = 12;
            elem.SpaceAfter = 12;
            IRangeFormat rf = new RangeFormat(true, false);
            rf.UpperCase = RangeFormat.UpperCaseType.all;
            elem.FormatOfParagraph = rf;
            // The display symbol ends with a colon and a space, and the tree node shows the text
            // followed by this symbol.
            elem.DisplaySymbol = "tytuł: ";

            IParagraphRange pr = new ParagraphRange();
            pr = new ParagraphRange();
            pr.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.elemText));
            pr.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.elemDisplaySymbol));
            elem.TreeDisplayValue = pr;

            docType.AddStructureElement(elem);
        }

        #region Specjalny PustaLinia dla załacznika
        /// <summary>
        /// Defines the blank line that follows a paragraph-style title. Unlike ZalacznikPustaLinia
        /// it has no sameElement or "trescZalacznikowa" entries. Its successors are only the three
        /// higher-level annex symbols and "uzasadnienie".
        /// </summary>
        public static void ZalacznikParagrafowyPustaLinia(DocumentGroup docType)
        {
            StructureElement elem = new StructureElement("zalacznikParagrafowyPustaLinia", "pusta linia", docType);
            elem.SemanticError = false;
            elem.ElemType = StructureElement.StructureElementType.value_simple;
            // WithoutFormatting is set on both blank-line elements, and neither gets the spacing
            // or uppercase format used by the titles.
            elem.WithoutFormatting = true;
            // Matches an empty or whitespace-only paragraph: "" and "   " match, " a" does not.
            elem.AddRegEx(new RegularExpression(@"^\s*$")); //1            


            // Names the paragraph-style title as the element whose next-enter handling this blank
            // line takes as its base.
            elem.BaseNextEnterElementSymbol = "zalacznik_tytulParagrafowy";

            elem.DisplaySymbol = "pusta linia";

            elem.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "zalacznik", StructureElement.Levels.up, StructureElement.CountingTypes.plus, false));

            elem.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "zalacznik_zalacznika", StructureElement.Levels.up, StructureElement.CountingTypes.plus, false));

            elem.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "zalaczniki_zalacznika", StructureElement.Levels.up, StructureElement.CountingTypes.plus, false));

            // This call uses the overload with an extra true argument after Levels.up, which only
            // the "uzasadnienie" entries in this file pass.
            elem.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "uzasadnienie", StructureElement.Levels.up, true, StructureElement.CountingTypes.plus, false));

            IParagraphRange pr = new ParagraphRange();
            pr.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.elemText));

            elem.TreeDisplayValue = pr;

            docType.AddStructureElement(elem);
        }

        /// <summary>
        /// Defines the blank line used after a plain annex title, including the same
        /// whitespace-only match and the "uzasadnienie" entry as the paragraph-style variant.
        /// </summary>
        public static void ZalacznikPustaLinia(DocumentGroup docType)
        {
            StructureElement elem = new StructureElement("zalacznikPustaLinia", "pusta linia", docType);
            elem.SemanticError = false;
            elem.ElemType = StructureElement.StructureElementType.value_simple;
            elem.WithoutFormatting = true;
            elem.AddRegEx(new RegularExpression(@"^\s*$")); //1            

            // Allows several blank lines in a row to stay in this element. The entry carries no
            // condition, unlike the title's sameElement entry.
            elem.AddNextElement(new NextElement(NextElement.NextElementType.sameElement, StructureElement.Levels.zero, StructureElement.CountingTypes.plus, false));

            elem.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "zalacznik", StructureElement.Levels.up, StructureElement.CountingTypes.plus, false));

            elem.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "zalacznik_zalacznika", StructureElement.Levels.up, StructureElement.CountingTypes.plus, false));

            elem.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "zalaczniki_zalacznika", StructureElement.Levels.up, StructureElement.CountingTypes.plus, false));

            elem.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "uzasadnienie", StructureElement.Levels.up, true, StructureElement.CountingTypes.plus, false));

            // The nextEnterOfNodeBefore entry has an empty symbol. Its candidates are taken from
            // the node before the blank line rather than named here.
            elem.AddNextElement(new NextElement(NextElement.NextElementType.nextEnterOfNodeBefore, "", StructureElement.Levels.zero, StructureElement.CountingTypes.plus, false));

            // As in both title methods, "trescZalacznikowa" is added last and with true as the
            // final argument.
            INextElement next = new NextElement(NextElement.NextElementType.newElement, "trescZalacznikowa", StructureElement.Levels.zero, StructureElement.CountingTypes.plus, true);
            elem.AddNextElement(next);

            elem.DisplaySymbol = "pusta linia";

            IParagraphRange pr = new ParagraphRange();
            pr.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.elemText));

            elem.TreeDisplayValue = pr;

            docType.AddStructureElement(elem);
        }
        #endregion
    }
}

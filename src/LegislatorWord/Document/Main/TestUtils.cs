/*
 * Each method builds one kind of structure element for the given DocumentGroup and registers it.
 * It sets the element's matching regular expressions, paragraph layout, and document and tree
 * display ranges. It also lists the elements that may follow it, and adds it to the group with
 * AddStructureElement as its last step. The methods never call each other; they link only through
 * the string symbols passed to NextElement, which must equal the first StructureElement
 * constructor argument of the target. stwierdzenieNiewaznosci leads to uzasadnienie or
 * rozstrzygniecie, rozstrzygniecie leads up to uzasadnienie, uzasadnienie leads down to
 * trescUzasadnienia, and doWiadomosci leads down to trescDoWiadomosci, so renaming any symbol
 * breaks these links.
 */
using LegislatorWord.DocTree.Logic;
using System.Collections.Generic;
using System.Linq;
using static LegislatorWord.DocTree.Logic.NextElement;
using static LegislatorWord.DocTree.Logic.StructureElement;
using Paragraph = LegislatorWord.DocTree.Logic.Paragraph;
namespace LegislatorWord.Document.Main
{
    public static partial class TestUtils
    {
        /// <summary>
        /// Artykulowanie stwierdzenia nieważności
        /// </summary>
        /// <param name="docType"></param>
        public static void StwierdzenieNiewaznosci(DocumentGroup docType)
        {
            // The first argument is the symbol other elements name in NextElement, the second the
            // readable name; docType is passed here and again to AddStructureElement at the end,
            // after all settings are in place.
            StructureElement stwierdzenieNiewaznosci = new StructureElement(
                "stwierdzenieNiewaznosci",
                "stwierdzenie nieważności",
                docType);
            stwierdzenieNiewaznosci.SemanticError = false;
            stwierdzenieNiewaznosci.ElemType = StructureElementType.value_simple;
            // Of the elements here, only this one, rozstrzygniecie and trescUzasadnienia set
            // FormattingOnlyIfCreatedAsNextEnter; all three also set WithoutFormatting.
            stwierdzenieNiewaznosci.FormattingOnlyIfCreatedAsNextEnter = true;
            stwierdzenieNiewaznosci.WithoutFormatting = true;

            // stwierdzamNiewaznosc is a pattern member of this partial class reached by simple
            // name, and is used by no other element here.
            stwierdzenieNiewaznosci.AddRegEx(new RegularExpression(stwierdzamNiewaznosc));
            stwierdzenieNiewaznosci.NewValueOfFirstElement = "stwierdzam nieważność";
            stwierdzenieNiewaznosci.Paragraph_Alignment = new Paragraph.Paragraph_Alignment(Paragraph.Paragraph_Alignment.AlignmentType.justified);
            // Two follow-on options: uzasadnienie at Levels.zero with final flag false, and
            // rozstrzygniecie at Levels.low with final flag true; only this method passes the
            // leading true argument to NextElement.
            INextElement ne = new NextElement(true, NextElementType.newElement, "uzasadnienie", Levels.zero, CountingTypes.plus, false);
            stwierdzenieNiewaznosci.AddNextElement(ne);
            ne = new NextElement(true, NextElementType.newElement, "rozstrzygniecie", Levels.low, CountingTypes.plus, true);
            stwierdzenieNiewaznosci.AddNextElement(ne);

            stwierdzenieNiewaznosci.DisplaySymbol = "stwierdzam_niewaznosc";
            // The document shows the bare value in RangeFormat(true, false), while the tree shows
            // elemText rather than the elemDisplayValue used by Uzasadnienie.
            Paragraph.IParagraphRange r = new Paragraph.ParagraphRange();
            r.AddParElem(new Paragraph.ParagraphElement(Paragraph.ParagraphElementType.ParElemType.elemValue));
            r.Format = new Paragraph.RangeFormat(true, false);
            stwierdzenieNiewaznosci.DocDisplayValue.Add(r);

            r = new Paragraph.ParagraphRange();
            r.AddParElem(new Paragraph.ParagraphElement(Paragraph.ParagraphElementType.ParElemType.elemText));
            stwierdzenieNiewaznosci.TreeDisplayValue = r;

            stwierdzenieNiewaznosci.SpaceBefore = 9;

            docType.AddStructureElement(stwierdzenieNiewaznosci);
        }

        /// <summary>
        /// Artykulowanie uzasadnienia
        /// </summary>
        /// <param name="docType"></param>
        public static void Uzasadnienie(DocumentGroup docType)
        {
            StructureElement uzasadnienie = new StructureElement(
                "uzasadnienie",
                "uzasadnienie",
                docType);
            uzasadnienie.SemanticError = false;
            uzasadnienie.ElemType = StructureElementType.value_simple;
            // RootElement is set on both the structure element and its XML configuration;
            // doWiadomosci uses the same pairing.
            uzasadnienie.RootElement = true;

            uzasadnienie.AddRegEx(new RegularExpression(TestUtils.uzasadnienie));
            // The XML node is named uzasadnienie with ValueTypes.text, whereas doWiadomosci uses
            // formattedText.
            IXmlConfig x = new XmlConfig("uzasadnienie", XmlConfig.ValueTypes.text);
            x.RootElement = true;
            uzasadnienie.XmlConfigs.Add(x);
            uzasadnienie.NewValueOfFirstElement = "Uzasadnienie";
            uzasadnienie.Paragraph_Alignment = new Paragraph.Paragraph_Alignment(Paragraph.Paragraph_Alignment.AlignmentType.justified);
            // Paragraph-wide format uppercases only the first letter, unlike UpperCaseType.all in
            // rozstrzygniecie, trescUzasadnienia and the obwieszczenie element.
            Paragraph.IRangeFormat firstelementFormat = new Paragraph.RangeFormat(true, false);
            firstelementFormat.UpperCase = Paragraph.RangeFormat.UpperCaseType.firstLetter;
            uzasadnienie.FormatOfParagraph = firstelementFormat;

            // The only follow-on is trescUzasadnienia at Levels.low with CountingTypes.plus, which
            // is how reason text gets attached under this heading.
            INextElement ne = new NextElement(NextElementType.newElement, "trescUzasadnienia", Levels.low, CountingTypes.plus, true);
            uzasadnienie.AddNextElement(ne);

            uzasadnienie.DisplaySymbol = "uzasadnienie";
            Paragraph.IParagraphRange r = new Paragraph.ParagraphRange();
            r.AddParElem(new Paragraph.ParagraphElement(Paragraph.ParagraphElementType.ParElemType.elemValue));
            uzasadnienie.DocDisplayValue.Add(r);

            r = new Paragraph.ParagraphRange();
            r.AddParElem(new Paragraph.ParagraphElement(Paragraph.ParagraphElementType.ParElemType.elemDisplayValue));
            uzasadnienie.TreeDisplayValue = r;

            uzasadnienie.SpaceBefore = 9;

            docType.AddStructureElement(uzasadnienie);
        }

        /// <summary>
        /// Artykulowanie rozstrzygnięcia
        /// </summary>
        /// <param name="docType"></param>
        public static void Rozstrzygniecie(DocumentGroup docType)
        {
            StructureElement rozstrzygniecie = new StructureElement(
                "rozstrzygniecie",
                "rozstrzygnięcie",
                docType);
            // Matches any text through dowolnyTekst, so this element is told apart from others by
            // the follow-on rules that lead to it rather than by its content.
            rozstrzygniecie.ElemType = StructureElementType.value_simple;
            rozstrzygniecie.SemanticError = false;
            rozstrzygniecie.WithoutFormatting = true;
            rozstrzygniecie.FormattingOnlyIfCreatedAsNextEnter = true;


            rozstrzygniecie.AddRegEx(new RegularExpression(dowolnyTekst));
            rozstrzygniecie.Paragraph_Alignment = new Paragraph.Paragraph_Alignment(Paragraph.Paragraph_Alignment.AlignmentType.left);
            // Leaving rozstrzygniecie goes up to uzasadnienie, but this option alone carries
            // OnEnterOnlyIfEndOfDocument; the sameElement option added next has no such
            // restriction and repeats rozstrzygniecie at Levels.zero with CountingTypes.newValue.
            INextElement ne = new NextElement(NextElementType.newElement, "uzasadnienie", StructureElement.Levels.up, StructureElement.CountingTypes.plus, true);
            ne.OnEnterOnlyIfEndOfDocument = true;
            rozstrzygniecie.AddNextElement(ne);
            rozstrzygniecie.AddNextElement(new NextElement(NextElement.NextElementType.sameElement, StructureElement.Levels.zero, StructureElement.CountingTypes.newValue, true));
            rozstrzygniecie.SpaceBefore = 9;
            // The left indent uses the parameterless Paragraph_Indent, while the first line gets
            // the fixed value 21.26f instead of the GlobalLeftIndent type used by
            // trescUzasadnienia and the obwieszczenie element.
            rozstrzygniecie.Paragraph_LeftIndent = new Paragraph.Paragraph_Indent();
            rozstrzygniecie.Paragraph_FirstLineIndent = new Paragraph.Paragraph_Indent(21.26f);

            rozstrzygniecie.DisplaySymbol = "rozstrzygniecie";
            // The document display is the value in RangeFormat(false, false) with
            // UpperCaseType.all; the tree display uses the first30characters element.
            Paragraph.IParagraphRange r = new Paragraph.ParagraphRange();
            r.AddParElem(new Paragraph.ParagraphElement(Paragraph.ParagraphElementType.ParElemType.elemValue));
            r.Format = new Paragraph.RangeFormat(false, false);
            r.Format.UpperCase = Paragraph.RangeFormat.UpperCaseType.all;
            rozstrzygniecie.DocDisplayValue.Add(r);

            r = new Paragraph.ParagraphRange();
            r.AddParElem(new Paragraph.ParagraphElement(Paragraph.ParagraphElementType.ParElemType.first30characters));
            rozstrzygniecie.TreeDisplayValue = r;

            docType.AddStructureElement(rozstrzygniecie);
        }

        /// <summary>
        /// Artykulowanie do trescUzasadnienia
        /// </summary>
        /// <param name="docType"></param>
        public static void TrescUzasadnienia(DocumentGroup docType)
        {
            StructureElement trescUzasadnienia = new StructureElement(
                "trescUzasadnienia",
                "treść uzasadnienia",
                docType);
            // Built like rozstrzygniecie: any text matches, and it has left alignment, space
            // before of 9 and the same document and tree display ranges.
            trescUzasadnienia.ElemType = StructureElementType.value_simple;
            trescUzasadnienia.SemanticError = false;
            trescUzasadnienia.WithoutFormatting = true;
            trescUzasadnienia.AddRegEx(new RegularExpression(dowolnyTekst));
            trescUzasadnienia.FormattingOnlyIfCreatedAsNextEnter = true;
            trescUzasadnienia.Paragraph_Alignment = new Paragraph.Paragraph_Alignment(Paragraph.Paragraph_Alignment.AlignmentType.left);
            // The text may move up to zalacznik or zalaczniki, or repeat itself at Levels.zero;
            // all three options use CountingTypes.newValue and final flag false, and
            // trescDoWiadomosci has the same three options.
            trescUzasadnienia.AddNextElement(new NextElement(NextElementType.newElement, "zalacznik", StructureElement.Levels.up, StructureElement.CountingTypes.newValue, false));
            trescUzasadnienia.AddNextElement(new NextElement(NextElementType.newElement, "zalaczniki", StructureElement.Levels.up, StructureElement.CountingTypes.newValue, false));
            trescUzasadnienia.AddNextElement(new NextElement(NextElement.NextElementType.sameElement, StructureElement.Levels.zero, StructureElement.CountingTypes.newValue, false));
            trescUzasadnienia.SpaceBefore = 9;
            // UpperCaseType.all is set both on this paragraph format and on the document display
            // range built below.
            Paragraph.IRangeFormat trescUzasadnieniaFormat = new Paragraph.RangeFormat(false, false);
            trescUzasadnieniaFormat.UpperCase = Paragraph.RangeFormat.UpperCaseType.all;
            trescUzasadnienia.FormatOfParagraph = trescUzasadnieniaFormat;
            trescUzasadnienia.Paragraph_LeftIndent = new Paragraph.Paragraph_Indent();
            // The first-line indent takes the GlobalLeftIndent type, so it follows a shared
            // setting instead of a fixed number.
            trescUzasadnienia.Paragraph_FirstLineIndent = new Paragraph.Paragraph_Indent(Paragraph.Paragraph_Indent.ParagraphIndentType.GlobalLeftIndent);
            trescUzasadnienia.DisplaySymbol = "tresc_uzasadnienia";
            Paragraph.IParagraphRange r = new Paragraph.ParagraphRange();
            r.AddParElem(new Paragraph.ParagraphElement(Paragraph.ParagraphElementType.ParElemType.elemValue));
            r.Format = new Paragraph.RangeFormat(false, false);
            r.Format.UpperCase = Paragraph.RangeFormat.UpperCaseType.all;
            trescUzasadnienia.DocDisplayValue.Add(r);

            r = new Paragraph.ParagraphRange();
            r.AddParElem(new Paragraph.ParagraphElement(Paragraph.ParagraphElementType.ParElemType.first30characters));
            trescUzasadnienia.TreeDisplayValue = r;

            docType.AddStructureElement(trescUzasadnienia);
        }

        /// <summary>
        /// Artykulowanie do wiadomości
        /// </summary>
        /// <param name="docType"></param>
        public static void DoWiadomosci(DocumentGroup docType)
        {
            // This element alone uses StructureElementType.unitText, and it sets no alignment,
            // space before or DocDisplayValue range; only the tree display, showing elemText, is
            // configured.
            StructureElement doWiadomosci = new StructureElement(
                "doWiadomosci",
                "do wiadomości",
                docType);
            doWiadomosci.SemanticError = false;
            doWiadomosci.ElemType = StructureElementType.unitText;
            doWiadomosci.RootElement = true;
            doWiadomosci.AddRegEx(new RegularExpression(TestUtils.doWiadomosci));
            // The XML node name do-wiadomosci differs from the symbol doWiadomosci; NextElement
            // references elsewhere must use the symbol.
            IXmlConfig x = new XmlConfig("do-wiadomosci", XmlConfig.ValueTypes.formattedText);
            x.RootElement = true;
            doWiadomosci.XmlConfigs.Add(x);
            // The only follow-on is trescDoWiadomosci one level down, mirroring the link from
            // uzasadnienie to trescUzasadnienia.
            INextElement ne = new NextElement(NextElementType.newElement, "trescDoWiadomosci", Levels.low, CountingTypes.plus, true);
            doWiadomosci.AddNextElement(ne);
            doWiadomosci.DisplaySymbol = "do wiadomości";
            Paragraph.IParagraphRange r = new Paragraph.ParagraphRange();

            r = new Paragraph.ParagraphRange();
            r.AddParElem(new Paragraph.ParagraphElement(Paragraph.ParagraphElementType.ParElemType.elemText));
            doWiadomosci.TreeDisplayValue = r;
            docType.AddStructureElement(doWiadomosci);
        }

        /// <summary>
        /// Artykulowanie treści do wiadomości
        /// </summary>
        /// <param name="docType"></param>
        public static void TrescDoWiadomosci(DocumentGroup docType)
        {
            // It has the same regex and follow-on options as trescUzasadnienia. It has no
            // FormattingOnlyIfCreatedAsNextEnter, paragraph format, indents, display symbol or
            // DocDisplayValue, and only its tree display, first30characters, is set.
            StructureElement trescDoWiadomosci = new StructureElement(
                "trescDoWiadomosci",
                "treść do wiadomości",
                docType);
            trescDoWiadomosci.ElemType = StructureElementType.value_simple;
            trescDoWiadomosci.SemanticError = false;
            trescDoWiadomosci.WithoutFormatting = true;
            trescDoWiadomosci.AddRegEx(new RegularExpression(dowolnyTekst));
            trescDoWiadomosci.Paragraph_Alignment = new Paragraph.Paragraph_Alignment(Paragraph.Paragraph_Alignment.AlignmentType.left);
            trescDoWiadomosci.AddNextElement(new NextElement(NextElementType.newElement, "zalacznik", StructureElement.Levels.up, StructureElement.CountingTypes.newValue, false));
            trescDoWiadomosci.AddNextElement(new NextElement(NextElementType.newElement, "zalaczniki", StructureElement.Levels.up, StructureElement.CountingTypes.newValue, false));
            trescDoWiadomosci.AddNextElement(new NextElement(NextElement.NextElementType.sameElement, StructureElement.Levels.zero, StructureElement.CountingTypes.newValue, false));
            trescDoWiadomosci.SpaceBefore = 9;

            Paragraph.IParagraphRange r = new Paragraph.ParagraphRange();

            r = new Paragraph.ParagraphRange();
            r.AddParElem(new Paragraph.ParagraphElement(Paragraph.ParagraphElementType.ParElemType.first30characters));
            trescDoWiadomosci.TreeDisplayValue = r;

            docType.AddStructureElement(trescDoWiadomosci);
        }


        /// <summary>
        /// Registers the opening numbered paragraph of an obwieszczenie, under the symbol
        /// obwieszczenie_ustep_pierwszy_dwukropek, for text that starts with "Na podstawie art".
        /// </summary>
        public static void Obwieszczenie_UstepPierwszyDwukropek(DocumentGroup docType)
        {
            StructureElement ustep_pierwszy = new StructureElement(
                "obwieszczenie_ustep_pierwszy_dwukropek",
                "ustep",
                docType);
            ustep_pierwszy.SemanticError = false;
            // After whatever ustep_pierwszy_value matches, TEXT runs to the last colon before
            // trailing whitespace, so "Na podstawie art. 5 ustawy:" captures "Na podstawie art. 5
            // ustawy" without the colon.
            ustep_pierwszy.AddRegEx(new RegularExpression(ustep_pierwszy_value + @"(?<TEXT>Na\s*podstawie\s*art.*):\s*$"));
            // This pattern takes text ending in a period, semicolon or comma and drops that final
            // mark from TEXT; unlike the first pattern, it passes true as a second argument.
            ustep_pierwszy.AddRegEx(new RegularExpression(ustep_pierwszy_value + @"(?<TEXT>Na\s*podstawie\s*art.*)[\.;,]\s*$", true));
            // TEXT keeps its last character here: "Na podstawie art. 5" matches only this pattern,
            // while "Na podstawie art. 5;" matches both this one and the previous one.
            ustep_pierwszy.AddRegEx(new RegularExpression(ustep_pierwszy_value + @"(?<TEXT>Na\s*podstawie\s*art.*[^:])\s*$", true));
            // Numbered with Arabic digits; child numbering applies to pkt, and EndChar ":" matches
            // the colon the first pattern expects.
            ustep_pierwszy.IsUnit = true;
            ustep_pierwszy.XmlConfig_BaseElementSymbol = "ustep_kropka";
            ustep_pierwszy.NumberingType = NumberingTypes.CyfraArabska;
            ustep_pierwszy.NumberingChildsSymbols = new List<string> { "pkt" };
            ustep_pierwszy.ConvertListToText = true;
            ustep_pierwszy.CanBePrim = true;
            ustep_pierwszy.SpaceBefore = 9;
            ustep_pierwszy.EndChar = ":";
            ustep_pierwszy.NumberingType = NumberingTypes.CyfraArabska;

            // This helper of the class is applied after the element's properties are set but
            // before its display ranges and follow-on element are added.
            AddDisableOnEnterCondition(ustep_pierwszy);

            ustep_pierwszy.DisplaySymbol = "Ust";
            // DocDisplayValue receives three ranges in order: the value followed by ".", then the
            // textAfterValaue characters, then the default opening sentence.
            Paragraph.IParagraphRange r = new Paragraph.ParagraphRange();
            r.AddParElem(new Paragraph.ParagraphElement(Paragraph.ParagraphElementType.ParElemType.elemValue));
            r.AddParElem(new Paragraph.ParagraphElement(Paragraph.ParagraphElementType.ParElemType.characters, "."));
            r.Format = new Paragraph.RangeFormat(false, false);
            ustep_pierwszy.DocDisplayValue.Add(r);
            r = new Paragraph.ParagraphRange();
            r.AddParElem(new Paragraph.ParagraphElement(Paragraph.ParagraphElementType.ParElemType.characters, textAfterValaue));
            r.Format = new Paragraph.RangeFormat(false, false);
            ustep_pierwszy.DocDisplayValue.Add(r);
            r = new Paragraph.ParagraphRange();
            // This default sentence ends with a colon, consistent with EndChar; it is added as a
            // charactersIfTextNotExists element rather than as the plain characters used for "."
            // and textAfterValaue.
            string firstParagraph = "Na podstawie art. 16 ...... ustawy z dnia 20 lipca 2000 r. o ogłaszaniu aktów normatywnych i niektórych innych aktów prawnych" +
                " (Dz. U. z 2011 r. Nr 197, poz. 1172 i Nr 232, poz. 1378) ogłasza się w załączniku do niniejszego obwieszczenia jednolity tekst" +
                " ........, z uwzględnieniem zmian wprowadzonych:";
            r.AddParElem(new Paragraph.ParagraphElement(Paragraph.ParagraphElementType.ParElemType.charactersIfTextNotExists, firstParagraph));
            r.Format = new Paragraph.RangeFormat(false, false);
            ustep_pierwszy.DocDisplayValue.Add(r);

            ustep_pierwszy.Paragraph_LeftIndent = new Paragraph.Paragraph_Indent();
            ustep_pierwszy.Paragraph_FirstLineIndent = new Paragraph.Paragraph_Indent(Paragraph.Paragraph_Indent.ParagraphIndentType.GlobalLeftIndent);

            // The single follow-on is obwieszczenie_pkt at Levels.low with CountingTypes.plus;
            // this is the only NextElement call here with a sixth argument.
            ustep_pierwszy.AddNextElement(new NextElement(
                NextElementType.newElement,
                "obwieszczenie_pkt",
                StructureElement.Levels.low,
                StructureElement.CountingTypes.plus,
                true,
                true
                ));


            // The text after the element's text is the display symbol element, which resolves to
            // the DisplaySymbol "Ust" set above.
            r = new Paragraph.ParagraphRange();
            r.AddParElem(new Paragraph.ParagraphElement(Paragraph.ParagraphElementType.ParElemType.elemDisplaySymbol));
            ustep_pierwszy.DocDisplayTextAfterText.Add(r);

            // The tree label joins elemText, a space and elemValue, so for text T and value 2 the
            // label is "T 2".
            r = new Paragraph.ParagraphRange();
            r.AddParElem(new Paragraph.ParagraphElement(Paragraph.ParagraphElementType.ParElemType.elemText));
            r.AddParElem(new Paragraph.ParagraphElement(Paragraph.ParagraphElementType.ParElemType.characters, " "));
            r.AddParElem(new Paragraph.ParagraphElement(Paragraph.ParagraphElementType.ParElemType.elemValue));
            ustep_pierwszy.TreeDisplayValue = r;
            // Uppercasing is applied through FormatOfText with a parameterless RangeFormat,
            // whereas the other elements set formats through FormatOfParagraph or their display
            // ranges.
            Paragraph.IRangeFormat firstElementFormat = new Paragraph.RangeFormat();
            firstElementFormat.UpperCase = Paragraph.RangeFormat.UpperCaseType.all;
            ustep_pierwszy.FormatOfText = firstElementFormat;
            docType.AddStructureElement(ustep_pierwszy);
        }
    }
}

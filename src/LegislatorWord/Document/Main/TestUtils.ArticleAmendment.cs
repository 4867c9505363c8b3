/*
 * Builds four structure-element definitions and registers each on the DocumentGroup passed in.
 * Three are tiret variants that differ only in the punctuation their lines end with (comma, period
 * or semicolon); the fourth is an article element. Each method creates a StructureElement and
 * gives it text patterns, an end character, base symbols and a tree display value before
 * registering it. All three tiret variants list each other's symbols in the same
 * ErrorSameElementsSymbols list. Artykul_Zm also lists, by string symbol, every element allowed to
 * follow it; these use start characters and pattern fields shared across the static partial class.
 */
using System.Collections.Generic;
using LegislatorWord.DocTree.Logic;
using LegislatorWord.DocTree.Logic.Paragraph;
using System.Data.SqlClient;
using Solmeren.Common;
using System.Windows.Forms;
using System.Runtime.Remoting.Messaging;

namespace LegislatorWord.Document.Main
{
    public static partial class TestUtils
    {
        /// <summary>
        /// Registers the comma-ending tiret variant. Its sibling methods below build the period and
        /// semicolon variants, so a change to shared settings such as the symbol list usually has
        /// to be repeated in all three.
        /// </summary>
        public static void Tiret_Zm_Uchylenie_Przecinek(DocumentGroup docType)
        {
            // The symbol string passed here must match the entry in the ErrorSameElementsSymbols
            // list below. Symbols are plain strings, so a typo compiles but the names no longer
            // agree.
            var tiret_zm = new StructureElement("tiret_zm_uchyl", "tiret zmieniający typu uchylenie", docType);

            // Each pattern is the shared tiret_value prefix plus the shared removal text plus an
            // ending. This one needs a comma followed only by optional whitespace up to the end of
            // the line: a line ending in ",  " matches, but ", x" does not.
            tiret_zm.AddRegEx(new RegularExpression(tiret_value + zm_uchylenie_text + ",\\s*$"));
            // The colon-ending form uses the constructor overload with true, like the third
            // pattern. The comma form uses the default overload.
            tiret_zm.AddRegEx(new RegularExpression(tiret_value + zm_uchylenie_text + "[:]\\s*$", true));
            // This pattern uses the second removal text. It allows at most one final character
            // that is not a comma, semicolon, period or one of the listed quotation marks before
            // the trailing whitespace.
            tiret_zm.AddRegEx(new RegularExpression(tiret_value + zm_uchylenie_text2 + "[^,;\\.„”“”]?)\\s*$", true));

            tiret_zm.SameErrorElementSymbolsNotExists = false;
            // The same three symbols appear in all three tiret variants, so each variant names
            // itself and the other two. Adding a fourth variant means extending this list in every
            // method.
            tiret_zm.ErrorSameElementsSymbols = new List<string>() { "tiret_zm_uchyl", "tiret_zm_uchyl_kropka", "tiret_zm_uchyl_srednik" };
            // Only the comma pattern ends in this character. The colon and third patterns end
            // differently but still register under this element.
            tiret_zm.EndChar = ",";
            tiret_zm.BaseElementSymbol = "tiret";
            // This copies the string that BaseElementSymbol holds at this moment. If the line
            // moved above the previous assignment, it would copy the earlier value instead; later
            // changes to BaseElementSymbol do not carry over.
            tiret_zm.BaseNextEnterElementSymbol = tiret_zm.BaseElementSymbol;

            var pr1 = new ParagraphRange();
            pr1 = new ParagraphRange();
            pr1.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.characters, "tiret uchylający") );
            // The tree shows only fixed text here, with no element symbol or value. The semicolon
            // variant builds its label differently.
            tiret_zm.TreeDisplayValue = pr1;


            // Registration comes last so the element is fully configured when the group receives
            // it. The element was also given docType in its constructor.
            docType.AddStructureElement(tiret_zm);
        }

        /// <summary>
        /// Registers the period-ending tiret variant with a single pattern. Its base symbols point
        /// at the period form of the plain tiret instead of "tiret".
        /// </summary>
        public static void Tiret_Zm_Uchylenie_Kropka(DocumentGroup docType)
        {
            var tiret_zm = new StructureElement("tiret_zm_uchyl_kropka", "tiret zmieniający typu uchylenie", docType);

            // The line must end with a period, optionally followed by whitespace. It has no colon
            // or alternate-text form like the comma variant.
            tiret_zm.AddRegEx(new RegularExpression(tiret_value + zm_uchylenie_text + "\\.\\s*$"));

            tiret_zm.SameErrorElementSymbolsNotExists = false;
            tiret_zm.EndChar = ".";
            // The base symbol ending matches this variant's own end character, mirroring the comma
            // variant pointing at "tiret".
            tiret_zm.BaseElementSymbol = "tiret_kropka";
            tiret_zm.BaseNextEnterElementSymbol = tiret_zm.BaseElementSymbol;

            var pr1 = new ParagraphRange();
            pr1 = new ParagraphRange();
            pr1.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.characters, "tiret uchylający") );
            // Set after the display range is built, but it does not depend on it. Its position
            // among the other setters has no effect on the result.
            tiret_zm.ErrorSameElementsSymbols = new List<string>() { "tiret_zm_uchyl", "tiret_zm_uchyl_kropka", "tiret_zm_uchyl_srednik" };
            tiret_zm.TreeDisplayValue = pr1;


            docType.AddStructureElement(tiret_zm);
        }

        /// <summary>
        /// Registers the semicolon-ending tiret variant. It differs from the other two in its end
        /// character, its base symbols and its composed tree label.
        /// </summary>
        public static void Tiret_Zm_Uchylenie_Srednik(DocumentGroup docType)
        {
            var tiret_zm = new StructureElement("tiret_zm_uchyl_srednik", "tiret zmieniający typu uchylenie", docType);

            // The line must end with a semicolon, optionally followed by whitespace, and there is
            // only one pattern.
            tiret_zm.AddRegEx(new RegularExpression(tiret_value + zm_uchylenie_text + ";\\s*$"));

            // EndChar is ";" as the pattern requires. The other two variants also set
            // EndChar to match their own pattern.
            tiret_zm.EndChar = ";";
            // Like the other variants, this points at the plain tiret element with the same
            // ending. BaseNextEnterElementSymbol then copies it, so the order of these two lines
            // matters.
            tiret_zm.BaseElementSymbol = "tiret_srednik";
            tiret_zm.BaseNextEnterElementSymbol = tiret_zm.BaseElementSymbol;
            // The false setting is the same in all three tiret variants. Here it is set after the
            // base symbols, which shows the order of these setters is free.
            tiret_zm.SameErrorElementSymbolsNotExists = false;
            tiret_zm.ErrorSameElementsSymbols = new List<string>() { "tiret_zm_uchyl", "tiret_zm_uchyl_kropka", "tiret_zm_uchyl_srednik" };


            var pr1 = new ParagraphRange();
            pr1 = new ParagraphRange();
            // The label is built in order from the element's display symbol, a space, the
            // element's value and a fixed suffix. Reordering these AddParElem calls reorders the
            // label.
            pr1.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.elemDisplaySymbol));
            pr1.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.characters, " "));
            pr1.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.elemValue));
            pr1.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.characters, " - uchylający"));
            tiret_zm.TreeDisplayValue = pr1;


            docType.AddStructureElement(tiret_zm);
        }

        /// <summary>
        /// Registers the article element and the long list of symbols that may follow it. Most of
        /// them need a start character, either the „ mark or one of otherStartChars.
        /// </summary>
        public static void Artykul_Zm(DocumentGroup docType)
        {
            var art_zm = new StructureElement("art_zm", "artykuł zmieniający", docType);

            // Unlike the tiret variants, this is true, and no ErrorSameElementsSymbols list is
            // assigned.
            art_zm.SameErrorElementSymbolsNotExists = true;

            // The main form ends in a colon. The second pattern, using the true overload, accepts
            // a comma, semicolon or period instead; for example, a line ending in ";" matches only
            // the second.
            art_zm.AddRegEx(new RegularExpression(art_value + zm_text + ":\\s*$"));
            art_zm.AddRegEx(new RegularExpression(art_value + zm_text + "[,;\\.]\\s*$", true));

            art_zm.HasNoStartCharDuringSearchingParentWithoutStartChar = true;

            art_zm.NotRenumberChildNodes = true;

            // This matches only the colon pattern, not the comma, semicolon or period ending
            // accepted by the second pattern.
            art_zm.EndChar = ":";

            // This runs before the following elements are added, so any setup it does is already
            // on the element by then.
            AddSpecialIndent_ArtParUstep_Cytowania(art_zm);

            art_zm.BaseElementSymbol = "art";

            // Passed to nearly every following element below, together with the shared
            // otherStartChars, as the start characters for that element.
            var examStartChar = "„";

            // Every entry uses Levels.zero, CountingTypes.plus and false. Entries differ only in
            // the symbol, except the quotation and empty-line entries near the end. The list
            // includes "art_zm" itself, so this element may follow another of its kind.
            art_zm.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "art_zm_gl", StructureElement.Levels.zero, StructureElement.CountingTypes.plus, false, examStartChar, otherStartChars));
            art_zm.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "art_zm", StructureElement.Levels.zero, StructureElement.CountingTypes.plus, false, examStartChar, otherStartChars));
            art_zm.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "art_zm_dod", StructureElement.Levels.zero, StructureElement.CountingTypes.plus, false, examStartChar, otherStartChars));
            art_zm.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "par_zm_gl", StructureElement.Levels.zero, StructureElement.CountingTypes.plus, false, examStartChar, otherStartChars));
            art_zm.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "par_zm", StructureElement.Levels.zero, StructureElement.CountingTypes.plus, false, examStartChar, otherStartChars));
            art_zm.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "par_zm_dod", StructureElement.Levels.zero, StructureElement.CountingTypes.plus, false, examStartChar, otherStartChars));
            art_zm.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "art_ustep_pierwszy_slubowanie", StructureElement.Levels.zero, StructureElement.CountingTypes.plus, false, examStartChar, otherStartChars));
            art_zm.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "art_ustep_pierwszy_dwukropek", StructureElement.Levels.zero, StructureElement.CountingTypes.plus, false, examStartChar, otherStartChars));
            art_zm.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "art_ustep_pierwszy_kropka", StructureElement.Levels.zero, StructureElement.CountingTypes.plus, false, examStartChar, otherStartChars));
            art_zm.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "art_par_pierwszy_slubowanie", StructureElement.Levels.zero, StructureElement.CountingTypes.plus, false, examStartChar, otherStartChars));
            art_zm.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "art_par_pierwszy_dwukropek", StructureElement.Levels.zero, StructureElement.CountingTypes.plus, false, examStartChar, otherStartChars));
            art_zm.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "art_par_pierwszy_kropka", StructureElement.Levels.zero, StructureElement.CountingTypes.plus, false, examStartChar, otherStartChars));
            art_zm.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "art_slubowanie", StructureElement.Levels.zero, StructureElement.CountingTypes.plus, false, examStartChar, otherStartChars));
            art_zm.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "art_wstep_do_wylicz", StructureElement.Levels.zero, StructureElement.CountingTypes.plus, false, examStartChar, otherStartChars));
            art_zm.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "art_pusty", StructureElement.Levels.zero, StructureElement.CountingTypes.plus, false, examStartChar, otherStartChars));
            art_zm.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "art", StructureElement.Levels.zero, StructureElement.CountingTypes.plus, false, examStartChar, otherStartChars));
            art_zm.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "par_ustep_pierwszy_slubowanie", StructureElement.Levels.zero, StructureElement.CountingTypes.plus, false, examStartChar, otherStartChars));
            art_zm.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "par_ustep_pierwszy_dwukropek", StructureElement.Levels.zero, StructureElement.CountingTypes.plus, false, examStartChar, otherStartChars));
            art_zm.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "par_ustep_pierwszy_kropka", StructureElement.Levels.zero, StructureElement.CountingTypes.plus, false, examStartChar, otherStartChars));
            art_zm.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "par_slubowanie", StructureElement.Levels.zero, StructureElement.CountingTypes.plus, false, examStartChar, otherStartChars));
            art_zm.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "par_wstep_do_wylicz", StructureElement.Levels.zero, StructureElement.CountingTypes.plus, false, examStartChar, otherStartChars));
            art_zm.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "par_pierwszy_kropka", StructureElement.Levels.zero, StructureElement.CountingTypes.plus, false, examStartChar, otherStartChars));
            art_zm.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "par_pierwszy_dwukropek", StructureElement.Levels.zero, StructureElement.CountingTypes.plus, false, examStartChar, otherStartChars));
            art_zm.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "par_pusty", StructureElement.Levels.zero, StructureElement.CountingTypes.plus, false, examStartChar, otherStartChars));
            art_zm.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "par", StructureElement.Levels.zero, StructureElement.CountingTypes.plus, false, examStartChar, otherStartChars));
            art_zm.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "lit_srednik", StructureElement.Levels.zero, StructureElement.CountingTypes.plus, false, examStartChar, otherStartChars));
            art_zm.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "lit_dwukropek", StructureElement.Levels.zero, StructureElement.CountingTypes.plus, false, examStartChar, otherStartChars));
            art_zm.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "lit_kropka", StructureElement.Levels.zero, StructureElement.CountingTypes.plus, false, examStartChar, otherStartChars));
            art_zm.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "lit", StructureElement.Levels.zero, StructureElement.CountingTypes.plus, false, examStartChar, otherStartChars));
            art_zm.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "lit_brakZnaku", StructureElement.Levels.zero, StructureElement.CountingTypes.plus, false, examStartChar, otherStartChars));
            art_zm.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "pkt_dwukropek", StructureElement.Levels.zero, StructureElement.CountingTypes.plus, false, examStartChar, otherStartChars));
            art_zm.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "pkt_kropka", StructureElement.Levels.zero, StructureElement.CountingTypes.plus, false, examStartChar, otherStartChars));
            art_zm.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "pkt", StructureElement.Levels.zero, StructureElement.CountingTypes.plus, false, examStartChar, otherStartChars));
            art_zm.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "pkt_brakZnaku", StructureElement.Levels.zero, StructureElement.CountingTypes.plus, false, examStartChar, otherStartChars));
            art_zm.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "tiret_dwukropek", StructureElement.Levels.zero, StructureElement.CountingTypes.plus, false, examStartChar, otherStartChars));
            art_zm.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "tiret_kropka", StructureElement.Levels.zero, StructureElement.CountingTypes.plus, false, examStartChar, otherStartChars));
            art_zm.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "tiret", StructureElement.Levels.zero, StructureElement.CountingTypes.plus, false, examStartChar, otherStartChars));
            art_zm.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "tiret_srednik", StructureElement.Levels.zero, StructureElement.CountingTypes.plus, false, examStartChar, otherStartChars));
            art_zm.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "tiret_brakZnaku", StructureElement.Levels.zero, StructureElement.CountingTypes.plus, false, examStartChar, otherStartChars));
            art_zm.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "tiretpodwojne_kropka", StructureElement.Levels.zero, StructureElement.CountingTypes.plus, false, examStartChar, otherStartChars));
            art_zm.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "tiretpodwojne", StructureElement.Levels.zero, StructureElement.CountingTypes.plus, false, examStartChar, otherStartChars));
            art_zm.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "tiretpodwojne_srednik", StructureElement.Levels.zero, StructureElement.CountingTypes.plus, false, examStartChar, otherStartChars));
            art_zm.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "tiretpodwojne_brakZnaku", StructureElement.Levels.zero, StructureElement.CountingTypes.plus, false, examStartChar, otherStartChars));
            art_zm.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "ustep_slubowanie", StructureElement.Levels.zero, StructureElement.CountingTypes.plus, false, examStartChar, otherStartChars));
            art_zm.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "ustep_dwukropek", StructureElement.Levels.zero, StructureElement.CountingTypes.plus, false, examStartChar, otherStartChars));
            art_zm.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "ustep_pierwszy_kropka", StructureElement.Levels.zero, StructureElement.CountingTypes.plus, false, examStartChar, otherStartChars));
            art_zm.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "ustep_pierwszy_dwukropek", StructureElement.Levels.zero, StructureElement.CountingTypes.plus, false, examStartChar, otherStartChars));
            art_zm.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "ustep_kropka", StructureElement.Levels.zero, StructureElement.CountingTypes.plus, false, examStartChar, otherStartChars));
            art_zm.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "rozdzial", StructureElement.Levels.zero, StructureElement.CountingTypes.plus, false, examStartChar, otherStartChars));
            // The quotation entry uses the overload with an extra true and no start characters,
            // unlike its neighbours.
            art_zm.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "cytowanie", StructureElement.Levels.zero, true, StructureElement.CountingTypes.plus, false));
            // Uses the paragraph symbol constant on StructureElement instead of a string literal.
            // The constant keeps it in step with wherever that symbol is defined.
            art_zm.AddNextElement(new NextElement(NextElement.NextElementType.newElement, StructureElement.ParagraphElementSymbol, StructureElement.Levels.zero, StructureElement.CountingTypes.plus, false, examStartChar, otherStartChars));
            // Built in a local variable so IsNotPossibleErrorElement can be set before the element
            // is added. Like the quotation entry, it takes no start characters.
            var nextElement = new NextElement(NextElement.NextElementType.newElement, "pustaLiniaPoCytowaniu", StructureElement.Levels.zero, StructureElement.CountingTypes.plus, false);
            nextElement.IsNotPossibleErrorElement = true;
            art_zm.AddNextElement(nextElement);

            var pr1 = new ParagraphRange();
            pr1 = new ParagraphRange();
            // The label is the display symbol, a period, the value and a fixed suffix, in that
            // order.
            pr1.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.elemDisplaySymbol));
            pr1.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.characters, "."));
            pr1.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.elemValue));
            pr1.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.characters, " - zmieniający"));
            art_zm.TreeDisplayValue = pr1;


            // Registers the article once all patterns and following elements are attached. The
            // symbols it names are matched by string against elements registered on the same
            // group.
            docType.AddStructureElement(art_zm);
        }

    }
}

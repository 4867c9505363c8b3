/*
 * Registers the structure elements for amending provisions with a DocumentGroup. Each method
 * builds one StructureElement with a symbol and label, line-matching regular expressions, an end
 * character, base symbols and a tree label template, then passes it to
 * docType.AddStructureElement. Three families share pattern fragments from the partial class: the
 * zm elements add zm_text to a unit pattern, the zm_dod elements add zm_dodanie_text, and the
 * zm_gl elements add zm_glowna_text. Elements refer to each other only through symbol strings such
 * as "art_zm", "par_zm_gl" and "art_zm_gl", so renaming a symbol means updating every string that
 * names it.
 */
using LegislatorWord.DocTree.Logic;
using LegislatorWord.DocTree.Logic.Paragraph;
using System.Collections.Generic;

namespace LegislatorWord.Document.Main
{
    public static partial class TestUtils
    {
        /// <summary>
        /// Registers "par_zm". Each pair of patterns appends zm_text (or zm_textZTP in the second
        /// pair) to par_value. The two patterns in a pair differ only in the line ending: one needs
        /// a trailing colon, the other a trailing comma, semicolon or period, each followed only by
        /// optional whitespace. The non-colon variant is the one built with the extra true
        /// argument.
        /// </summary>
        public static void Paragraf_Zm(DocumentGroup docType)
        {
            StructureElement se = new StructureElement("par_zm", "paragraf zmieniający", docType);
            // Child nodes keep their numbering. Every zm and zm_dod element in this file sets this
            // flag, but the zm_gl ones do not.
            se.NotRenumberChildNodes = true;
            se.AddRegEx(new RegularExpression(par_value + zm_text + ":\\s*$"));
            se.AddRegEx(new RegularExpression(par_value + zm_text + "[,;\\.]\\s*$", true));
            //ZTP
            se.AddRegEx(new RegularExpression(par_value + zm_textZTP + ":\\s*$"));
            se.AddRegEx(new RegularExpression(par_value + zm_textZTP + "[,;\\.]\\s*$", true));

            // This flag is set on every element registered here except the blank-line element.
            se.SameErrorElementSymbolsNotExists = true;
            // The colon end character matches the ending required by the first pattern of each
            // pair.
            se.EndChar = ":";
            se.BaseElementSymbol = "par";
            // Entry after this element leads to the "art_zm" symbol, and every zm and zm_dod
            // element here names that same symbol.
            se.BaseNextEnterElementSymbol = "art_zm";
            // The tree label is assembled in order from display symbol, value and a fixed suffix.
            // Nothing separates symbol and value, so a display symbol "S" with value "2" would
            // read "S2 - zmieniający".
            IParagraphRange par = new ParagraphRange();
            par = new ParagraphRange();
            par.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.elemDisplaySymbol));
            par.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.elemValue));
            par.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.characters, " - zmieniający"));
            se.TreeDisplayValue = par;
            // The element is added only after all of its properties have been set.
            docType.AddStructureElement(se);
        }

        /// <summary>
        /// Registers "ustep_zm" with the same four-pattern scheme as Paragraf_Zm, built on
        /// ustep_value. Its base element is "ustep_kropka" rather than a plain unit symbol.
        /// </summary>
        public static void Ustep_Zm(DocumentGroup docType)
        {
            StructureElement se = new StructureElement("ustep_zm", "ustęp zmieniający", docType);
            se.NotRenumberChildNodes = true;
            se.AddRegEx(new RegularExpression(ustep_value + zm_text + ":\\s*$"));
            se.AddRegEx(new RegularExpression(ustep_value + zm_text + "[,;\\.]\\s*$", true));
            se.AddRegEx(new RegularExpression(ustep_value + zm_textZTP + ":\\s*$"));
            se.AddRegEx(new RegularExpression(ustep_value + zm_textZTP + "[,;\\.]\\s*$", true));

            se.SameErrorElementSymbolsNotExists = true;
            se.EndChar = ":";
            se.BaseElementSymbol = "ustep_kropka";
            se.BaseNextEnterElementSymbol = "art_zm";
            IParagraphRange par = new ParagraphRange();
            par = new ParagraphRange();
            par.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.elemDisplaySymbol));
            // A dot and a space separate symbol and value, so "S" with value "3" reads "S. 3 -
            // zmieniający".
            par.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.characters, ". "));
            par.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.elemValue));
            par.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.characters, " - zmieniający"));
            se.TreeDisplayValue = par;
            docType.AddStructureElement(se);
        }
        /// <summary>
        /// Registers "pkt_zm" with only the zm_text pair of patterns. Unlike the paragraf and ustęp
        /// elements, no ZTP variants are added here.
        /// </summary>
        public static void Punkt_Zm(DocumentGroup docType)
        {
            StructureElement se = new StructureElement("pkt_zm", "punkt zmieniający", docType);
            se.NotRenumberChildNodes = true;
            se.AddRegEx(new RegularExpression(pkt_value + zm_text + ":\\s*$"));
            se.AddRegEx(new RegularExpression(pkt_value + zm_text + "[,;\\.]\\s*$", true));

            se.SameErrorElementSymbolsNotExists = true;
            se.EndChar = ":";
            se.BaseElementSymbol = "pkt";
            se.BaseNextEnterElementSymbol = "art_zm";
            IParagraphRange par = new ParagraphRange();
            par = new ParagraphRange();
            par.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.elemDisplaySymbol));
            par.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.characters, " "));
            par.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.elemValue));
            par.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.characters, " - zmieniający"));
            se.TreeDisplayValue = par;
            // Points also receive ChangeParentSymbols, each entry with the flag true. Parent
            // symbol "par" is paired with "par_zm_gl" and "art" with "art_zm_gl", the two symbols
            // registered by Paragraf_Zm_Glowna and Artykul_Zm_Glowna below.
            List<IChangeElement> chglst = new List<IChangeElement>();
            chglst.Add(new ChangeElement("par", "par_zm_gl", true));
            chglst.Add(new ChangeElement("art", "art_zm_gl", true));
            se.ChangeParentSymbols = chglst;
            docType.AddStructureElement(se);
        }
        /// <summary>
        /// Registers "lit_zm" on lit_value with the colon and comma/semicolon/period variants. The
        /// label suffix uses the feminine "zmieniająca" to agree with litera.
        /// </summary>
        public static void Litera_Zm(DocumentGroup docType)
        {
            StructureElement se = new StructureElement("lit_zm", "litera zmieniająca", docType);
            se.NotRenumberChildNodes = true;
            se.AddRegEx(new RegularExpression(lit_value + zm_text + ":\\s*$"));
            se.AddRegEx(new RegularExpression(lit_value + zm_text + "[,;\\.]\\s*$", true));

            se.SameErrorElementSymbolsNotExists = true;
            se.EndChar = ":";
            se.BaseElementSymbol = "lit";
            se.BaseNextEnterElementSymbol = "art_zm";
            IParagraphRange par = new ParagraphRange();
            par = new ParagraphRange();
            par.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.elemDisplaySymbol));
            par.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.characters, " "));
            par.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.elemValue));
            par.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.characters, " - zmieniająca"));
            se.TreeDisplayValue = par;
            docType.AddStructureElement(se);
        }
        /// <summary>
        /// Registers "tiret_zm". Its tree label is the fixed text alone, with no display symbol or
        /// value, so every such node shows the same label.
        /// </summary>
        public static void Tiret_Zm(DocumentGroup docType)
        {
            StructureElement se = new StructureElement("tiret_zm", "tiret zmieniający", docType);
            se.NotRenumberChildNodes = true;
            se.AddRegEx(new RegularExpression(tiret_value + zm_text + ":\\s*$"));
            se.AddRegEx(new RegularExpression(tiret_value + zm_text + "[,;\\.]\\s*$", true));

            se.SameErrorElementSymbolsNotExists = true;
            se.EndChar = ":";
            se.BaseElementSymbol = "tiret";
            se.BaseNextEnterElementSymbol = "art_zm";
            IParagraphRange par = new ParagraphRange();
            par = new ParagraphRange();
            par.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.characters, "tiret zmieniający"));
            se.TreeDisplayValue = par;
            docType.AddStructureElement(se);
        }

        /// <summary>
        /// Registers "art_zm_dod", the first of the adding elements. These swap zm_text for
        /// zm_dodanie_text and otherwise follow the same steps as the changing ones.
        /// </summary>
        public static void Artykul_Zm_Dodajacy(DocumentGroup docType)
        {
            StructureElement se = new StructureElement("art_zm_dod", "artykuł dodający", docType);
            se.NotRenumberChildNodes = true;
            se.AddRegEx(new RegularExpression(art_value + zm_dodanie_text + ":\\s*$"));
            se.AddRegEx(new RegularExpression(art_value + zm_dodanie_text + "[,;\\.]\\s*$", true));

            se.EndChar = ":";
            se.SameErrorElementSymbolsNotExists = true;
            se.BaseElementSymbol = "art";
            se.BaseNextEnterElementSymbol = "art_zm";
            IParagraphRange par = new ParagraphRange();
            par = new ParagraphRange();
            par.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.elemDisplaySymbol));
            // Symbol and value are joined by a bare dot, so "S" with value "5" reads "S.5 -
            // dodający".
            par.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.characters, "."));
            par.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.elemValue));
            par.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.characters, " - dodający"));
            se.TreeDisplayValue = par;

            docType.AddStructureElement(se);
        }

        /// <summary>
        /// Registers "par_zm_dod" on par_value with only the zm_dodanie_text patterns, so the ZTP
        /// forms accepted by Paragraf_Zm are not matched here.
        /// </summary>
        public static void Paragraf_Zm_Dodajacy(DocumentGroup docType)
        {
            StructureElement se = new StructureElement("par_zm_dod", "artykuł dodający", docType);
            se.NotRenumberChildNodes = true;
            se.AddRegEx(new RegularExpression(par_value + zm_dodanie_text + ":\\s*$"));
            se.AddRegEx(new RegularExpression(par_value + zm_dodanie_text + "[,;\\.]\\s*$", true));

            se.SameErrorElementSymbolsNotExists = true;
            se.EndChar = ":";
            se.BaseElementSymbol = "par";
            se.BaseNextEnterElementSymbol = "art_zm";
            IParagraphRange par = new ParagraphRange();
            par = new ParagraphRange();
            par.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.elemDisplaySymbol));
            par.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.elemValue));
            par.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.characters, " - dodający"));
            se.TreeDisplayValue = par;

            docType.AddStructureElement(se);
        }

        /// <summary>
        /// Registers "pkt_zm_dod" and builds the same ChangeParentSymbols list as Punkt_Zm. Both
        /// point kinds therefore pair the "par" and "art" parents with the main changing symbols.
        /// </summary>
        public static void Punkt_Zm_Dodajacy(DocumentGroup docType)
        {
            StructureElement se = new StructureElement("pkt_zm_dod", "punkt dodający", docType);
            se.NotRenumberChildNodes = true;
            se.AddRegEx(new RegularExpression(pkt_value + zm_dodanie_text + ":\\s*$"));
            se.AddRegEx(new RegularExpression(pkt_value + zm_dodanie_text + "[,;\\.]\\s*$", true));

            se.SameErrorElementSymbolsNotExists = true;
            se.EndChar = ":";
            se.BaseElementSymbol = "pkt";
            se.BaseNextEnterElementSymbol = "art_zm";
            IParagraphRange par = new ParagraphRange();
            par = new ParagraphRange();
            par.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.elemDisplaySymbol));
            par.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.characters, " "));
            par.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.elemValue));
            par.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.characters, " - dodający"));
            se.TreeDisplayValue = par;
            List<IChangeElement> chglst = new List<IChangeElement>();
            chglst.Add(new ChangeElement("par", "par_zm_gl", true));
            chglst.Add(new ChangeElement("art", "art_zm_gl", true));
            se.ChangeParentSymbols = chglst;

            docType.AddStructureElement(se);
        }

        /// <summary>
        /// Registers "lit_zm_dod", the adding counterpart of "lit_zm", with the feminine suffix " -
        /// dodająca" in its label.
        /// </summary>
        public static void Litera_Zm_Dodajaca(DocumentGroup docType)
        {
            StructureElement se = new StructureElement("lit_zm_dod", "litera dodająca", docType);
            se.NotRenumberChildNodes = true;
            se.AddRegEx(new RegularExpression(lit_value + zm_dodanie_text + ":\\s*$"));
            se.AddRegEx(new RegularExpression(lit_value + zm_dodanie_text + "[,;\\.]\\s*$", true));

            se.SameErrorElementSymbolsNotExists = true;
            se.EndChar = ":";
            se.BaseElementSymbol = "lit";
            se.BaseNextEnterElementSymbol = "art_zm";
            IParagraphRange par = new ParagraphRange();
            par = new ParagraphRange();
            par.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.elemDisplaySymbol));
            par.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.characters, " "));
            par.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.elemValue));
            par.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.characters, " - dodająca"));
            se.TreeDisplayValue = par;

            docType.AddStructureElement(se);
        }

        /// <summary>
        /// Registers "tiret_zm_dod". As with "tiret_zm", its label is constant text with no symbol
        /// or value.
        /// </summary>
        public static void Tiret_Zm_Dodajacy(DocumentGroup docType)
        {
            StructureElement se = new StructureElement("tiret_zm_dod", "tiret dodający", docType);
            se.NotRenumberChildNodes = true;
            se.AddRegEx(new RegularExpression(tiret_value + zm_dodanie_text + ":\\s*$"));
            se.AddRegEx(new RegularExpression(tiret_value + zm_dodanie_text + "[,;\\.]\\s*$", true));

            se.SameErrorElementSymbolsNotExists = true;
            se.EndChar = ":";
            se.BaseElementSymbol = "tiret";
            se.BaseNextEnterElementSymbol = "art_zm";
            IParagraphRange par = new ParagraphRange();
            par = new ParagraphRange();
            par.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.characters, "tiret dodający"));
            se.TreeDisplayValue = par;
            docType.AddStructureElement(se);
        }

        /// <summary>
        /// Registers "art_zm_gl", the main changing article. Only one pattern is added:
        /// zm_glowna_text followed by a colon and optional whitespace at the end of the line, so a
        /// comma, semicolon or period ending does not match. Entry leads to "art_wstep_do_wylicz"
        /// instead of "art_zm", and child numbering is not frozen.
        /// </summary>
        public static void Artykul_Zm_Glowna(DocumentGroup docType)
        {
            StructureElement se = new StructureElement("art_zm_gl", "artykuł zmieniający główny", docType);
            // No other element in this file sets this flag.
            se.HasNoStartCharDuringSearchingParentWithoutStartChar = true;
            se.AddRegEx(new RegularExpression(art_value + zm_glowna_text + ":\\s*$"));

            se.SameErrorElementSymbolsNotExists = true;
            se.EndChar = ":";
            se.BaseElementSymbol = "art";
            se.BaseNextEnterElementSymbol = "art_wstep_do_wylicz";
            IParagraphRange par = new ParagraphRange();
            par = new ParagraphRange();
            par.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.elemDisplaySymbol));
            par.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.characters, "."));
            par.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.elemValue));
            par.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.characters, " - zm. główny"));
            se.TreeDisplayValue = par;
            docType.AddStructureElement(se);
        }

        /// <summary>
        /// Registers "par_zm_gl", the paragraph counterpart of "art_zm_gl". Its entry symbol is
        /// "par_wstep_do_wylicz", and like the article version it accepts only the colon ending.
        /// </summary>
        public static void Paragraf_Zm_Glowna(DocumentGroup docType)
        {
            StructureElement se = new StructureElement("par_zm_gl", "paragraf zmieniający główny", docType);
            // The colon is escaped here as "\\:", which a .NET regular expression treats the same
            // as a bare colon, so this pattern ends the same way as the art_zm_gl one.
            se.AddRegEx(new RegularExpression(par_value + zm_glowna_text + "\\:\\s*$"));

            se.SameErrorElementSymbolsNotExists = true;
            se.EndChar = ":";
            se.BaseElementSymbol = "par";
            se.BaseNextEnterElementSymbol = "par_wstep_do_wylicz";
            IParagraphRange par = new ParagraphRange();
            par = new ParagraphRange();
            par.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.elemDisplaySymbol));
            par.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.characters, "."));
            par.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.elemValue));
            par.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.characters, " - zm. główny"));
            se.TreeDisplayValue = par;
            docType.AddStructureElement(se);
        }

        /// <summary>
        /// Registers "pustaLiniaPoCytowaniu", which matches a line that is empty or holds only
        /// whitespace. It is not flagged as a semantic error, is a simple value element and is kept
        /// without formatting.
        /// </summary>
        public static void PustaLiniaPoCytowaniu(DocumentGroup docType)
        {
            StructureElement se = new StructureElement("pustaLiniaPoCytowaniu", "pusta linia", docType);
            se.SemanticError = false;
            se.ElemType = StructureElement.StructureElementType.value_simple;
            se.WithoutFormatting = true;
            se.AddRegEx(new RegularExpression("^\\s*$"));
            // Successors are listed in this order: the same element again, then the next entry of
            // the node before (given an empty symbol), then five named new elements. Every
            // successor uses level zero, counting plus and false, and the named ones also pass
            // true.
            se.AddNextElement(new NextElement(NextElement.NextElementType.sameElement,
                                       StructureElement.Levels.zero,
                                       StructureElement.CountingTypes.plus, false));
            se.AddNextElement(new NextElement(NextElement.NextElementType.nextEnterOfNodeBefore, "",
                                       StructureElement.Levels.zero,
                                       StructureElement.CountingTypes.plus, false));
            se.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "zalacznik",
                          StructureElement.Levels.zero, true,
                          StructureElement.CountingTypes.plus, false));
            se.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "zalacznik_zalacznika",
                StructureElement.Levels.zero, true,
                StructureElement.CountingTypes.plus, false));
            se.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "zalaczniki",
                StructureElement.Levels.zero, true,
                StructureElement.CountingTypes.plus, false));
            se.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "zalaczniki_zalacznika",
                StructureElement.Levels.zero, true,
                StructureElement.CountingTypes.plus, false));
            se.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "uzasadnienie",
                StructureElement.Levels.zero, true,
                StructureElement.CountingTypes.plus, false));
            // Only this element in the file sets DisplaySymbol, so its tree label, built from the
            // display symbol alone, reads "pusta linia".
            se.DisplaySymbol = "pusta linia";
            IParagraphRange par = new ParagraphRange();
            par.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.elemDisplaySymbol));

            se.TreeDisplayValue = par;
            docType.AddStructureElement(se);
        }
    }
}

/*
 * Builds parser definitions for statute units and registers each with the DocumentGroup it is
 * given. It covers a first paragraph ending in a colon, units that introduce an oath, the oath
 * text itself, and article, paragraph, point and letter units that repeal provisions. Each method
 * creates one StructureElement and gives it a symbol, line patterns, an expected end character and
 * a base symbol. Some methods also set which elements may follow, or how the unit is shown in the
 * tree and the document. The oath-introducing units all name "slubowanie_pierwszyAkapit" as the
 * next element, so Slubowanie_PierwszyAkapit must also be registered on the same docType for that
 * link to point at a defined element.
 */
using System.Collections.Generic;
using LegislatorWord.DocTree.Logic;
using LegislatorWord.DocTree.Logic.Paragraph;

namespace LegislatorWord.Document.Main
{
    public static partial class TestUtils
    {
        public static void UstepPierwszyDwukropek(DocumentGroup docType)
        {
            // A first paragraph whose text ends with a colon. Its pattern allows trailing
            // whitespace after the colon, which the oath patterns below do not.
            StructureElement unit = new StructureElement(
                "ustep_pierwszy_dwukropek", "ustep", docType);

            unit.BaseElementSymbol = "ustep_pierwszy_kropka";
            unit.EndChar = ":";
            unit.BaseNextEnterElementSymbol = "ustep_dwukropek";
            unit.SameErrorElementSymbolsNotExists = false;
            // The TEXT group takes everything between the shared first-paragraph prefix and the
            // final colon. For example, a line ending in "stosuje się następujące zasady:  "
            // matches, and TEXT stops before the colon.
            unit.AddRegEx(new RegularExpression(ustep_pierwszy_value + @"(?<TEXT>.*):\s*$"));
            unit.NumberingType = StructureElement.NumberingTypes.CyfraArabskaLitera;

            // Each helper adds behaviour to the same unit before it is registered. This unit gets
            // both citation and centred-paragraph indent rules and a letter/tiret check called
            // with false.
            AddSpecialIndent_ArtParUstep_Cytowania(unit);
            AddKoniecCytowania(unit);
            AddSpecialEndChars(unit);
            AddTrescJednostki(unit);
            AddDisableOnEnterCondition(unit);
            AddSpecialIndent_UstepParagrafyNaSrodku(unit);
            AddLiteraTiretBlad(unit, false);

            docType.AddStructureElement(unit);
            // This is set after AddStructureElement, on the same unit object that was just
            // registered.
            unit.EndTextOnTree = endTextOnTree;
        }

        /// <summary>
        /// An article that introduces an oath. The oath text that follows becomes a new,
        /// lower-level "slubowanie_pierwszyAkapit" element.
        /// </summary>
        public static void ArtykułSlubowanie(DocumentGroup docType)
        {
            StructureElement unit = new StructureElement(
                "art_slubowanie", "artykuł-ślubowanie", docType);

            // The word must follow whitespace inside TEXT, and either the Polish "ś" or a plain
            // "s" is accepted. The line must end exactly at the colon, so a trailing space makes
            // this pattern fail.
            unit.AddRegEx(new RegularExpression(art_value + @"(?<TEXT>.*\s+[sś]lubowanie.*):$"));
            unit.BaseElementSymbol = "art";
            unit.EndChar = ":";
            unit.SameErrorElementSymbolsNotExists = true;
            // Only this NextElement is declared. It is a new element one level down, counted with
            // "plus", and the final argument is true.
            unit.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "slubowanie_pierwszyAkapit",
                StructureElement.Levels.low, StructureElement.CountingTypes.plus, true));

            docType.AddStructureElement(unit);
        }

        /// <summary>
        /// Same oath-introducing rule as the article version, but built on the
        /// first-paragraph-of-article prefix and the "art_ustep_pierwszy_kropka" base.
        /// </summary>
        public static void ArtykulUstepPierwszySlubowanie(DocumentGroup docType)
        {
            StructureElement unit = new StructureElement(
                "art_ustep_pierwszy_slubowanie", "artykuł-ustęp pierwszy - ślubowanie", docType);

            unit.AddRegEx(new RegularExpression(art_ustep1_value + @"(?<TEXT>.*\s+[sś]lubowanie.*):$"));
            unit.EndChar = ":";
            unit.SameErrorElementSymbolsNotExists = true;
            unit.BaseElementSymbol = "art_ustep_pierwszy_kropka";
            unit.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "slubowanie_pierwszyAkapit",
                StructureElement.Levels.low, StructureElement.CountingTypes.plus, true));

            // Dodaj akcje
            AddSpecialEndChars(unit);

            AddSpecialIndent_ArtParUstep_Cytowania(unit);
            docType.AddStructureElement(unit);
        }

        /// <summary>
        /// Paragraph (§) counterpart of ArtykułSlubowanie, with the same TEXT pattern, end char and
        /// next element, built on the "par" base.
        /// </summary>
        public static void ParagrafSlubowanie(DocumentGroup docType)
        {
            StructureElement unit = new StructureElement(
                "par_slubowanie", "paragraf-ślubowanie", docType);

            unit.AddRegEx(new RegularExpression(par_value + @"(?<TEXT>.*\s+[sś]lubowanie.*):$"));
            unit.BaseElementSymbol = "par";
            unit.EndChar = ":";
            unit.SameErrorElementSymbolsNotExists = true;
            unit.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "slubowanie_pierwszyAkapit",
                StructureElement.Levels.low, StructureElement.CountingTypes.plus, true));

            docType.AddStructureElement(unit);
        }

        /// <summary>
        /// Paragraph counterpart of ArtykulUstepPierwszySlubowanie. It adds the same two helpers as
        /// the article first-paragraph version.
        /// </summary>
        public static void ParagrafUstepPierwszySlubowanie(DocumentGroup docType)
        {
            StructureElement unit = new StructureElement(
                "par_ustep_pierwszy_slubowanie", "paragraf-ustęp pierwszy - ślubowanie", docType);

            unit.AddRegEx(new RegularExpression(par_ustep1_value + @"(?<TEXT>.*\s+[sś]lubowanie.*):$"));
            unit.EndChar = ":";
            unit.SameErrorElementSymbolsNotExists = true;
            unit.BaseElementSymbol = "par_ustep_pierwszy_kropka";
            unit.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "slubowanie_pierwszyAkapit",
                StructureElement.Levels.low, StructureElement.CountingTypes.plus, true));

            // Dodaj akcje
            AddSpecialEndChars(unit);
            AddSpecialIndent_ArtParUstep_Cytowania(unit);

            docType.AddStructureElement(unit);
        }

        /// <summary>
        /// Numbered-paragraph variant of the oath-introducing unit. It has no extra helpers, and
        /// SameErrorElementSymbolsNotExists is set last here.
        /// </summary>
        public static void UstepSlubowanie(DocumentGroup docType)
        {
            StructureElement unit = new StructureElement(
                "ustep_slubowanie", "ustep", docType);

            unit.AddRegEx(new RegularExpression(ustep_value + @"(?<TEXT>.*\s+[sś]lubowanie.*):$"));
            unit.EndChar = ":";
            unit.BaseElementSymbol = "ustep_kropka";
            unit.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "slubowanie_pierwszyAkapit",
                StructureElement.Levels.low, StructureElement.CountingTypes.plus, true));
            unit.SameErrorElementSymbolsNotExists = true;

            docType.AddStructureElement(unit);
        }

        /// <summary>
        /// The oath text itself. It has no number and is shown in the tree as "ślubowanie".
        /// </summary>
        public static void Slubowanie_PierwszyAkapit(DocumentGroup docType)
        {
            StructureElement unit = new StructureElement("slubowanie_pierwszyAkapit", "ślubowanie-pierwszy akapit", docType);

            unit.NumberingType = StructureElement.NumberingTypes.BrakNumerowania;
            unit.NewValueOfFirstElement = "Ślubuję";
            // An optional opening „ is followed by VALUE. VALUE accepts "Ślubuję", "ślubuje",
            // "Slubuję" and the other upper/lower and ę/e mixes. TEXT must end with the closing ”,
            // because the full stop before it is optional. For example, "„Ślubuję uroczyście
            // służyć Narodowi.”" gives VALUE "Ślubuję" and TEXT "uroczyście służyć Narodowi.”".
            unit.AddRegEx(new RegularExpression(@"^\s*„?(?<VALUE>[śŚsS]lubuj[ęe])\s*(?<TEXT>.*\.?”)$"));

            // Five candidates point back up one to five levels, with counting set to newValue.
            // Only the first passes true; the other four pass false.
            unit.AddNextElement(new NextElement(NextElement.NextElementType.elementFromUpLevel,
                1, StructureElement.Levels.up, StructureElement.CountingTypes.newValue, true));
            unit.AddNextElement(new NextElement(NextElement.NextElementType.elementFromUpLevel,
                2, StructureElement.Levels.up, StructureElement.CountingTypes.newValue, false));
            unit.AddNextElement(new NextElement(NextElement.NextElementType.elementFromUpLevel,
                3, StructureElement.Levels.up, StructureElement.CountingTypes.newValue, false));
            unit.AddNextElement(new NextElement(NextElement.NextElementType.elementFromUpLevel,
                4, StructureElement.Levels.up, StructureElement.CountingTypes.newValue, false));
            unit.AddNextElement(new NextElement(NextElement.NextElementType.elementFromUpLevel,
                5, StructureElement.Levels.up, StructureElement.CountingTypes.newValue, false));
            // The last option is a plain paragraph element at the same level, counted with "plus".
            unit.AddNextElement(new NextElement(NextElement.NextElementType.newElement,
                StructureElement.ParagraphElementSymbol, StructureElement.Levels.zero, StructureElement.CountingTypes.plus, false));

            unit.DisplaySymbol = "ślubowanie";

            // The document display of the unit is an opening „, then the element value, then a
            // space. These are exactly the parts the pattern consumes before TEXT.
            IParagraphRange rlist = new ParagraphRange();
            rlist.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.characters, "„"));
            rlist.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.elemValue));
            rlist.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.characters, " "));
            // Both RangeFormat flags are false for this leading range.
            rlist.Format = new RangeFormat(false, false);
            unit.DocDisplayValue.Add(rlist);
            // Gives the oath its own left-indent object instead of any value already on the unit.
            unit.Paragraph_LeftIndent = new Paragraph_Indent();

            // The tree shows only the display symbol, while the text after the body shows its
            // first 30 characters.
            rlist = new ParagraphRange();
            rlist.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.elemDisplaySymbol));
            unit.TreeDisplayValue = rlist;
            rlist = new ParagraphRange();
            rlist.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.first30characters));
            unit.DocDisplayTextAfterText.Add(rlist);

            docType.AddStructureElement(unit);
        }

        /// <summary>
        /// An article whose whole content is a repeal. Its line must pass one valid pattern or is
        /// caught by one of two error patterns.
        /// </summary>
        public static void Artykul_Zm_Uchylenie(DocumentGroup docType)
        {

            StructureElement unit = new StructureElement(
                "art_zm_uchyl", "artykuł zmieniający typu uchylenie", docType);
            unit.SameErrorElementSymbolsNotExists = true;
            // Valid form: the repeal wording followed by a full stop and optional whitespace.
            unit.AddRegEx(new RegularExpression(art_value + zm_uchylenie_text + @"\.\s*$"));
            // Ending with a comma, semicolon or colon is still recognised as this unit, but it is
            // marked as a syntactic error.
            unit.AddRegEx(new RegularExpression(art_value + zm_uchylenie_text + @"[,;:]\s*$", syntacticError: true));
            // This pattern has a ")" with no "(", so the group it closes must start inside
            // zm_uchylenie_text2. Inside that group, at most one final character that is not a
            // full stop or a quotation mark is allowed. This catches a repeal line with no ending
            // or some other ending.
            unit.AddRegEx(new RegularExpression(art_value + zm_uchylenie_text2 + @"[^\.„”“”]?)\s*$", syntacticError: true));

            unit.EndChar = ".";
            unit.BaseElementSymbol = "art";
            // Entering from this unit continues with the same symbol as its base, "art".
            unit.BaseNextEnterElementSymbol = unit.BaseElementSymbol;


            IParagraphRange rlist = new ParagraphRange();
            rlist = new ParagraphRange();
            // Tree label: display symbol, a full stop, the value, then " - uchylający". For
            // example, symbol "Art" and value "5" give "Art.5 - uchylający".
            rlist.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.elemDisplaySymbol));
            rlist.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.characters, "."));
            rlist.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.elemValue));
            rlist.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.characters, " - uchylający"));
            unit.TreeDisplayValue = rlist;

            docType.AddStructureElement(unit);
        }

        /// <summary>
        /// Paragraph (§) counterpart of Artykul_Zm_Uchylenie, with identical patterns, end char and
        /// label shape on the "par" base.
        /// </summary>
        public static void Paragraf_Zm_Uchylenie(DocumentGroup docType)
        {

            StructureElement unit = new StructureElement(
                "par_zm_uchyl", "paragraf zmieniający typu uchylenie", docType);
            unit.SameErrorElementSymbolsNotExists = true;
            // Valid only when the line ends with a full stop.
            unit.AddRegEx(new RegularExpression(par_value + zm_uchylenie_text + @"\.\s*$"));
            unit.AddRegEx(new RegularExpression(par_value + zm_uchylenie_text + @"[,;:]\s*$", syntacticError: true));
            // Flags a wording with no period or quote at its end, in the same way as the article
            // error pattern.
            unit.AddRegEx(new RegularExpression(par_value + zm_uchylenie_text2 + @"[^\.„”“”]?)\s*$", syntacticError: true));

            unit.EndChar = ".";
            unit.BaseElementSymbol = "par";
            unit.BaseNextEnterElementSymbol = unit.BaseElementSymbol;


            IParagraphRange rlist = new ParagraphRange();
            rlist = new ParagraphRange();
            // The label joins the symbol and value with a full stop, with no space, like the
            // article version.
            rlist.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.elemDisplaySymbol));
            rlist.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.characters, "."));
            rlist.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.elemValue));
            rlist.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.characters, " - uchylający"));
            unit.TreeDisplayValue = rlist;

            docType.AddStructureElement(unit);
        }


        /// <summary>
        /// A repealing point that ends with a semicolon. It is paired with
        /// Punkt_Zm_Uchylenie_Kropka, which takes the full-stop ending.
        /// </summary>
        public static void Punkt_Zm_Uchylenie_Srednik(DocumentGroup docType)
        {

            StructureElement unit = new StructureElement(
                "pkt_zm_uchyl", "punkt zmieniający typu uchylenie", docType);
            unit.AddRegEx(new RegularExpression(pkt_value + zm_uchylenie_text + @";\s*$"));
            // A comma or colon ending is flagged. A full stop is not flagged here, because it is
            // the valid ending of the sibling full-stop variant.
            unit.AddRegEx(new RegularExpression(pkt_value + zm_uchylenie_text + @"[,:]\s*$", syntacticError: true));
            // The trailing character class excludes both ";" and ".", so neither valid point
            // ending is reported as an error by this pattern.
            unit.AddRegEx(new RegularExpression(pkt_value + zm_uchylenie_text2 + @"[^;\.„”“”]?)\s*$", syntacticError: true));

            unit.EndChar = ";";
            unit.BaseElementSymbol = "pkt";
            unit.BaseNextEnterElementSymbol = unit.BaseElementSymbol;
            unit.SameErrorElementSymbolsNotExists = false;
            // Lists both repealing-point variants together. SameErrorElementSymbolsNotExists is
            // false for this unit.
            unit.ErrorSameElementsSymbols = new List<string>(new string[] { "pkt_zm_uchyl", "pkt_zm_uchyl_kropka" });

            IParagraphRange rlist = new ParagraphRange();
            rlist = new ParagraphRange();
            rlist.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.elemDisplaySymbol));
            // For points the symbol and value are separated by a space, not a full stop.
            rlist.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.characters, " "));
            rlist.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.elemValue));
            rlist.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.characters, " - uchylający"));
            unit.TreeDisplayValue = rlist;


            // Two pairs map the base symbols "par" and "art" to "par_zm_gl" and "art_zm_gl", each
            // with true.
            List<IChangeElement> l = new List<IChangeElement>();
            l.Add(new ChangeElement("par", "par_zm_gl", true));
            l.Add(new ChangeElement("art", "art_zm_gl", true));
            unit.ChangeParentSymbols = l;

            docType.AddStructureElement(unit);
        }


        /// <summary>
        /// The full-stop ending of a repealing point. It has a single valid pattern and no error
        /// patterns of its own.
        /// </summary>
        public static void Punkt_Zm_Uchylenie_Kropka(DocumentGroup docType)
        {

            StructureElement unit = new StructureElement(
                "pkt_zm_uchyl_kropka", "punkt zmieniający typu uchylenie", docType);
            unit.AddRegEx(new RegularExpression(pkt_value + zm_uchylenie_text + @"\.\s*$"));
            unit.SameErrorElementSymbolsNotExists = false;
            unit.EndChar = ".";
            // Its base is "pkt_kropka", while the semicolon variant uses "pkt".
            unit.BaseElementSymbol = "pkt_kropka";
            unit.BaseNextEnterElementSymbol = unit.BaseElementSymbol;
            // The same two-symbol list as the semicolon variant, so both point forms name each
            // other.
            unit.ErrorSameElementsSymbols = new List<string>(new string[] { "pkt_zm_uchyl", "pkt_zm_uchyl_kropka" });

            IParagraphRange rlist = new ParagraphRange();
            rlist = new ParagraphRange();
            rlist.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.elemDisplaySymbol));
            rlist.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.characters, " "));
            rlist.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.elemValue));
            rlist.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.characters, " - uchylający"));
            unit.TreeDisplayValue = rlist;


            // Builds the same parent-symbol mapping as Punkt_Zm_Uchylenie_Srednik, in a new list.
            List<IChangeElement> l = new List<IChangeElement>();
            l.Add(new ChangeElement("par", "par_zm_gl", true));
            l.Add(new ChangeElement("art", "art_zm_gl", true));
            unit.ChangeParentSymbols = l;

            docType.AddStructureElement(unit);
        }

        /// <summary>
        /// A repealing letter that ends with a comma. It is one of three letter variants that
        /// differ only in the final character: comma, full stop or semicolon.
        /// </summary>
        public static void Litera_Zm_Uchylenie_Przecinek(DocumentGroup docType)
        {
            StructureElement unit = new StructureElement("lit_zm_uchyl", "litera zmieniająca typu uchylenie", docType);
            unit.SameErrorElementSymbolsNotExists = false;
            unit.AddRegEx(new RegularExpression(lit_value + zm_uchylenie_text + @",\s*$"));
            // Only a colon is flagged here. A full stop and a semicolon are the valid endings of
            // the other two letter variants.
            unit.AddRegEx(new RegularExpression(lit_value + zm_uchylenie_text + @"[:]\s*$", syntacticError: true));
            // The trailing class excludes ",", ";" and ".", so it does not report any of the three
            // valid letter endings.
            unit.AddRegEx(new RegularExpression(lit_value + zm_uchylenie_text2 + @"[^,;\.„”“”]?)\s*$", syntacticError: true));
            // All three repealing-letter symbols appear in this list, and the same list is
            // repeated in the other two letter methods.
            unit.ErrorSameElementsSymbols = new List<string>(new string[] { "lit_zm_uchyl", "lit_zm_uchyl_kropka", "lit_zm_uchyl_srednik" });

            unit.EndChar = ",";
            unit.BaseElementSymbol = "lit";
            unit.BaseNextEnterElementSymbol = unit.BaseElementSymbol;


            IParagraphRange rlist = new ParagraphRange();
            rlist = new ParagraphRange();
            rlist.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.elemDisplaySymbol));
            rlist.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.characters, " "));
            rlist.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.elemValue));
            // Letters use the feminine label suffix " - uchylająca", while articles, paragraphs
            // and points use " - uchylający".
            rlist.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.characters, " - uchylająca"));
            unit.TreeDisplayValue = rlist;

            docType.AddStructureElement(unit);
        }

        /// <summary>
        /// The full-stop letter variant, with one valid pattern and the "lit_kropka" base.
        /// </summary>
        public static void Litera_Zm_Uchylenie_Kropka(DocumentGroup docType)
        {
            StructureElement unit = new StructureElement(
                "lit_zm_uchyl_kropka", "litera zmieniająca typu uchylenie", docType);
            unit.AddRegEx(new RegularExpression(lit_value + zm_uchylenie_text + @"\.\s*$"));
            unit.EndChar = ".";
            unit.BaseElementSymbol = "lit_kropka";
            unit.BaseNextEnterElementSymbol = unit.BaseElementSymbol;
            unit.SameErrorElementSymbolsNotExists = false;
            unit.ErrorSameElementsSymbols = new List<string>(new string[] { "lit_zm_uchyl", "lit_zm_uchyl_kropka", "lit_zm_uchyl_srednik" });

            IParagraphRange rlist = new ParagraphRange();
            rlist = new ParagraphRange();
            rlist.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.elemDisplaySymbol));
            rlist.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.characters, " "));
            rlist.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.elemValue));
            rlist.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.characters, " - uchylająca"));
            unit.TreeDisplayValue = rlist;

            docType.AddStructureElement(unit);
        }

        /// <summary>
        /// The semicolon letter variant, with one valid pattern and the "lit_srednik" base.
        /// </summary>
        public static void Litera_Zm_Uchylenie_Srednik(DocumentGroup docType)
        {
            StructureElement unit = new StructureElement(
                "lit_zm_uchyl_srednik", "litera zmieniająca typu uchylenie", docType);
            unit.AddRegEx(new RegularExpression(lit_value + zm_uchylenie_text + @";\s*$"));
            unit.SameErrorElementSymbolsNotExists = false;
            unit.EndChar = ";";
            // Each letter variant uses its own base: "lit", "lit_kropka" or "lit_srednik",
            // matching its end character.
            unit.BaseElementSymbol = "lit_srednik";
            unit.BaseNextEnterElementSymbol = unit.BaseElementSymbol;
            unit.ErrorSameElementsSymbols = new List<string>(new string[] { "lit_zm_uchyl", "lit_zm_uchyl_kropka", "lit_zm_uchyl_srednik" });

            IParagraphRange rlist = new ParagraphRange();
            rlist = new ParagraphRange();
            rlist.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.elemDisplaySymbol));
            rlist.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.characters, " "));
            rlist.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.elemValue));
            rlist.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.characters, " - uchylająca"));
            unit.TreeDisplayValue = rlist;

            docType.AddStructureElement(unit);
        }
    }
}

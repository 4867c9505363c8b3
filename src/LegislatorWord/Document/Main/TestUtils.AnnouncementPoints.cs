/*
 * Registers six StructureElement definitions with one DocumentGroup. They are a numbered point
 * ending in a semicolon, two variants of that point (one ending in a period and one matched by a
 * separate end-character pattern), an unnumbered element that follows the latter variant, and a
 * colon-terminated paragraph element whose first value is "2", plus a variant of it matched by a
 * specific closing phrase. Each method builds one element, attaches the regex patterns that
 * recognise its lines, lists which elements may follow it, sets its display ranges and finally
 * calls docType.AddStructureElement. The elements refer to one another only by symbol strings such
 * as "obwieszczenie_pkt_brakZnaku", so renaming a symbol in one method means renaming it wherever
 * another method names it. The pattern fragments pkt_value, punkt_text, ustep_drugi_value and the
 * others are shared static members of TestUtils.
 */
using System.Collections.Generic;
using LegislatorWord.DocTree.Logic;
using LegislatorWord.DocTree.Logic.Paragraph;

namespace LegislatorWord.Document.Main
{
    public static partial class TestUtils
    {
        /// <summary>
        /// Builds the base point element "obwieszczenie_pkt"; the "brakZnaku" and "kropka" elements
        /// below name it as their BaseElementSymbol, so its display ranges and indents are set only
        /// here.
        /// </summary>
        public static void Obwieszczenie_Punkt_Srednik(DocumentGroup docType )
        {
            //Obwieszczenie punkt
            StructureElement newStructureElement = new StructureElement("obwieszczenie_pkt", "punkt obwieszczenia", docType);
            newStructureElement.ConvertListToText = true;
            newStructureElement.SpaceBefore = 6;
            newStructureElement.LevelUp = true;
            newStructureElement.ChangeLevelOnEnter = true;
            newStructureElement.CanBePrim = true;
            newStructureElement.SemanticError = false;

            newStructureElement.XmlConfig_BaseElementSymbol = "pkt";
            newStructureElement.IsUnit = true;

            // The unflagged pattern takes a point ending in ";"; the comma ending and the
            // bare-value form are passed with the extra true argument.
            newStructureElement.AddRegEx(new RegularExpression(pkt_value + punkt_text + ";\\s*$"));
            newStructureElement.AddRegEx(new RegularExpression(pkt_value + punkt_text + @",\s*$", true));
            // Matches a line holding only a value and a closing parenthesis, e.g. "12a) " gives
            // VALUE "12a" and an empty TEXT group, since the value allows digits followed by
            // letters.
            newStructureElement.AddRegEx(new RegularExpression(@"^\s*(?<VALUE>[0-9]+[a-zA-Z]*)\)\s*(?<TEXT>)$", true));

            newStructureElement.ErrorDescription_ParentSymbols = new List<string>(new string[] { "par", "ustep_kropka" });
            newStructureElement.DisplaySymbol2 = @"pkt. ";
            newStructureElement.SameErrorElementSymbolsNotExists = false;
            // All three point symbols are listed together so the semicolon, period and no-sign
            // forms count as the same element family for this error check.
            newStructureElement.ErrorSameElementsSymbols = new List<string>(new string[] { "obwieszczenie_pkt", "obwieszczenie_pkt_brakZnaku", "obwieszczenie_pkt_kropka" });

            newStructureElement.NumberingType = StructureElement.NumberingTypes.CyfraArabska;
            newStructureElement.EndChar = ";";

            // Level-up goes through the "brakZnaku" variant, which is also one of the successors
            // registered below.
            newStructureElement.LevelUpStructureElemSymbol = "obwieszczenie_pkt_brakZnaku";

            // The same element may repeat at level zero, and either sibling variant may follow it;
            // only the same-element rule passes true as its last argument.
            newStructureElement.AddNextElement(new NextElement(NextElement.NextElementType.sameElement, StructureElement.Levels.zero, StructureElement.CountingTypes.plus, true));
            newStructureElement.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "obwieszczenie_pkt_kropka", StructureElement.Levels.zero, StructureElement.CountingTypes.plus, false));
            newStructureElement.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "obwieszczenie_pkt_brakZnaku", StructureElement.Levels.zero, StructureElement.CountingTypes.plus, false));

            AddDisableOnEnterCondition(newStructureElement);

            // The first line and the remaining lines take their indent from different sources: the
            // first line from the parent's left indent, the rest from the parent's real left
            // indent combined with the element value.
            newStructureElement.Paragraph_FirstLineIndent = new Paragraph_Indent(true);
            newStructureElement.Paragraph_FirstLineIndent.AddTextTypeIndent(new TextType_Indent(TextType_Indent.TextType.ParentLeftIndent));

            //interwałowe
            newStructureElement.Paragraph_LeftIndent = new Paragraph_Indent();
            newStructureElement.Paragraph_LeftIndent.AddTextTypeIndent(new TextType_Indent(TextType_Indent.TextType.ParentRealLeftIndent));
            newStructureElement.Paragraph_LeftIndent.AddTextTypeIndent(new TextType_Indent(TextType_Indent.TextType.ElemValue));


            newStructureElement.DisplaySymbol = "Pkt.";

            // The rendered prefix is the value plus ")", e.g. value "3" shows as "3)", followed by
            // textAfterValaue only when the point has text.
            IParagraphRange newParRange;
            newParRange = new ParagraphRange();
            newParRange.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.elemValue));
            newParRange.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.characters, ")"));
            newParRange.Format = new RangeFormat(false, false);
            newStructureElement.DocDisplayValue.Add(newParRange);
            newParRange = new ParagraphRange();
            newParRange.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.charactersIfTextExists, textAfterValaue));
            newParRange.Format = new RangeFormat(false, false);
            newStructureElement.DocDisplayValue.Add(newParRange);


            // In the tree the first 30 characters of the text come first, then a space and the
            // value.
            newParRange = new ParagraphRange();
            newParRange.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.first30characters));
            newParRange.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.characters, " "));
            newParRange.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.elemValue));
            newParRange.Format = new RangeFormat(false, false);
            newStructureElement.TreeDisplayValue = newParRange;
            newParRange = new ParagraphRange();
            newParRange.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.elemDisplaySymbol));
            newStructureElement.DocDisplayTextAfterText.Add(newParRange);


            docType.AddStructureElement(newStructureElement);
        }

        /// <summary>
        /// Only the differences from "obwieszczenie_pkt" are set here; numbering, successors and
        /// end-character handling are the rest.
        /// </summary>
        public static void Obwieszczenie_Punkt_BrakZnaku(DocumentGroup docType)
        {
            StructureElement newStructureElement = new StructureElement("obwieszczenie_pkt_brakZnaku", "punkt", docType);
            newStructureElement.BaseElementSymbol = "obwieszczenie_pkt";
            newStructureElement.SemanticError = false;
            newStructureElement.SameErrorElementSymbolsNotExists = false;

            // TEXT must end with the punkty_znakiKoncowe_bezZnakow fragment, optionally followed
            // by whitespace.
            newStructureElement.AddRegEx(new RegularExpression(pkt_value + "(?<TEXT>.*" + punkty_znakiKoncowe_bezZnakow + @")\s*$"));

            newStructureElement.NumberingType = StructureElement.NumberingTypes.CyfraArabska;

            // The only successor is the unnumbered "stanPrawny" element, which starts from its own
            // new value.
            newStructureElement.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "obwieszczenie_pkt_stanPrawny", StructureElement.Levels.zero, StructureElement.CountingTypes.newValue, true));

            // Of the six elements, this one and the "kropka" variant are the only ones given the
            // special end characters.
            AddSpecialEndChars(newStructureElement);
            AddDisableOnEnterCondition(newStructureElement);

            docType.AddStructureElement(newStructureElement);
        }

        public static void Obwieszczenie_Punkt_Kropka(DocumentGroup docType)
        {
            StructureElement newStructureElement = new StructureElement("obwieszczenie_pkt_kropka", "punkt", docType);
            newStructureElement.BaseElementSymbol = "obwieszczenie_pkt";
            newStructureElement.SemanticError = false;
            newStructureElement.EndChar = ".";
            newStructureElement.SameErrorElementSymbolsNotExists = false;

            // Same value and text fragments as the base point, but the line must end in a period.
            newStructureElement.AddRegEx(new RegularExpression(pkt_value + punkt_text + @"\.\s*$"));

            newStructureElement.NumberingType = StructureElement.NumberingTypes.CyfraArabska;

            // After a point ending in a period, the list can close: next comes the second
            // paragraph one level up, or an annex, list of annexes or justification at level zero.
            newStructureElement.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "obwieszczenie_ustep_drugi_dwukropek", StructureElement.Levels.up, StructureElement.CountingTypes.newValue, true));

            newStructureElement.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "zalacznik", StructureElement.Levels.zero, true, StructureElement.CountingTypes.newValue, false));
            newStructureElement.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "zalacznik_zalacznika", StructureElement.Levels.zero, true, StructureElement.CountingTypes.newValue, false));
            newStructureElement.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "zalaczniki", StructureElement.Levels.zero, true, StructureElement.CountingTypes.newValue, false));
            newStructureElement.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "zalaczniki_zalacznika", StructureElement.Levels.zero, true, StructureElement.CountingTypes.newValue, false));

            newStructureElement.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "uzasadnienie", StructureElement.Levels.zero, true, StructureElement.CountingTypes.newValue, false));

            AddSpecialEndChars(newStructureElement);
            AddDisableOnEnterCondition(newStructureElement);

            docType.AddStructureElement(newStructureElement);
        }

        public static void Obwieszczenie_Punkt_StanPrawny(DocumentGroup docType)
        {
            // Unnumbered element; its value is text, and NewValueOfFirstElement gives the first
            // occurrence a fixed phrase instead of a number.
            StructureElement newStructureElement = new StructureElement("obwieszczenie_pkt_stanPrawny", "stan prawny na dzień", docType);
            // Level-up targets the second paragraph, matching the first NextElement registered
            // below.
            newStructureElement.LevelUpStructureElemSymbol = "obwieszczenie_ustep_drugi_dwukropek";
            newStructureElement.SemanticError = false;

            newStructureElement.LevelUp = true;
            newStructureElement.ChangeLevelOnEnter = true;
            newStructureElement.NumberingType = StructureElement.NumberingTypes.BrakNumerowania;
            newStructureElement.NewValueOfFirstElement = "oraz zmian wynikających z przepisów ogłoszonych przed dniem";


            //Stan prawny na dzień
            newStructureElement.AddRegEx(new RegularExpression(obwieszczenie_pkt_stanPrawny + punkt_czWsp_text + @"\.\s*$"));
            // Each group of three patterns shares one prefix; the period ending is unflagged,
            // while ",", ";" or ":" endings and the catch-all are passed with true.
            newStructureElement.AddRegEx(new RegularExpression(obwieszczenie_pkt_stanPrawny + punkt_czWsp_text + @"[,;:]\s*$", true));
            // In the catch-all, TEXT needs at least one character and its last captured character
            // is not a period.
            newStructureElement.AddRegEx(new RegularExpression(obwieszczenie_pkt_stanPrawny + "(?<TEXT>.*[^" + @"\.])" + @"\s*$", true));

            // The second pattern group starts from pkt_czWsp_value instead of the
            // obwieszczenie_pkt_stanPrawny fragment.
            newStructureElement.AddRegEx(new RegularExpression(pkt_czWsp_value + punkt_czWsp_text + @"\.\s*$"));
            newStructureElement.AddRegEx(new RegularExpression(pkt_czWsp_value + punkt_czWsp_text + @"[,;:]\s*$", true));
            newStructureElement.AddRegEx(new RegularExpression(pkt_czWsp_value + "(?<TEXT>.*[^" + @"\.])" + @"\s*$", true));

            newStructureElement.EndChar = ".";

            newStructureElement.SpaceBefore = 6;
            newStructureElement.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "obwieszczenie_ustep_drugi_dwukropek", StructureElement.Levels.up, StructureElement.CountingTypes.newValue, true));
            // This NextElement is built from a list of two symbols rather than one symbol with a
            // level and counting type.
            NextElement newNe = new NextElement(new List<string>(new string[] { "obwieszczenie_ustep_drugi_dwukropek", "obwieszczenie_pktUstepuDrugiego" })); 
            newStructureElement.AddNextElement(newNe);

            AddDisableOnEnterCondition(newStructureElement);


            IParagraphRange newParRange;
            newParRange = new ParagraphRange();
            newParRange.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.elemValue));
            // A space is emitted only when a value exists, so the fixed first-element phrase is
            // separated from the following text.
            newParRange.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.charactersIfValueExists, " "));
            newParRange.Format = new RangeFormat(false, false);
            newStructureElement.DocDisplayValue.Add(newParRange);

            newStructureElement.Paragraph_LeftIndent = new Paragraph_Indent();
            // Left indent comes from the parent's first-line indent, not from its left indent as
            // the points use.
            newStructureElement.Paragraph_LeftIndent.AddTextTypeIndent(new TextType_Indent(TextType_Indent.TextType.ParentFirstLineIndent));

            newParRange = new ParagraphRange();
            newParRange.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.elemValue));
            newStructureElement.TreeDisplayValue = newParRange;

            newParRange = new ParagraphRange();
            newParRange.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.elemDisplaySymbol));
            newStructureElement.DocDisplayTextAfterText.Add(newParRange);

            docType.AddStructureElement(newStructureElement);
        }

        /// <summary>
        /// Builds the colon-terminated paragraph numbered from "2"; "obwieszczenie_pkt_kropka" and
        /// "stanPrawny" both move up to it.
        /// </summary>
        public static void Obwieszczenie_UstepDrugiDwukropek(DocumentGroup docType)
        {
            StructureElement newStructureElement = new StructureElement("obwieszczenie_ustep_drugi_dwukropek", "ustep", docType);
            newStructureElement.SemanticError = false;

            newStructureElement.IsUnit = true;

            // Only the colon ending is unflagged; a ";", "," or "." ending and any other last
            // character go to the patterns passed with true.
            newStructureElement.AddRegEx(new RegularExpression(ustep_drugi_value + "(?<TEXT>.*):\\s*$"));
            newStructureElement.AddRegEx(new RegularExpression(ustep_drugi_value + "(?<TEXT>.*)[;,\\.]\\s*$", true));
            newStructureElement.AddRegEx(new RegularExpression(ustep_drugi_value + "(?<TEXT>.*[^;,\\.])\\s*$", true));

            // Both the next-enter base and the base element are "ustep_dwukropek", but
            // NotGetBaseElemIndents keeps that base's indents from being used.
            newStructureElement.BaseNextEnterElementSymbol = "ustep_dwukropek";
            newStructureElement.BaseElementSymbol = "ustep_dwukropek";
            newStructureElement.NotGetBaseElemIndents = true;
            newStructureElement.NumberingChildsSymbols = new List<string>(new string[] { "pkt" });
            newStructureElement.ConvertListToText = true;
            newStructureElement.CanBePrim = true;


            // Spacing before is 9, larger than the 6 used by the point elements.
            newStructureElement.SpaceBefore = 9;
            newStructureElement.EndChar = ":";
            newStructureElement.NumberingType = StructureElement.NumberingTypes.CyfraArabska;
            newStructureElement.NewValueOfFirstElement = "2";


            AddDisableOnEnterCondition(newStructureElement);

            newStructureElement.DisplaySymbol = "Ust";

            IParagraphRange newParRange;
            // Displays the value followed by a period, e.g. "2.", then textAfterValaue
            // unconditionally, unlike the point's text-dependent range.
            newParRange = new ParagraphRange();
            newParRange.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.elemValue));
            newParRange.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.characters, "."));
            newParRange.Format = new RangeFormat(false, false);
            newStructureElement.DocDisplayValue.Add(newParRange);
            newParRange = new ParagraphRange();
            newParRange.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.characters, textAfterValaue));
            newParRange.Format = new RangeFormat(false, false);
            newStructureElement.DocDisplayValue.Add(newParRange);

            newParRange = new ParagraphRange();
            // wzor, with the dotted gap as part of the literal, is emitted only when the paragraph
            // has no text of its own.
            string wzor = @"Podany w załączniku do niniejszego obwieszczenia jednolity tekst ........ nie obejmuje:";
            IParagraphElement pe = new ParagraphElement(ParagraphElementType.ParElemType.charactersIfTextNotExists, wzor);
            // ValueContainsText lists "2", the same value that NewValueOfFirstElement assigns to
            // the first element.
            pe.ValueContainsText = new List<string>(new string[] { "2" });
            newParRange.AddParElem(pe);
            newParRange.Format = new RangeFormat(false, false);
            newStructureElement.DocDisplayValue.Add(newParRange);



            // The successor is registered at Levels.low, so points of this paragraph sit below it,
            // starting from a new value.
            newStructureElement.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "obwieszczenie_pktUstepuDrugiego", StructureElement.Levels.low, StructureElement.CountingTypes.newValue, true));

            newParRange = new ParagraphRange();
            newParRange.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.elemDisplaySymbol));
            newStructureElement.DocDisplayTextAfterText.Add(newParRange);

            newParRange = new ParagraphRange();
            newParRange.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.first30characters));
            newParRange.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.characters, " "));
            newParRange.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.elemValue));
            newStructureElement.TreeDisplayValue = newParRange;


            // Upper-cases the first letter of the paragraph text.
            IRangeFormat rf = new RangeFormat();
            rf.UpperCase = RangeFormat.UpperCaseType.firstLetter;
            newStructureElement.FormatOfText = rf;


            docType.AddStructureElement(newStructureElement);
        }


        /// <summary>
        /// Variant of the second paragraph for text ending in the phrase matched by
        /// kt[oó]r[ye]\s*stanowi[aą]?; it accepts o or ó, y or e, and an optional a or ą. Unlike
        /// every other element here, it sets SemanticError to true, and it defines no display
        /// ranges or successors.
        /// </summary>
        public static void Obwieszczenie_UstepDrugiDwukropek_KtoryStanowi(DocumentGroup docType)
        {
            StructureElement newStructureElement = new StructureElement("obwieszczenie_ustep_drugi_dwukropek_ktoryStanowi", "ustep", docType);
            newStructureElement.SemanticError = true;


            // The colon ending is unflagged; the third pattern needs one non-colon character right
            // after the phrase, so "stanowi." matches it as well as the second pattern.
            newStructureElement.AddRegEx(new RegularExpression(ustep_drugi_value + "(?<TEXT>.*kt[oó]r[ye]\\s*stanowi[aą]?):\\s*$"));
            newStructureElement.AddRegEx(new RegularExpression(ustep_drugi_value + "(?<TEXT>.*kt[oó]r[ye]\\s*stanowi[aą]?)[\\.;,]\\s*$", true));
            newStructureElement.AddRegEx(new RegularExpression(ustep_drugi_value + "(?<TEXT>.*kt[oó]r[ye]\\s*stanowi[aą]?[^:])\\s*$", true));

            // The next element entered from here is based on "art_zm" rather than
            // "ustep_dwukropek", and it is the only element in this group given
            // AddKoniecCytowania.
            newStructureElement.BaseNextEnterElementSymbol = "art_zm";
            newStructureElement.BaseElementSymbol = "ustep_dwukropek";
            newStructureElement.NotGetBaseElemIndents = true;
            AddKoniecCytowania(newStructureElement);


            newStructureElement.NumberingChildsSymbols = new List<string>(new string[] { "pkt" });
            newStructureElement.ConvertListToText = true;
            newStructureElement.CanBePrim = true;

            newStructureElement.SpaceBefore = 9;
            newStructureElement.EndChar = ":";
            newStructureElement.NumberingType = StructureElement.NumberingTypes.CyfraArabska;
            // Shares the starting value "2" and the first-letter formatting with the plain second
            // paragraph.
            newStructureElement.NewValueOfFirstElement = "2";


            AddDisableOnEnterCondition(newStructureElement);


            IRangeFormat rf = new RangeFormat();
            rf.UpperCase = RangeFormat.UpperCaseType.firstLetter;
            newStructureElement.FormatOfText = rf;




            docType.AddStructureElement(newStructureElement);
        }


    }
}

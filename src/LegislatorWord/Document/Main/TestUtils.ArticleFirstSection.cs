
/*
 * Registers five structure-element definitions on a DocumentGroup: three variants of the common
 * closing part of a double-tiret enumeration, told apart by a final period, semicolon or comma,
 * and two variants of an article's first paragraph, ending in a period or a colon. Each public
 * method builds one StructureElement, sets its regular expressions, end character, follow-on
 * element rules and display ranges, and calls the shared helpers AddKoniecCytowania,
 * AddSpecialEndChars and AddTrescJednostki. Each method passes the finished element to
 * docType.AddStructureElement as its last step. The semicolon, comma and colon variants point
 * through BaseElementSymbol to a period variant.
 */
using LegislatorWord.DocTree.Logic;
using LegislatorWord.DocTree.Logic.Paragraph;

using System.Collections.Generic;

namespace LegislatorWord.Document.Main
{
    public static partial class TestUtils
    {
        #region struktury

        /// <summary>
        /// The period variant is the full definition of the three: only it sets level-up behaviour,
        /// XML output, left indent and document display ranges.
        /// </summary>
        public static void TiretPodwojne_CzescWspolna_Kropka(DocumentGroup docType)
        {
            StructureElement curntElement = new StructureElement("tiretpodwojne_czesc_wpolna_kropka", "tiret podwojne - czesc wspolna wyliczenia", docType);
            curntElement.SemanticError = false;
            // The element moves up onto the "tiretpodwojne" level, and ChangeLevelOnEnter enables
            // a level change on Enter.
            curntElement.LevelUpStructureElemSymbol = "tiretpodwojne";
            curntElement.LevelUp = true;
            curntElement.ChangeLevelOnEnter = true;
            curntElement.NumberingType = StructureElement.NumberingTypes.BrakNumerowania;

            // All three variants set the same czescWspolnaString, so the first element gets that
            // value whichever end character the line has.
            curntElement.NewValueOfFirstElement = czescWspolnaString;

            curntElement.SameErrorElementSymbolsNotExists = false;

            curntElement.ParseIfNodeAfterIsParsed = true;
            curntElement.IsUnit = true;
            // Output is an XML element "pauza" holding formatted text, with an "nr" attribute
            // filled from the unit value.
            IXmlConfig xmlConfig = new XmlConfig("pauza", XmlConfig.ValueTypes.formattedText);
            xmlConfig.DefaultAttributes.Add(new XmlAttribute("nr", XmlAttribute.XmlAttributeValueType.unitValue));
            curntElement.XmlConfigs.Add(xmlConfig);
            // The list holds this symbol and both sibling symbols, so all three end-character
            // variants are grouped together here.
            curntElement.ErrorSameElementsSymbols = new List<string>() { "tiretpodwojne_czesc_wpolna_kropka", "tiretpodwojne_czesc_wpolna_srednik", "tiretpodwojne_czesc_wpolna_przecinek" };
            AddEmptyLine(curntElement, false);

            // The line must end with a period followed only by whitespace. The semicolon and comma
            // variants use the same prefix and text parts and differ only in this final character,
            // so at most one of the three patterns fits a given line.
            curntElement.AddRegEx(new RegularExpression($@"{tiretpodw_czWsp_value}{litera_czWsp_text}\.\s*$"));
            curntElement.SpaceBefore = 6f;
            curntElement.EndChar = ".";
            curntElement.BaseNextEnterElementSymbol = "tiretpodwojne_kropka";
            AddKoniecCytowania(curntElement);
            AddSpecialEndChars(curntElement);
            AddTrescJednostki(curntElement);
            // AddDisableOnEnterCondition is called only in this variant, alongside the
            // ChangeLevelOnEnter setting above.
            AddDisableOnEnterCondition(curntElement);

            curntElement.DisplaySymbol = "cz. wsp. wylicz tiret podw";
            // In the document the element's value is written immediately followed by
            // textAfterValaue.
            IParagraphRange pr = new ParagraphRange();
            pr.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.elemValue));
            pr.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.characters, textAfterValaue));

            IRangeFormat rngFrmt = new RangeFormat(false, false);
            pr.Format = rngFrmt;
            curntElement.DocDisplayValue.Add(pr);

            // The left indent is taken from the parent's left indent rather than from a fixed
            // size.
            curntElement.Paragraph_LeftIndent = new Paragraph_Indent();
            curntElement.Paragraph_LeftIndent.AddTextTypeIndent(new TextType_Indent(TextType_Indent.TextType.ParentLeftIndent));

            // The tree node shows only the display symbol; the document tail shows the first 30
            // characters of text.
            pr = new ParagraphRange();
            pr.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.elemDisplaySymbol));
            curntElement.TreeDisplayValue = pr;

            pr = new ParagraphRange();
            pr.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.first30characters));
            curntElement.DocDisplayTextAfterText.Add(pr);
            docType.AddStructureElement(curntElement);
        }

        /// <summary>
        /// The semicolon variant is minimal: it relies on the period variant and sets no XML
        /// config, indent or display ranges of its own.
        /// </summary>
        public static void TiretPodwojne_CzescWspolna_Srednik(DocumentGroup docType)
        {
            StructureElement curntElement = new StructureElement("tiretpodwojne_czesc_wpolna_srednik", "tiret podwojne - czesc wspolna wyliczenia", docType);
            curntElement.BaseElementSymbol = "tiretpodwojne_czesc_wpolna_kropka"; //jeżeli by tereaz wystapiła zmiana wyliczenia z kropki na przecinek lub średnik, to powstanie błąd składniowy, bo ta jedn, którą zamierzamy dopisać ma już "i" na końcu - więc gasimy zmianę
            curntElement.SemanticError = false; //nie dotyczy

            curntElement.NewValueOfFirstElement = czescWspolnaString;

            curntElement.SameErrorElementSymbolsNotExists = false; //świadomie koszystamy z tego samego elemenu dla podelemntu - wiec ich tez to nie dotczy
            curntElement.AddRegEx(new RegularExpression($@"{tiretpodw_czWsp_value}{litera_czWsp_text};\s*$"));
            curntElement.ParseIfNodeAfterIsParsed = true;
            curntElement.EndChar = ";";
            AddEmptyLine(curntElement, false);

            // Unlike the comma variant, which names no symbol, this rule gives "lit" as the parent
            // type from which the one-level-up search starts.
            curntElement.AddNextElement(new NextElement("lit", NextElement.NextElementType.elementFromUpLevel_startFromParentOfType, 1, StructureElement.Levels.up, StructureElement.CountingTypes.newValue, true)); //w ogolnym przypadku taka obsługa

            AddKoniecCytowania(curntElement);
            AddSpecialEndChars(curntElement);
            AddTrescJednostki(curntElement);

            curntElement.DisplaySymbol = "cz. wsp. wylicz tiret podw";
            docType.AddStructureElement(curntElement);
        }

        /// <summary>
        /// The comma variant accepts three patterns: a comma ending, plus two further patterns
        /// passed with the extra true argument.
        /// </summary>
        public static void TiretPodwojne_CzescWspolna_Przecinek(DocumentGroup docType)
        {
            StructureElement curntElement = new StructureElement("tiretpodwojne_czesc_wpolna_przecinek", "tiret - czesc wspolna wyliczenia", docType);
            curntElement.BaseElementSymbol = "tiretpodwojne_czesc_wpolna_kropka"; //jeżeli by tereaz wystapiła zmiana wyliczenia z kropki na przecinek lub średnik, to powstanie błąd składniowy, bo ta jedn, którą zamierzamy dopisać ma już "i" na końcu - więc gasimy zmianę
            curntElement.SemanticError = false; //nie dotyczy

            curntElement.NewValueOfFirstElement = czescWspolnaString;

            curntElement.SameErrorElementSymbolsNotExists = false; //świadomie koszystamy z tego samego elemenu dla podelemntu - wiec ich tez to nie dotczy
            curntElement.AddRegEx(new RegularExpression($@"{tiretpodw_czWsp_value}{litera_czWsp_text},\s*$"));

            // The tail must not end in a comma. For example, a tail "abc" matches, while "abc,"
            // fails because the final [^,] cannot take the comma.
            curntElement.AddRegEx(new RegularExpression($@"{tiretpodw_czWsp_value}(?<TEXT>.*[^,])\s*$", true));

            // A colon ending is also accepted here.
            curntElement.AddRegEx(new RegularExpression($@"{tiretpodw_czWsp_value}{litera_czWsp_text}:\s*$", true));
            curntElement.ParseIfNodeAfterIsParsed = true;
            curntElement.EndChar = ",";
            AddEmptyLine(curntElement, false);

            // The next element comes from one level up, and no symbol is given.
            curntElement.AddNextElement(new NextElement(NextElement.NextElementType.elementFromUpLevel, 1, StructureElement.Levels.up, StructureElement.CountingTypes.newValue, true)); //w ogolnym przypadku taka obsługa

            AddKoniecCytowania(curntElement);
            AddSpecialEndChars(curntElement);
            AddTrescJednostki(curntElement);

            curntElement.DisplaySymbol = "cz. wsp. wylicz tiret podw";

            docType.AddStructureElement(curntElement);
        }

        #endregion
        #region Artykuł-ustęp pierwszy-kropka
        /// <summary>
        /// The period variant of an article's first paragraph is a parent-child element: "art"
        /// supplies the value and "ustep_kropka" supplies the child value.
        /// </summary>
        public static void ArtykulUstepPierwszyKropka(DocumentGroup docType)
        {
            StructureElement curntElement = new StructureElement("art_ustep_pierwszy_kropka", "artykuł-ustęp pierwszy", docType) ;
            curntElement.ElemType = StructureElement.StructureElementType.value_parentChild;
            curntElement.ParentChildElementType_ParentSymbol = "art";
            curntElement.ParentChildElementType_ChildSymbol = "ustep_kropka";

            curntElement.BaseElementSymbol = "art";
            curntElement.SeparatorCharsCount = 3; //spacja po kropce

            curntElement.SameErrorElementSymbolsNotExists = false;
            // Each article-first-paragraph variant lists the other variant plus
            // "art_wstep_do_wylicz" and "art", so the two lists mirror each other.
            curntElement.BaseElemsSymbolsInChangingLevel = new List<string>() { "art_ustep_pierwszy_dwukropek", "art_wstep_do_wylicz", "art" };
            // This is the main pattern: the text ends with a period.
            curntElement.AddRegEx(new RegularExpression($@"{art_ustep1_value}(?<TEXT2>.*)\.\s*$"));
            // Semicolon or comma endings are accepted with the extra true argument.
            curntElement.AddRegEx(new RegularExpression($@"{art_ustep1_value}(?<TEXT2>.*)[;,]\s*$",true));

            // The text must not end in a colon, period or quotation mark. For example, "abc"
            // matches and "abc:" does not.
            curntElement.AddRegEx(new RegularExpression($@"{art_ustep1_value}(?<TEXT2>.*[^:\.„”“”])\s*$",true));

            // A paragraph consisting only of "(uchylony)" followed by a period matches; spaces are
            // allowed before and after the period.
            curntElement.AddRegEx(new RegularExpression($@"{art_ustep1_value}(?<TEXT2>\s*\(uchylony\))\s*\.\s*$"));
            // zgaszenie dla art_ustep_pierwszy_dwukropek
            curntElement.ErrorSameElementsSymbols = new List<string>() { "art_ustep_pierwszy_kropka", "art_ustep_pierwszy_dwukropek" };

            curntElement.EndChar = ".";
            // CyfraArabskaLitera numbering is shared with the colon variant.
            curntElement.NumberingType = StructureElement.NumberingTypes.CyfraArabskaLitera;

            curntElement.FormatOfText = new RangeFormat() { UpperCase = RangeFormat.UpperCaseType.none };

            AddSpecialEndChars(curntElement);
            AddSpecialIndent_ArtParUstep_Cytowania(curntElement);

            // There are nine follow-on rules. Three are at level zero, and among them only
            // "ustep_kropka" passes true as the last argument. Four go one level up, and two go
            // one level down.
            curntElement.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "ustep_slubowanie", StructureElement.Levels.zero, StructureElement.CountingTypes.plus, false));

            curntElement.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "ustep_dwukropek", StructureElement.Levels.zero, StructureElement.CountingTypes.plus, false));
            curntElement.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "ustep_kropka", StructureElement.Levels.zero, StructureElement.CountingTypes.plus, true));
            curntElement.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "art_ustep_pierwszy_kropka", StructureElement.Levels.up, StructureElement.CountingTypes.plus, false));
            curntElement.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "art_ustep_pierwszy_dwukropek", StructureElement.Levels.up, StructureElement.CountingTypes.plus, false));
            curntElement.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "art", StructureElement.Levels.up, StructureElement.CountingTypes.plus, false));
            curntElement.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "art_wstep_do_wylicz", StructureElement.Levels.up, StructureElement.CountingTypes.plus, false));
            // "cyfraRzymska" and "wielkaLitera" may follow at the lower level only when there is
            // no "par" or "art" parent; this overload takes an extra true argument.
            NextElement nextElement = new NextElement(NextElement.NextElementType.newElement, "cyfraRzymska", StructureElement.Levels.low, true, StructureElement.CountingTypes.plus, false);
            nextElement.AddCondition(new Condition(Condition.ConditionType.hasNoParentOfType, new List<string>() { "par", "art" }));
            curntElement.AddNextElement(nextElement);
            nextElement = new NextElement(NextElement.NextElementType.newElement, "wielkaLitera", StructureElement.Levels.low, true, StructureElement.CountingTypes.plus, false);
            nextElement.AddCondition(new Condition(Condition.ConditionType.hasNoParentOfType, new List<string>() { "par", "art" }));
            curntElement.AddNextElement(nextElement);

            AddKoniecCytowania(curntElement);

            AddTrescJednostki(curntElement);
            curntElement.DisplaySymbol = "Art";

            // The first document range concatenates the symbol, a period, a hard space, the value
            // and a period. With the value 5, it renders "Art." plus a hard space plus "5.".
            IParagraphRange pr = new ParagraphRange();
            pr.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.elemDisplaySymbol));
            pr.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.characters, $".{HARD_SPACE}"));
            pr.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.elemValue));
            pr.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.characters, "."));

            IRangeFormat rngFrmt = new RangeFormat(true, false);
            pr.Format = rngFrmt;
            curntElement.DocDisplayValue.Add(pr);

            // The second range appends a hard space, the child value and a period. textAfterValaue
            // is added only when text exists. With a child value of 1 after the example above, the
            // line reads "Art. 5. 1." using hard spaces.
            pr = new ParagraphRange();
            pr.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.characters, HARD_SPACE));
            pr.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.elemChildValue));
            pr.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.characters, "."));
            rngFrmt = new RangeFormat(false, false);
            pr.Format = rngFrmt;
            curntElement.DocDisplayValue2.Add(pr);

            pr = new ParagraphRange();
            pr.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.charactersIfTextExists, textAfterValaue));
            rngFrmt = new RangeFormat(false, false);
            pr.Format = rngFrmt;
            curntElement.DocDisplayValue2.Add(pr);

            // The tree label has no space between the period and the value, so the value 5 shows
            // as "Art.5".
            pr = new ParagraphRange();
            pr.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.elemDisplaySymbol));

            pr.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.characters, "."));
            pr.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.elemValue));
            curntElement.TreeDisplayValue = pr;

            pr = new ParagraphRange();
            pr.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.first30characters));
            curntElement.DocDisplayTextAfterText.Add(pr);

            docType.AddStructureElement(curntElement);
        }
        #endregion
        #region Artykuł-ustęp pierwszy-dwukropek
        /// <summary>
        /// The colon variant introduces an enumeration. Its base symbol is the period variant,
        /// while the period variant's own base is "art".
        /// </summary>
        public static void ArtykulUstepPierwszyDwukropek(DocumentGroup docType)
        {
            StructureElement curntElement = new StructureElement("art_ustep_pierwszy_dwukropek", "artykuł-ustęp pierwszy-dwukropek", docType);

            curntElement.ElemType = StructureElement.StructureElementType.value_parentChild;
            curntElement.ParentChildElementType_ParentSymbol = "art";
            curntElement.ParentChildElementType_ChildSymbol = "ustep_dwukropek";

            curntElement.SameErrorElementSymbolsNotExists = false;
            curntElement.BaseElemsSymbolsInChangingLevel = new List<string>() { "art_ustep_pierwszy_kropka", "art_wstep_do_wylicz", "art" };
            curntElement.AddRegEx(new RegularExpression($@"{art_ustep1_value}(?<TEXT2>.*):\s*$"));
            curntElement.EndChar = ":";
            curntElement.NumberingType = StructureElement.NumberingTypes.CyfraArabskaLitera;
            curntElement.BaseElementSymbol = "art_ustep_pierwszy_kropka";

            // All seven follow-on rules point one level down, and only "pkt" passes true. Unlike
            // the period variant, "cyfraRzymska" and "wielkaLitera" carry no parent condition
            // here.
            curntElement.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "pkt_zm_dod", StructureElement.Levels.low, StructureElement.CountingTypes.plus, false));
            curntElement.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "pkt_zm", StructureElement.Levels.low, StructureElement.CountingTypes.plus, false));
            curntElement.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "pkt_zm_uchyl", StructureElement.Levels.low, StructureElement.CountingTypes.plus, false));

            curntElement.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "pkt", StructureElement.Levels.low, StructureElement.CountingTypes.plus, true));
            curntElement.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "pkt_dwukropek", StructureElement.Levels.low, StructureElement.CountingTypes.plus, false));

            curntElement.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "cyfraRzymska", StructureElement.Levels.low, StructureElement.CountingTypes.plus, false));
            curntElement.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "wielkaLitera", StructureElement.Levels.low, StructureElement.CountingTypes.plus, false));

            AddKoniecCytowania(curntElement);
            AddSpecialEndChars(curntElement);
            AddTrescJednostki(curntElement);

            // Of the five methods, only this one calls AddLiteraTiretBlad.
            AddLiteraTiretBlad(curntElement, false);
            AddSpecialIndent_ArtParUstep_Cytowania(curntElement);

            // No document or tree display ranges are set here, unlike the period variant.
            docType.AddStructureElement(curntElement);
        }

        #endregion
    }
}

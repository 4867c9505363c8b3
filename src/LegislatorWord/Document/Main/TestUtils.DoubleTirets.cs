/*
 * Registers the definitions of two structure elements with a document group, each as one base
 * element and several variants. One is the common-part dash and the other is the double dash, and
 * the variants are told apart by the punctuation their pattern requires at the end of the line.
 * Each method builds a StructureElement, sets its matching patterns, end character, numbering, XML
 * output, indents and display ranges, and applies the class's shared Add* helpers to it. Only then
 * does it pass the element to docType.AddStructureElement. Variants point back to their base
 * through BaseElementSymbol, and bases list their variants in ErrorSameElementsSymbols. Because
 * these links are plain strings, renaming a symbol means updating every list and BaseElementSymbol
 * that names it.
 */
using LegislatorWord.DocTree.Logic;
using LegislatorWord.DocTree.Logic.Paragraph;
using System.Collections.Generic;

namespace LegislatorWord.Document.Main
{
    public static partial class TestUtils
    {
        /// <summary>
        /// Builds the base common-part element, whose symbol is the TIRET_CZESC_WSPOLNA_BASE
        /// constant. The semicolon and comma variants below name this constant as their
        /// BaseElementSymbol, so it must stay in step with both of them.
        /// </summary>
        public static void Tiret_CzescWspolna_Kropka(DocumentGroup docType)
        {
            // The initializer sets the level links: LevelLowStructureElemSymbol names the
            // double-dash common-part symbol, and LevelUpStructureElemSymbol names "tiret". No
            // number is generated (BrakNumerowania), and the first element's value is
            // czescWspolnaString.
            StructureElement tiret_cw = new StructureElement(
                symbol: TIRET_CZESC_WSPOLNA_BASE,
                name: "tiret - czesc wspolna wyliczenia",
                docGroup: docType)
            {
                LevelLowStructureElemSymbol = "tiretpodwojne_czesc_wpolna_kropka",
                LevelUpStructureElemSymbol = "tiret",
                SemanticError = false,
                LevelUp = true,
                ChangeLevelOnEnter = true,
                NumberingType = StructureElement.NumberingTypes.BrakNumerowania,
                NewValueOfFirstElement = czescWspolnaString,
                SameErrorElementSymbolsNotExists = false,
                ParseIfNodeAfterIsParsed = true,
            };
            // The line must end in a literal period, optionally followed by whitespace. For
            // example, "…text." and "…text.  " match, but "…text.a" does not.
            tiret_cw.AddRegEx(new RegularExpression(tiret_czWsp_value + litera_czWsp_text + "\\.\\s*$"));
            tiret_cw.IsUnit = true;

            // The XML output is a "pauza" element with formatted-text content and an "nr"
            // attribute filled from the unit value. The braces around the Add call only form a
            // plain block.
            IXmlConfig conf = new XmlConfig(elementName: "pauza", valueType: XmlConfig.ValueTypes.formattedText);
            conf.DefaultAttributes.Add(new XmlAttribute("nr", XmlAttribute.XmlAttributeValueType.unitValue));
            {
                tiret_cw.XmlConfigs.Add(conf);
            }

            // SpaceBefore and EndChar are set only on this base; the semicolon and comma variants
            // set their own EndChar.
            tiret_cw.SpaceBefore = 6;
            tiret_cw.EndChar = ".";
            // Lists the base together with both variant symbols registered in this file, so the
            // three are grouped as one family for same-element error checks.
            tiret_cw.ErrorSameElementsSymbols = new List<string>() { TIRET_CZESC_WSPOLNA_BASE, "tiret_czesc_wpolna_srednik", "tiret_czesc_wpolna_przecinek" };
            // The period variant names "tiret_kropka" as its base next-on-Enter element. The
            // semicolon variant uses "tiret_srednik" instead, and the comma variant sets no base
            // next-on-Enter element but adds a next-element rule.
            tiret_cw.BaseNextEnterElementSymbol = "tiret_kropka";
            AddKoniecCytowania(tiret_cw);
            AddSpecialEndChars(tiret_cw);
            AddTrescJednostki(tiret_cw);
            // AddDisableOnEnterCondition is applied here but not in the semicolon or comma
            // variants.
            AddDisableOnEnterCondition(tiret_cw);
            tiret_cw.DisplaySymbol = "cz. wsp. wylicz tiret";

            // The document display is built from ranges that are appended in order. The first
            // range shows czescWspolnaString as plain text, with bold and italic off.
            IParagraphRange pr = new ParagraphRange();
            pr.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.characters, czescWspolnaString));
            pr.Format = new RangeFormat(bold: false, italic: false);
            tiret_cw.DocDisplayValue.Add(pr);

            // The second range appends textAfterValaue after the common-part text, again with no
            // bold or italic.
            pr = new ParagraphRange();
            pr.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.characters, textAfterValaue));
            pr.Format = new RangeFormat(bold: false, italic: false);
            tiret_cw.DocDisplayValue.Add(pr);

            // The left indent is taken from a single ParentLeftIndent source. The double-dash base
            // instead combines two sources.
            tiret_cw.Paragraph_LeftIndent = new Paragraph_Indent();
            tiret_cw.Paragraph_LeftIndent.AddTextTypeIndent(new TextType_Indent(TextType_Indent.TextType.ParentLeftIndent));

            // In the tree view the element is shown by its DisplaySymbol, "cz. wsp. wylicz tiret".
            pr = new ParagraphRange();
            pr.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.elemDisplaySymbol));
            tiret_cw.TreeDisplayValue = pr;

            // After the document text the display adds the first30characters element.
            pr = new ParagraphRange();
            pr.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.first30characters));
            tiret_cw.DocDisplayTextAfterText.Add(pr);

            // Registration is the last step, after every property above has been set.
            docType.AddStructureElement(tiret_cw);
        }

        /// <summary>
        /// Builds the semicolon variant. It inherits from the base through BaseElementSymbol and
        /// sets only its pattern, end character, empty-line rule, base next-on-Enter symbol and
        /// helpers.
        /// </summary>
        public static void Tiret_CzescWspolna_Srednik(DocumentGroup docType)
        {
            StructureElement tiret_cw = new StructureElement(
                symbol: "tiret_czesc_wpolna_srednik",
                name: "tiret - czesc wspolna wyliczenia",
                docGroup: docType)
            {
                BaseElementSymbol = TIRET_CZESC_WSPOLNA_BASE,
                SemanticError = false,
                ParseIfNodeAfterIsParsed = true,

                NewValueOfFirstElement = czescWspolnaString,
                SameErrorElementSymbolsNotExists = false,
            };
            // The pattern is the same as the base's except that a semicolon is required before the
            // trailing whitespace.
            tiret_cw.AddRegEx(new RegularExpression(tiret_czWsp_value + litera_czWsp_text + ";\\s*$"));
            tiret_cw.EndChar = ";";
            // AddEmptyLine is called with false by this variant and by every double-dash element,
            // but not by the common-part base.
            AddEmptyLine(tiret_cw, false);
            tiret_cw.BaseNextEnterElementSymbol = "tiret_srednik";
            AddKoniecCytowania(tiret_cw);
            AddSpecialEndChars(tiret_cw);
            AddTrescJednostki(tiret_cw);
            tiret_cw.DisplaySymbol = "cz. wsp. wylicz tiret";
            docType.AddStructureElement(tiret_cw);
        }

        /// <summary>
        /// Builds the comma variant. It is the only common-part element with more than one pattern
        /// and with an explicit next-element rule.
        /// </summary>
        public static void Tiret_CzescWspolna_Przecinek(DocumentGroup docType)
        {
            StructureElement tiret_cw = new StructureElement(
                symbol: "tiret_czesc_wpolna_przecinek",
                name: "tiret - czesc wspolna wyliczenia",
                docGroup: docType)
            {
                BaseElementSymbol = TIRET_CZESC_WSPOLNA_BASE,
                SemanticError = false,
                SameErrorElementSymbolsNotExists = false,

                NewValueOfFirstElement = czescWspolnaString,
                ParseIfNodeAfterIsParsed = true,
            };
            // This first pattern requires a comma at the end of the line, and it is the only one
            // added without the extra true argument.
            tiret_cw.AddRegEx(new RegularExpression(tiret_czWsp_value + litera_czWsp_text + ",\\s*$"));
            // This pattern matches when the last character before any trailing whitespace is not a
            // comma. For example, "…abc" matches with TEXT "abc", while "…abc," does not match.
            tiret_cw.AddRegEx(new RegularExpression(tiret_czWsp_value + "(?<TEXT>.*[^,])\\s*$", true));
            // This pattern accepts a line ending in a colon, and like the previous one it is added
            // with the extra true argument.
            tiret_cw.AddRegEx(new RegularExpression(tiret_czWsp_value + litera_czWsp_text + ":\\s*$", true));
            tiret_cw.EndChar = ",";
            AddEmptyLine(tiret_cw, false);

            // Adds an elementFromUpLevel rule with numeric argument 1, Levels.up, newValue
            // counting and a true flag. The semicolon variant has no rule of this kind.
            tiret_cw.AddNextElement(new NextElement(NextElement.NextElementType.elementFromUpLevel, 1, StructureElement.Levels.up, StructureElement.CountingTypes.newValue, true));

            AddKoniecCytowania(tiret_cw);
            AddSpecialEndChars(tiret_cw);
            AddTrescJednostki(tiret_cw);
            tiret_cw.DisplaySymbol = "cz. wsp. wylicz tiret";
            docType.AddStructureElement(tiret_cw);
        }

        /// <summary>
        /// Builds the double-dash base with symbol "tiretpodwojne". Its pattern requires a trailing
        /// comma, and its values are numbered in sequence (Kolejnosc) rather than left unnumbered.
        /// </summary>
        public static void TiretPodwojne_Przecinek(DocumentGroup docType)
        {
            StructureElement tirtp = new StructureElement(
                symbol: "tiretpodwojne",
                name: "tiret podwojne",
                docGroup: docType)
            {
                SameErrorElementSymbolsNotExists = false,
            };
            // The pattern is tiretpodw_value, then litera_text, then a comma with only optional
            // whitespace after it.
            tirtp.AddRegEx(new RegularExpression(tiretpodw_value + litera_text + ",\\s*$"));
            tirtp.LevelUp = true;
            tirtp.ChangeLevelOnEnter = true;
            tirtp.EndChar = ",";
            tirtp.NumberingType = StructureElement.NumberingTypes.Kolejnosc;
            tirtp.SpaceBefore = 6;
            tirtp.IsUnit = true;

            // The XML output is a "tiret" element, not "pauza", with formatted-text content and an
            // "nr" attribute filled from the unit value.
            IXmlConfig conf = new XmlConfig(elementName: "tiret", valueType: XmlConfig.ValueTypes.formattedText);
            conf.DefaultAttributes.Add(new XmlAttribute("nr", XmlAttribute.XmlAttributeValueType.unitValue));
            {
                tirtp.XmlConfigs.Add(conf);
            }

            // Groups the base with its three variants ("_srednik", "_kropka", "_brakZnaku") for
            // same-element error checks.
            tirtp.ErrorSameElementsSymbols = new List<string>()
            {
                "tiretpodwojne",
                "tiretpodwojne_srednik",
                "tiretpodwojne_kropka",
                "tiretpodwojne_brakZnaku"
            };
            // ErrorDescription_ParentSymbols names the parent symbols, from "zalacznik" down to
            // "lit", that are used when describing errors for this element.
            tirtp.ErrorDescription_ParentSymbols = new List<string>()
            {
                "zalacznik",
                "zalacznik_zalacznika",
                "art",
                "par",
                "ustep_kropka",
                "pkt",
                "lit"
            };
            tirtp.DisplaySymbol2 = "tiret podwójne";
            AddEmptyLine(tirtp, false);
            // The first three candidates create one variant each at Levels.zero with plus
            // counting. They are added in a fixed order: semicolon, period, then no end mark.
            tirtp.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "tiretpodwojne_srednik", StructureElement.Levels.zero, StructureElement.CountingTypes.plus, false));
            tirtp.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "tiretpodwojne_kropka", StructureElement.Levels.zero, StructureElement.CountingTypes.plus, false));
            tirtp.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "tiretpodwojne_brakZnaku", StructureElement.Levels.zero, StructureElement.CountingTypes.plus, false));
            // This candidate repeats the same element at the same level with a new value, and its
            // flag is true, unlike the three before it.
            tirtp.AddNextElement(new NextElement(NextElement.NextElementType.sameElement, StructureElement.Levels.zero, StructureElement.CountingTypes.newValue, true));
            // The two elementFromUpLevel candidates differ only in their numeric argument, 1 and
            // 2.
            tirtp.AddNextElement(new NextElement(NextElement.NextElementType.elementFromUpLevel, 1, StructureElement.Levels.up, StructureElement.CountingTypes.newValue, false));
            tirtp.AddNextElement(new NextElement(NextElement.NextElementType.elementFromUpLevel, 2, StructureElement.Levels.up, StructureElement.CountingTypes.newValue, false));
            AddKoniecCytowania(tirtp);
            AddSpecialEndChars(tirtp);
            AddTrescJednostki(tirtp);
            // Besides the helpers shared with the variants, the base also applies
            // AddDisableOnEnterCondition and AddSpecialIndent_Cytowania.
            AddDisableOnEnterCondition(tirtp);
            AddSpecialIndent_Cytowania(tirtp);
            // DisplaySymbol is a single dash character, and the first document range below renders
            // it through elemDisplaySymbol.
            tirtp.DisplaySymbol = "–";

            // The document display is the display symbol followed by textAfterValaue, both without
            // bold or italic, in the order they are appended.
            IParagraphRange pr = new ParagraphRange();
            pr.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.elemDisplaySymbol));
            pr.Format = new RangeFormat(bold: false, italic: false);
            tirtp.DocDisplayValue.Add(pr);

            pr = new ParagraphRange();
            pr.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.characters, textAfterValaue));
            pr.Format = new RangeFormat(bold: false, italic: false);
            tirtp.DocDisplayValue.Add(pr);

            // The left indent combines two sources, ParentLeftIndent and ParentRealLeftIndent.
            tirtp.Paragraph_LeftIndent = new Paragraph_Indent();
            tirtp.Paragraph_LeftIndent.AddTextTypeIndent(new TextType_Indent(TextType_Indent.TextType.ParentLeftIndent));
            tirtp.Paragraph_LeftIndent.AddTextTypeIndent(new TextType_Indent(TextType_Indent.TextType.ParentRealLeftIndent));

            // The first-line indent is built with minus: true from ParentRealLeftIndent.
            tirtp.Paragraph_FirstLineIndent = new Paragraph_Indent(minus: true);
            tirtp.Paragraph_FirstLineIndent.AddTextTypeIndent(new TextType_Indent(TextType_Indent.TextType.ParentRealLeftIndent));

            // The tree label is the literal "tiret podw." followed by the element's value, unlike
            // the common-part element, which shows its display symbol.
            pr = new ParagraphRange();
            pr.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.characters, "tiret podw."));
            pr.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.elemValue));
            tirtp.TreeDisplayValue = pr;

            pr = new ParagraphRange();
            pr.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.first30characters));
            tirtp.DocDisplayTextAfterText.Add(pr);

            docType.AddStructureElement(tirtp);
        }

        /// <summary>
        /// Builds the semicolon double-dash variant. It differs from the base in its pattern, its
        /// end character and its single next-element rule.
        /// </summary>
        public static void TiretPodwojne_Srednik(DocumentGroup docType)
        {
            StructureElement tirtp_srednik = new StructureElement(
                symbol: "tiretpodwojne_srednik",
                name: "tiret podwojne",
                docGroup: docType)
            {
                BaseElementSymbol = "tiretpodwojne",
                SameErrorElementSymbolsNotExists = false,
            };
            tirtp_srednik.AddRegEx(new RegularExpression(tiretpodw_value + litera_text + ";\\s*$"));
            tirtp_srednik.EndChar = ";";
            AddEmptyLine(tirtp_srednik, false);
            // The only next-element rule starts from a parent of type "lit"
            // (elementFromUpLevel_startFromParentOfType) with argument 1, Levels.up, newValue
            // counting and a true flag.
            tirtp_srednik.AddNextElement(new NextElement("lit", NextElement.NextElementType.elementFromUpLevel_startFromParentOfType, 1, StructureElement.Levels.up, StructureElement.CountingTypes.newValue, true));
            AddKoniecCytowania(tirtp_srednik);
            AddSpecialEndChars(tirtp_srednik);
            AddTrescJednostki(tirtp_srednik);
            docType.AddStructureElement(tirtp_srednik);
        }

        /// <summary>
        /// Builds the period double-dash variant. It carries the longest candidate list in this
        /// file, covering what can follow a double dash that ends a unit with a period.
        /// </summary>
        public static void TiretPodwojne_Kropka(DocumentGroup docType)
        {
            StructureElement tirtp_kropka = new StructureElement(
                symbol: "tiretpodwojne_kropka",
                name: "tiret",
                docGroup: docType)
            {
                BaseElementSymbol = "tiretpodwojne",
                SameErrorElementSymbolsNotExists = false,
            };
            // The line must end in a period followed only by optional whitespace.
            tirtp_kropka.AddRegEx(new RegularExpression(tiretpodw_value + litera_text + "\\.\\s*$"));
            tirtp_kropka.EndChar = ".";
            AddEmptyLine(tirtp_kropka, false);
            // The first three candidates start from a parent of type "ustep_kropka", "art" or
            // "par", at Levels.zero with a true flag.
            tirtp_kropka.AddNextElement(new NextElement("ustep_kropka", NextElement.NextElementType.elementFromUpLevel_startFromParentOfType, 0, StructureElement.Levels.zero, StructureElement.CountingTypes.newValue, true));
            tirtp_kropka.AddNextElement(new NextElement("art", NextElement.NextElementType.elementFromUpLevel_startFromParentOfType, 0, StructureElement.Levels.zero, StructureElement.CountingTypes.newValue, true));
            tirtp_kropka.AddNextElement(new NextElement("par", NextElement.NextElementType.elementFromUpLevel_startFromParentOfType, 0, StructureElement.Levels.zero, StructureElement.CountingTypes.newValue, true));
            // This elementFromUpLevel candidate uses numeric argument 4 with Levels.up and passes
            // one more true argument than the others.
            tirtp_kropka.AddNextElement(new NextElement(NextElement.NextElementType.elementFromUpLevel, 4, StructureElement.Levels.up, StructureElement.CountingTypes.newValue, false, true));
            // These start from parents of types "czesc" through "oddzial" at Levels.zero. The two
            // entries after them use Levels.up, and all of them have a false flag.
            tirtp_kropka.AddNextElement(new NextElement("czesc", NextElement.NextElementType.elementFromUpLevel_startFromParentOfType, 0, StructureElement.Levels.zero, StructureElement.CountingTypes.newValue, false));
            tirtp_kropka.AddNextElement(new NextElement("ksiega", NextElement.NextElementType.elementFromUpLevel_startFromParentOfType, 0, StructureElement.Levels.zero, StructureElement.CountingTypes.newValue, false));
            tirtp_kropka.AddNextElement(new NextElement("tytul", NextElement.NextElementType.elementFromUpLevel_startFromParentOfType, 0, StructureElement.Levels.zero, StructureElement.CountingTypes.newValue, false));
            tirtp_kropka.AddNextElement(new NextElement("dzial", NextElement.NextElementType.elementFromUpLevel_startFromParentOfType, 0, StructureElement.Levels.zero, StructureElement.CountingTypes.newValue, false));
            tirtp_kropka.AddNextElement(new NextElement("rozdzial", NextElement.NextElementType.elementFromUpLevel_startFromParentOfType, 0, StructureElement.Levels.zero, StructureElement.CountingTypes.newValue, false));
            tirtp_kropka.AddNextElement(new NextElement("oddzial", NextElement.NextElementType.elementFromUpLevel_startFromParentOfType, 0, StructureElement.Levels.zero, StructureElement.CountingTypes.newValue, false));
            tirtp_kropka.AddNextElement(new NextElement("cyfraRzymskaWyzszegoRzedu", NextElement.NextElementType.elementFromUpLevel_startFromParentOfType, 0, StructureElement.Levels.up, StructureElement.CountingTypes.newValue, false));
            tirtp_kropka.AddNextElement(new NextElement("wielkaLiteraWyzszegoRzedu", NextElement.NextElementType.elementFromUpLevel_startFromParentOfType, 0, StructureElement.Levels.up, StructureElement.CountingTypes.newValue, false));

            // The newElement entries for "zalacznik", "zalacznik_zalacznika", "zalaczniki",
            // "zalaczniki_zalacznika" and "uzasadnienie" all pass an extra true after Levels.zero.
            tirtp_kropka.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "zalacznik", StructureElement.Levels.zero, true, StructureElement.CountingTypes.plus, false));
            tirtp_kropka.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "zalacznik_zalacznika", StructureElement.Levels.zero, true, StructureElement.CountingTypes.plus, false));

            tirtp_kropka.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "zalaczniki", StructureElement.Levels.zero, true, StructureElement.CountingTypes.plus, false));
            tirtp_kropka.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "zalaczniki_zalacznika", StructureElement.Levels.zero, true, StructureElement.CountingTypes.plus, false));

            tirtp_kropka.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "uzasadnienie", StructureElement.Levels.zero, true, StructureElement.CountingTypes.plus, false));

            // Each newElement_childOfParentsSymbols entry carries a jednWyzszegorzedu list.
            // "cyfraRzymskaWyzszegoRzedu", "wielkaLiteraWyzszegoRzedu" and "czesc" share list 0,
            // and the lists then step from 1 to 5 for "ksiega" through "oddzial".
            tirtp_kropka.AddNextElement(new NextElement(NextElement.NextElementType.newElement_childOfParentsSymbols, "cyfraRzymskaWyzszegoRzedu", StructureElement.Levels.zero, true, StructureElement.CountingTypes.plus, false, jednWyzszegorzedu0));
            tirtp_kropka.AddNextElement(new NextElement(NextElement.NextElementType.newElement_childOfParentsSymbols, "wielkaLiteraWyzszegoRzedu", StructureElement.Levels.zero, true, StructureElement.CountingTypes.plus, false, jednWyzszegorzedu0));
            tirtp_kropka.AddNextElement(new NextElement(NextElement.NextElementType.newElement_childOfParentsSymbols, "czesc", StructureElement.Levels.zero, true, StructureElement.CountingTypes.plus, false, jednWyzszegorzedu0));
            tirtp_kropka.AddNextElement(new NextElement(NextElement.NextElementType.newElement_childOfParentsSymbols, "ksiega", StructureElement.Levels.zero, true, StructureElement.CountingTypes.plus, false, jednWyzszegorzedu1));
            tirtp_kropka.AddNextElement(new NextElement(NextElement.NextElementType.newElement_childOfParentsSymbols, "tytul", StructureElement.Levels.zero, true, StructureElement.CountingTypes.plus, false, jednWyzszegorzedu2));
            tirtp_kropka.AddNextElement(new NextElement(NextElement.NextElementType.newElement_childOfParentsSymbols, "dzial", StructureElement.Levels.zero, true, StructureElement.CountingTypes.plus, false, jednWyzszegorzedu3));
            tirtp_kropka.AddNextElement(new NextElement(NextElement.NextElementType.newElement_childOfParentsSymbols, "rozdzial", StructureElement.Levels.zero, true, StructureElement.CountingTypes.plus, false, jednWyzszegorzedu4));
            tirtp_kropka.AddNextElement(new NextElement(NextElement.NextElementType.newElement_childOfParentsSymbols, "oddzial", StructureElement.Levels.zero, true, StructureElement.CountingTypes.plus, false, jednWyzszegorzedu5));
            // The last candidate, of type nextEnterElementOfElemFromUpLevel_startFromParentOfType,
            // starts from a parent of type "par" at Levels.up.
            tirtp_kropka.AddNextElement(new NextElement("par", NextElement.NextElementType.nextEnterElementOfElemFromUpLevel_startFromParentOfType, 0, StructureElement.Levels.up, StructureElement.CountingTypes.newValue, false));
            AddKoniecCytowania(tirtp_kropka);
            AddSpecialEndChars(tirtp_kropka);
            AddTrescJednostki(tirtp_kropka);
            docType.AddStructureElement(tirtp_kropka);
        }

        /// <summary>
        /// Builds the double-dash variant with no end-mark pattern. It sets no EndChar and offers
        /// the double-dash common-part elements as next elements.
        /// </summary>
        public static void TiretPodwojne_BrakZnaku(DocumentGroup docType)
        {
            StructureElement tirtp_bez_znaku = new StructureElement(
                symbol: "tiretpodwojne_brakZnaku",
                name: "tiret podwojne",
                docGroup: docType)
            {
                BaseElementSymbol = "tiretpodwojne",

                SameErrorElementSymbolsNotExists = false,
            };
            AddSpecialEndChars(tirtp_bez_znaku);
            AddDisableOnEnterCondition(tirtp_bez_znaku);

            // The TEXT group runs up to and includes whatever literyTirety_znakiKoncowe matches,
            // so the line's ending is decided by that fragment rather than by a literal character.
            tirtp_bez_znaku.AddRegEx(new RegularExpression(tiretpodw_value + "(?<TEXT>.*" + literyTirety_znakiKoncowe + ")\\s*$"));
            AddEmptyLine(tirtp_bez_znaku, false);

            // A single condition object is built here and attached to all three candidates below,
            // so they share the same instance. It is of type hasParentOfType_Or_NodeBeforeIsOfType
            // with the symbol list containing only "tiret".
            ICondition conditionPrewVal = new Condition(Condition.ConditionType.hasParentOfType_Or_NodeBeforeIsOfType, new List<string>() { "tiret" });

            // Of the three common-part candidates, only this semicolon one has its flag set to
            // true.
            INextElement czwSr = new NextElement(NextElement.NextElementType.newElement, "tiretpodwojne_czesc_wpolna_srednik", StructureElement.Levels.zero, StructureElement.CountingTypes.plus, true);
            czwSr.AddCondition(conditionPrewVal);
            INextElement czwKr = new NextElement(NextElement.NextElementType.newElement, "tiretpodwojne_czesc_wpolna_kropka", StructureElement.Levels.zero, StructureElement.CountingTypes.plus, false);
            czwKr.AddCondition(conditionPrewVal);

            INextElement czwPrz = new NextElement(NextElement.NextElementType.newElement, "tiretpodwojne_czesc_wpolna_przecinek", StructureElement.Levels.zero, StructureElement.CountingTypes.plus, false);
            czwPrz.AddCondition(conditionPrewVal);

            // The candidates are added in the order semicolon, period, comma.
            tirtp_bez_znaku.AddNextElement(czwSr);
            tirtp_bez_znaku.AddNextElement(czwKr);
            tirtp_bez_znaku.AddNextElement(czwPrz);

            AddKoniecCytowania(tirtp_bez_znaku);
            AddTrescJednostki(tirtp_bez_znaku);
            docType.AddStructureElement(tirtp_bez_znaku);
        }
    }
}

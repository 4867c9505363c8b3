/*
 * Builds and registers parsing and display definitions on a DocumentGroup: the element
 * "pkt_czesc_wpolna_wylicz" and three letter-numbered elements, "lit", "lit_lub" and
 * "lit_srednik". Each method creates a StructureElement for the group and sets its level and
 * numbering flags. It then adds regex patterns made from the class's shared pattern strings and
 * NextElement rules for what may follow. Next come calls to the class's shared Add* helpers, the
 * document and tree display ranges and the indents. Registration through AddStructureElement comes
 * last. The elements refer to each other only by symbol strings, such as BaseElementSymbol, the
 * NextElement targets and the same/error symbol lists, so renaming a symbol means updating every
 * list that names it.
 */
using LegislatorWord.DocTree.Logic;
using LegislatorWord.DocTree.Logic.Paragraph;
using System;
using System.Collections.Generic;

namespace LegislatorWord.Document.Main
{
    public static partial class TestUtils
    {
        /// <summary>
        /// Defines the unnumbered unit that sits between "pkt" above and "lit_czesc_wpolna_kropka"
        /// below, and describes how the document may continue once this unit ends.
        /// </summary>
        public static void Punkt_CzescWspolnaWyliczenia(DocumentGroup docType)
        {
            LegislatorWord.DocTree.Logic.StructureElement se = new LegislatorWord.DocTree.Logic.StructureElement("pkt_czesc_wpolna_wylicz", "punkt - czesc wspolna wyliczenia", docType);
            se.LevelLowStructureElemSymbol = "lit_czesc_wpolna_kropka";
            se.LevelUpStructureElemSymbol = "pkt";
            se.SemanticError = false;
            se.LevelUp = true;
            se.ChangeLevelOnEnter = true;
            // With no numbering, every instance gets the fixed first value czescWspolnaString
            // instead of a counted number; the same string is displayed again in DocDisplayValue
            // below.
            se.NumberingType = StructureElement.NumberingTypes.BrakNumerowania;
            se.NewValueOfFirstElement = czescWspolnaString;
            se.ParseIfNodeAfterIsParsed = true;
            se.IsUnit = true;

            LegislatorWord.DocTree.Logic.XmlConfig xmlconfig;
            // Maps the element to the XML element "pauza" as formatted text, with an "nr"
            // attribute filled from the unit's value.
            xmlconfig = new XmlConfig("pauza", XmlConfig.ValueTypes.formattedText);
            LegislatorWord.DocTree.Logic.XmlAttribute xmlAttribute;
            xmlAttribute = new XmlAttribute("nr", XmlAttribute.XmlAttributeValueType.unitValue);
            xmlconfig.DefaultAttributes.Add(xmlAttribute);
            se.XmlConfigs.Add(xmlconfig);

            // The three patterns split lines by their ending: the first takes text ending with a
            // period, the second text ending with a comma, semicolon or colon, and the third any
            // TEXT whose last non-space character is not a period, so "x," can match both the
            // second and the third.
            se.AddRegEx(new RegularExpression(pkt_czWsp_value + punkt_czWsp_text + @"\.\s*$"));
            se.AddRegEx(new RegularExpression(pkt_czWsp_value + punkt_czWsp_text + @"[,;:]\s*$", true));
            se.AddRegEx(new RegularExpression(pkt_czWsp_value + @"(?<TEXT>.*[^\.])\s*$", true));

            se.EndChar = ".";
            
            // These three rules let the next paragraph climb 1, 2 or 3 levels up with a new value;
            // only the one-level rule passes true in the fifth argument.
            se.AddNextElement(new NextElement(NextElement.NextElementType.elementFromUpLevel, 1, StructureElement.Levels.up, StructureElement.CountingTypes.newValue, true, true));
            se.AddNextElement(new NextElement(NextElement.NextElementType.elementFromUpLevel, 2, StructureElement.Levels.up, StructureElement.CountingTypes.newValue, false, true));
            se.AddNextElement(new NextElement(NextElement.NextElementType.elementFromUpLevel, 3, StructureElement.Levels.up, StructureElement.CountingTypes.newValue, false, true));
            // start 13.04. fix: 7632
            se.AddNextElement(new NextElement("ustep_kropka", NextElement.NextElementType.elementFromUpLevel_startFromParentOfType, 0, StructureElement.Levels.zero, StructureElement.CountingTypes.newValue, true));
            // Like the "ustep_kropka" rule above, the "art" and "par" rules search upward from a
            // parent of the named type at level zero with the last flag true; from "czesc" on, the
            // same rule kind uses Levels.up and false.
            se.AddNextElement(new NextElement("art", NextElement.NextElementType.elementFromUpLevel_startFromParentOfType, 0, StructureElement.Levels.zero, StructureElement.CountingTypes.newValue, true));
            se.AddNextElement(new NextElement("par", NextElement.NextElementType.elementFromUpLevel_startFromParentOfType, 0, StructureElement.Levels.zero, StructureElement.CountingTypes.newValue, true));
            se.AddNextElement(new NextElement("czesc", NextElement.NextElementType.elementFromUpLevel_startFromParentOfType, 0, StructureElement.Levels.up, StructureElement.CountingTypes.newValue, false));
            se.AddNextElement(new NextElement("ksiega", NextElement.NextElementType.elementFromUpLevel_startFromParentOfType, 0, StructureElement.Levels.up, StructureElement.CountingTypes.newValue, false));
            se.AddNextElement(new NextElement("tytul", NextElement.NextElementType.elementFromUpLevel_startFromParentOfType, 0, StructureElement.Levels.up, StructureElement.CountingTypes.newValue, false));
            se.AddNextElement(new NextElement("dzial", NextElement.NextElementType.elementFromUpLevel_startFromParentOfType, 0, StructureElement.Levels.up, StructureElement.CountingTypes.newValue, false));
            se.AddNextElement(new NextElement("rozdzial", NextElement.NextElementType.elementFromUpLevel_startFromParentOfType, 0, StructureElement.Levels.up, StructureElement.CountingTypes.newValue, false));
            se.AddNextElement(new NextElement("oddzial", NextElement.NextElementType.elementFromUpLevel_startFromParentOfType, 0, StructureElement.Levels.up, StructureElement.CountingTypes.newValue, false));
            se.AddNextElement(new NextElement("cyfraRzymskaWyzszegoRzedu", NextElement.NextElementType.elementFromUpLevel_startFromParentOfType, 0, StructureElement.Levels.up, StructureElement.CountingTypes.newValue, false));
            se.AddNextElement(new NextElement("wielkaLiteraWyzszegoRzedu", NextElement.NextElementType.elementFromUpLevel_startFromParentOfType, 0, StructureElement.Levels.up, StructureElement.CountingTypes.newValue, false));
            // end 13.04. fix: 7632
            se.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "zalacznik", StructureElement.Levels.zero, true, StructureElement.CountingTypes.plus, false));
            // Annex-like elements ("zalacznik" through "uzasadnienie") may start as new elements
            // at level zero, counted with plus.
            se.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "zalacznik_zalacznika", StructureElement.Levels.zero, true, StructureElement.CountingTypes.plus, false));
            se.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "zalaczniki", StructureElement.Levels.zero, true, StructureElement.CountingTypes.plus, false));
            se.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "zalaczniki_zalacznika", StructureElement.Levels.zero, true, StructureElement.CountingTypes.plus, false));
            se.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "uzasadnienie", StructureElement.Levels.zero, true, StructureElement.CountingTypes.plus, false));
            // These rules start a higher-order unit as a child of specific parents; each gets its
            // own parent-symbol list, from jednWyzszegorzedu0 for the first three up to
            // jednWyzszegorzedu5 for "oddzial".
            se.AddNextElement(new NextElement(NextElement.NextElementType.newElement_childOfParentsSymbols, "cyfraRzymskaWyzszegoRzedu", StructureElement.Levels.zero, true, StructureElement.CountingTypes.plus, false, jednWyzszegorzedu0));
            se.AddNextElement(new NextElement(NextElement.NextElementType.newElement_childOfParentsSymbols, "wielkaLiteraWyzszegoRzedu", StructureElement.Levels.zero, true, StructureElement.CountingTypes.plus, false, jednWyzszegorzedu0));
            se.AddNextElement(new NextElement(NextElement.NextElementType.newElement_childOfParentsSymbols, "czesc", StructureElement.Levels.zero, true, StructureElement.CountingTypes.plus, false, jednWyzszegorzedu0));
            se.AddNextElement(new NextElement(NextElement.NextElementType.newElement_childOfParentsSymbols, "ksiega", StructureElement.Levels.zero, true, StructureElement.CountingTypes.plus, false, jednWyzszegorzedu1));
            se.AddNextElement(new NextElement(NextElement.NextElementType.newElement_childOfParentsSymbols, "tytul", StructureElement.Levels.zero, true, StructureElement.CountingTypes.plus, false, jednWyzszegorzedu2));
            se.AddNextElement(new NextElement(NextElement.NextElementType.newElement_childOfParentsSymbols, "dzial", StructureElement.Levels.zero, true, StructureElement.CountingTypes.plus, false, jednWyzszegorzedu3));
            se.AddNextElement(new NextElement(NextElement.NextElementType.newElement_childOfParentsSymbols, "rozdzial", StructureElement.Levels.zero, true, StructureElement.CountingTypes.plus, false, jednWyzszegorzedu4));
            se.AddNextElement(new NextElement(NextElement.NextElementType.newElement_childOfParentsSymbols, "oddzial", StructureElement.Levels.zero, true, StructureElement.CountingTypes.plus, false, jednWyzszegorzedu5));
            // Sets six units of space before this paragraph; the rule after it is the only one
            // here that continues with the next element after an Enter, starting from a "par"
            // parent.
            se.SpaceBefore = 6;
            se.AddNextElement(new NextElement("par", NextElement.NextElementType.nextEnterElementOfElemFromUpLevel_startFromParentOfType, 0, StructureElement.Levels.up, StructureElement.CountingTypes.newValue, false));

            // The shared helpers run after the element's own rules, so whatever they add comes
            // after the entries above.
            AddKoniecCytowania(se);
            AddSpecialEndChars(se);
            AddTrescJednostki(se);
            AddDisableOnEnterCondition(se);
            se.DisplaySymbol = "cz. wsp. wylicz";

            IParagraphRange pr;
            pr = new LegislatorWord.DocTree.Logic.Paragraph.ParagraphRange();
            // The document shows the fixed value czescWspolnaString followed by textAfterValaue,
            // both unformatted; unlike "lit", the trailing text is added whether or not the
            // paragraph has text.
            pr.AddParElem(new LegislatorWord.DocTree.Logic.Paragraph.ParagraphElement(LegislatorWord.DocTree.Logic.Paragraph.ParagraphElementType.ParElemType.characters, czescWspolnaString));
            pr.Format = new LegislatorWord.DocTree.Logic.Paragraph.RangeFormat(false, false);
            se.DocDisplayValue.Add(pr);

            pr = new LegislatorWord.DocTree.Logic.Paragraph.ParagraphRange();
            pr.AddParElem(new LegislatorWord.DocTree.Logic.Paragraph.ParagraphElement(LegislatorWord.DocTree.Logic.Paragraph.ParagraphElementType.ParElemType.characters, textAfterValaue));
            pr.Format = new LegislatorWord.DocTree.Logic.Paragraph.RangeFormat(false, false);
            se.DocDisplayValue.Add(pr);

            pr = new LegislatorWord.DocTree.Logic.Paragraph.ParagraphRange();
            // The tree label is the display symbol "cz. wsp. wylicz" followed by one space.
            pr.AddParElem(new LegislatorWord.DocTree.Logic.Paragraph.ParagraphElement(LegislatorWord.DocTree.Logic.Paragraph.ParagraphElementType.ParElemType.elemDisplaySymbol));
            pr.AddParElem(new LegislatorWord.DocTree.Logic.Paragraph.ParagraphElement(LegislatorWord.DocTree.Logic.Paragraph.ParagraphElementType.ParElemType.characters, " "));
            se.TreeDisplayValue = pr;

            // The left indent is taken from the parent's left indent and the parent's first-line
            // indent, the latter with the true flag.
            se.Paragraph_LeftIndent = new LegislatorWord.DocTree.Logic.Paragraph.Paragraph_Indent();
            se.Paragraph_LeftIndent.AddTextTypeIndent(new TextType_Indent(TextType_Indent.TextType.ParentLeftIndent));
            se.Paragraph_LeftIndent.AddTextTypeIndent(new TextType_Indent(TextType_Indent.TextType.ParentFirstLineIndent, true));

            pr = new LegislatorWord.DocTree.Logic.Paragraph.ParagraphRange();
            // After the value, the document shows the first 30 characters of the unit's text.
            pr.AddParElem(new LegislatorWord.DocTree.Logic.Paragraph.ParagraphElement(LegislatorWord.DocTree.Logic.Paragraph.ParagraphElementType.ParElemType.first30characters));
            se.DocDisplayTextAfterText.Add(pr);
            
            // Registered only after every property, rule and display range above has been set.
            docType.AddStructureElement(se);
        }

        /// <summary>
        /// Defines the base letter element "lit", whose paragraphs end with a comma and are
        /// numbered with letters between "pkt" above and "tiret" below.
        /// </summary>
        public static void Litera_Przecinek(DocumentGroup docType)
        {
            LegislatorWord.DocTree.Logic.StructureElement se = new LegislatorWord.DocTree.Logic.StructureElement("lit", "litera", docType);
            se.LevelUp = true;
            se.ChangeLevelOnEnter = true;
            // Besides the level flags, this element sets ConvertListToText to true.
            se.ConvertListToText = true;
            se.IsUnit = true;

            XmlConfig xmlconfig;
            // Maps the element to the XML element "litera", whose "nr" attribute holds the unit
            // value.
            xmlconfig = new XmlConfig("litera", XmlConfig.ValueTypes.formattedText);
            XmlAttribute xmlAttribute;
            xmlAttribute = new XmlAttribute("nr", XmlAttribute.XmlAttributeValueType.unitValue);
            xmlconfig.DefaultAttributes.Add(xmlAttribute);
            se.XmlConfigs.Add(xmlconfig);

            // The first pattern takes a full letter paragraph ending with a comma; the second,
            // flagged true, takes a line holding only a letter value and ")", e.g. "b)" gives
            // VALUE "b".
            se.AddRegEx(new RegularExpression(lit_value + litera_text + @",\s*$"));
            se.AddRegEx(new RegularExpression(@"^\s*(?<VALUE>[a-zA-Z]+)\)\s*$", true));

            // Semantic checking is on for this element: any line starting with lit_value, whatever
            // follows, matches the error pattern.
            se.SameErrorElementSymbolsNotExists = false;
            se.SemanticError = true;
            se.SemanticErrorRegularExpr = new RegularExpression(lit_value + @".*\s*$");

            // Removing "^" from lit_value stops the letter pattern from being tied to the start of
            // the line, so it can follow the quotation-start prefix
            // poczatekCytowania_wszystkieZnaki.
            se.GlobalRegularExpr = new RegularExpression(poczatekCytowania_wszystkieZnaki + lit_value.Replace("^", "") + @".*\s*$");

            // Lists the six parent symbols that the element's error description refers to.
            se.ErrorDescription_ParentSymbols = new List<string>(new string[] { "zalacznik", "zalacznik_zalacznika", "art", "par", "ustep_kropka", "pkt" });

            se.DisplaySymbol2 = "lit. ";
            // The comma end char agrees with the first pattern above, whose match also ends with
            // ",".
            se.EndChar = ",";
            se.NumberingType = StructureElement.NumberingTypes.Litera;

            se.LevelLowStructureElemSymbol = "tiret";
            se.LevelUpStructureElemSymbol = "pkt";

            // A letter may carry a prim, and the element has six units of space before it;
            // AddEmptyLine is called with false.
            se.CanBePrim = true;
            se.SpaceBefore = 6;
            TestUtils.AddEmptyLine(se, false);

            // The candidates for the next paragraph are the letter variants by ending, each
            // started as a new element at level zero with a new value.
            se.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "lit_zm_dod", StructureElement.Levels.zero, StructureElement.CountingTypes.newValue, false));
            se.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "lit_zm", StructureElement.Levels.zero, StructureElement.CountingTypes.newValue, false));
            se.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "lit_zm_uchyl", StructureElement.Levels.zero, StructureElement.CountingTypes.newValue, false));
            NextElement ne;
            // "obwieszczenie_lit" is offered only when the document type is "OBWIESZCZENIE".
            ne = new NextElement(NextElement.NextElementType.newElement, "obwieszczenie_lit", StructureElement.Levels.zero, StructureElement.CountingTypes.newValue, false);
            ne.AddCondition(new Condition(Condition.ConditionType.isDocumentType, new List<string>(new string[] { "OBWIESZCZENIE" })));
            se.AddNextElement(ne);
            se.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "lit_srednik", StructureElement.Levels.zero, StructureElement.CountingTypes.newValue, false));
            se.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "lit_dwukropek", StructureElement.Levels.zero, StructureElement.CountingTypes.newValue, false));
            se.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "lit_zm_uchyl_kropka", StructureElement.Levels.zero, StructureElement.CountingTypes.newValue, false));
            se.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "lit_kropka", StructureElement.Levels.zero, StructureElement.CountingTypes.newValue, false));
            // Among the variants, a following "lit" itself is allowed through the sameElement
            // rule, which is the only rule here passing true.
            se.AddNextElement(new NextElement(NextElement.NextElementType.sameElement, StructureElement.Levels.zero, StructureElement.CountingTypes.newValue, true));
            se.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "lit_brakZnaku", StructureElement.Levels.zero, StructureElement.CountingTypes.newValue, false));

            // "lit_lub" counts as the same element, while "lit" and its variants by ending are
            // listed in ErrorSameElementsSymbols.
            se.SameElementsSymbols = new List<string>(new string[] { "lit_lub" });
            se.ErrorSameElementsSymbols = new List<string>(new string[] { "lit", "lit_srednik", "lit_kropka", "lit_dwukropek", "lit_brakZnaku" });

            AddKoniecCytowania(se);
            AddSpecialEndChars(se);
            AddTrescJednostki(se);
            AddDisableOnEnterCondition(se);
            // Unlike the other elements here, "lit" also gets the quotation indent from
            // AddSpecialIndent_Cytowania.
            AddSpecialIndent_Cytowania(se);
            se.DisplaySymbol = "lit.";

            IParagraphRange pr;
            pr = new LegislatorWord.DocTree.Logic.Paragraph.ParagraphRange();
            // The document shows the value followed by ")", e.g. value "c" gives "c)", the same
            // form the second pattern above recognises.
            pr.AddParElem(new LegislatorWord.DocTree.Logic.Paragraph.ParagraphElement(LegislatorWord.DocTree.Logic.Paragraph.ParagraphElementType.ParElemType.elemValue));
            pr.AddParElem(new LegislatorWord.DocTree.Logic.Paragraph.ParagraphElement(LegislatorWord.DocTree.Logic.Paragraph.ParagraphElementType.ParElemType.characters, ")"));
            pr.Format = new LegislatorWord.DocTree.Logic.Paragraph.RangeFormat(false, false);
            se.DocDisplayValue.Add(pr);

            pr = new LegislatorWord.DocTree.Logic.Paragraph.ParagraphRange();
            // textAfterValaue is added only when the paragraph has text, so a bare "c)" line shows
            // no trailing text.
            pr.AddParElem(new LegislatorWord.DocTree.Logic.Paragraph.ParagraphElement(LegislatorWord.DocTree.Logic.Paragraph.ParagraphElementType.ParElemType.charactersIfTextExists, textAfterValaue));
            pr.Format = new LegislatorWord.DocTree.Logic.Paragraph.RangeFormat(false, false);
            se.DocDisplayValue.Add(pr);

            se.Paragraph_LeftIndent = new LegislatorWord.DocTree.Logic.Paragraph.Paragraph_Indent();
            // The left indent is built from the value's width plus the parent's real left indent,
            // and the first line starts at the parent's real left indent, so the text after "c)"
            // hangs past the value.
            se.Paragraph_LeftIndent.AddTextTypeIndent(new TextType_Indent(TextType_Indent.TextType.ElemValue));
            se.Paragraph_LeftIndent.AddTextTypeIndent(new TextType_Indent(TextType_Indent.TextType.ParentRealLeftIndent));

            se.Paragraph_FirstLineIndent = new LegislatorWord.DocTree.Logic.Paragraph.Paragraph_Indent(true);
            se.Paragraph_FirstLineIndent.AddTextTypeIndent(new TextType_Indent(TextType_Indent.TextType.ParentRealLeftIndent));
            
            pr = new LegislatorWord.DocTree.Logic.Paragraph.ParagraphRange();
            // The tree label joins the display symbol and the value with no characters between
            // them.
            pr.AddParElem(new LegislatorWord.DocTree.Logic.Paragraph.ParagraphElement(ParagraphElementType.ParElemType.elemDisplaySymbol));
            pr.AddParElem(new LegislatorWord.DocTree.Logic.Paragraph.ParagraphElement(ParagraphElementType.ParElemType.elemValue));
            se.TreeDisplayValue = pr;

            pr = new LegislatorWord.DocTree.Logic.Paragraph.ParagraphRange();
            // After the value, the document shows the first 30 characters of the unit's text.
            pr.AddParElem(new LegislatorWord.DocTree.Logic.Paragraph.ParagraphElement(LegislatorWord.DocTree.Logic.Paragraph.ParagraphElementType.ParElemType.first30characters));
            se.DocDisplayTextAfterText.Add(pr);
            
            docType.AddStructureElement(se);
        }

        /// <summary>
        /// Defines "lit_lub", which is built on "lit" and recognised by the separate text pattern
        /// litera_text_lubOraz; it sets no end char, XML mapping or next-element rules of its own.
        /// </summary>
        public static void Litera_Lub(DocumentGroup docType)
        {
            LegislatorWord.DocTree.Logic.StructureElement se = new LegislatorWord.DocTree.Logic.StructureElement("lit_lub", "litera", docType);
            se.BaseElementSymbol = "lit";
            // Enter handling uses "lit" as the base element too, since both base symbols are set
            // to it.
            se.BaseNextEnterElementSymbol = se.BaseElementSymbol;
            se.AddRegEx(new RegularExpression(lit_value + litera_text_lubOraz));
            AddKoniecCytowania(se);
            AddSpecialEndChars(se);
            AddDisableOnEnterCondition(se);

            docType.AddStructureElement(se);
        }

        /// <summary>
        /// Defines "lit_srednik", a "lit" variant ending with a semicolon.
        /// </summary>
        public static void Litera_Srednik(DocumentGroup docType)
        {
            LegislatorWord.DocTree.Logic.StructureElement se = new LegislatorWord.DocTree.Logic.StructureElement("lit_srednik", "litera", docType);
            se.BaseElementSymbol = "lit";
            se.SameErrorElementSymbolsNotExists = false;
            // The pattern accepts letter text ending with ";" plus trailing spaces, in step with
            // the ";" end char set below.
            se.AddRegEx(new RegularExpression(lit_value + litera_text + ";\\s*$"));
            AddSpecialEndChars(se);
            se.EndChar = ";";

            // After this variant, the next paragraph can continue from the nearest "pkt" parent,
            // at level zero with a new value, with the last flag true.
            se.AddNextElement(new NextElement("pkt", NextElement.NextElementType.elementFromUpLevel_startFromParentOfType, 0, StructureElement.Levels.zero, StructureElement.CountingTypes.newValue, true));

            AddKoniecCytowania(se);
            AddTrescJednostki(se);

            // Registered after all its settings, like the other elements.
            docType.AddStructureElement(se);
        }
    }
}

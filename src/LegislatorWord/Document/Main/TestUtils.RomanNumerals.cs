/*
 * Defines four structure elements and registers each one on the given DocumentGroup. Two use the
 * CyfraRzymska numbering type, one uses WielkaLitera, and one is centred and uses BrakNumerowania.
 * Every method follows the same sequence: create a StructureElement, attach a regular expression
 * built from a pattern field shared across the partial class, set error-description parents,
 * numbering type, XML output and indentation, declare which elements may follow, set spacing and
 * display ranges, and call docType.AddStructureElement last. The three numbered elements also run
 * the same three shared helpers, in the same order.
 */
using LegislatorWord.DocTree.Logic;
using LegislatorWord.DocTree.Logic.Paragraph;
using System.Collections.Generic;

namespace LegislatorWord.Document.Main
{
    /// <summary>
    /// Douments, paragraphs etc. and their helper methods for testing. 
    /// </summary>
    public static partial class TestUtils
    {
        /// <summary>
        /// Registers an element matched by the same pattern as cyfraRzymska but described in errors
        /// against structural parents such as czesc, dzial or rozdzial. Unlike cyfraRzymska, it
        /// sets neither ParseIfNodeAfterIsParsed nor NotCreateErrorIfHasPreviousElem. Its only
        /// follow-on rules open a new art or par with a fresh count.
        /// </summary>
        public static void CyfraRzymskaWyzszegoRzedu(DocumentGroup docType)
        {
            StructureElement elem1 = new StructureElement("cyfraRzymskaWyzszegoRzedu", "cyfra rzymska", docType);
            // Numbering is counted relative to zalacznik, the same numbering parent used by all
            // four elements here.
            elem1.NumberingParentSymbol = "zalacznik";
            elem1.ConvertListToText = true;

            RegularExpression regex = new RegularExpression(cyfraRzymska_value);
            regex.NotIgnoreCase = true;
            elem1.AddRegEx(regex);

            // These symbols are the parents named when a semantic error is reported for this
            // element; cyfraRzymska lists art, par and ustep_kropka instead of the structural
            // units.
            elem1.ErrorDescription_ParentSymbols = new List<string>() { "zalacznik", "zalacznik_zalacznika",
              "czesc", "ksiega", "tytul", "dzial", "rozdzial", "oddzial" };
            elem1.DisplaySymbol2 = "CYFRA RZYMSKA ";
            elem1.SemanticError = true;
            elem1.NumberingType = StructureElement.NumberingTypes.CyfraRzymska;

            // Produces a cyfra-rzymska XML node holding text, with an nr attribute taken from the
            // unit value. This is the only XmlConfig among the numbered elements, and cyfraRzymska
            // refers back to this element's symbol.
            IXmlConfig xmlConfig = new XmlConfig("cyfra-rzymska", XmlConfig.ValueTypes.text);
            xmlConfig.DefaultAttributes.Add(new XmlAttribute("nr", XmlAttribute.XmlAttributeValueType.unitValue));
            elem1.XmlConfigs.Add(xmlConfig);

            // Both the left and first-line indents are taken from the parent's left indent alone,
            // whereas the left indent of cyfraRzymska also includes ElemValue and the parent's
            // first-line indent.
            elem1.Paragraph_LeftIndent = new Paragraph_Indent();
            elem1.Paragraph_LeftIndent.AddTextTypeIndent
              (new TextType_Indent(TextType_Indent.TextType.ParentLeftIndent));
            elem1.Paragraph_FirstLineIndent = new Paragraph_Indent(true);
            elem1.Paragraph_FirstLineIndent.AddTextTypeIndent
              (new TextType_Indent(TextType_Indent.TextType.ParentLeftIndent));

            // The two follow-on rules differ only in their target symbol, art or par. Each rule
            // opens a child of a renumbering group with CountingTypes.newValue, at the low level,
            // with onEnter false.
            INextElement ne = new NextElement(NextElement.NextElementType.newElement_childOfRenumberingGroupStructureElem, "art"
              , StructureElement.Levels.low, StructureElement.CountingTypes.newValue, onEnter: false);
            elem1.AddNextElement(ne);

            ne = new NextElement(NextElement.NextElementType.newElement_childOfRenumberingGroupStructureElem, "par"
              , StructureElement.Levels.low, StructureElement.CountingTypes.newValue, onEnter: false);
            elem1.AddNextElement(ne);

            // These helpers add quotation-end handling, special end characters and quotation
            // indentation to the element; cyfraRzymska and wielkaLitera make the same three calls
            // in the same order.
            AddKoniecCytowania(elem1);
            AddSpecialEndChars(elem1);
            AddSpecialIndent_ElementyWyzszegoRzedu_Cytowania(elem1);

            elem1.SpaceBefore = 9;
            elem1.SpaceAfter = 9;

            // The document form is made of two ranges: first the value plus a dot, with the first
            // RangeFormat flag set, then a single space with both flags clear. For the value IV
            // this gives "IV." followed by " ", and only "IV." carries the first format.
            IParagraphRange range1 = new ParagraphRange();
            range1.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.elemValue));
            range1.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.characters, "."));
            range1.Format = new RangeFormat(true, false);
            elem1.DocDisplayValue.Add(range1);
            range1 = new ParagraphRange();
            range1.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.characters, " "));
            range1.Format = new RangeFormat(false, false);
            elem1.DocDisplayValue.Add(range1);

            // The tree label is the value, ". " and then the first30characters element, for
            // example "IV. " followed by the start of the unit's text.
            range1 = new ParagraphRange();
            range1.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.elemValue));
            range1.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.characters, ". "));
            range1.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.first30characters));
            elem1.TreeDisplayValue = range1;

            docType.AddStructureElement(elem1);

        }

        /// <summary>
        /// Registers the cyfraRzymska element, which is described in errors against art, par or
        /// ustep_kropka. It sets ParseIfNodeAfterIsParsed and NotCreateErrorIfHasPreviousElem, and
        /// its follow-on rules allow a run of siblings at the same level.
        /// </summary>
        public static void CyfraRzymska(DocumentGroup docType)
        {
            
            StructureElement elem1 = new StructureElement("cyfraRzymska", "cyfra rzymska", docType);
            elem1.NumberingParentSymbol = "zalacznik";
            elem1.ParseIfNodeAfterIsParsed = true;
            elem1.ConvertListToText = true;

            RegularExpression regex = new RegularExpression(cyfraRzymska_value);
            regex.NotIgnoreCase = true;
            elem1.AddRegEx(regex);
            elem1.ErrorDescription_ParentSymbols = new List<string>() { "zalacznik", "zalacznik_zalacznika",
              "art", "par", "ustep_kropka" };
            elem1.DisplaySymbol2 = "CYFRA RZYMSKA ";
            elem1.SemanticError = true;
            elem1.NotCreateErrorIfHasPreviousElem = true;
            elem1.NumberingType = StructureElement.NumberingTypes.CyfraRzymska;

            // No XmlConfig is added for this element; instead it stores the symbol of the element
            // registered by CyfraRzymskaWyzszegoRzedu, which is the one that adds the
            // cyfra-rzymska XML definition.
            elem1.XmlConfig_BaseElementSymbol = "cyfraRzymskaWyzszegoRzedu";

            elem1.Paragraph_LeftIndent = new Paragraph_Indent(0, false);

            /// Następny element (struktura) dla elementu "cyfraRzymska" 
            ///  Płaska struktura
            elem1.AddNextElement(new NextElement(NextElement.NextElementType.sameElement, StructureElement.Levels.zero,
              StructureElement.CountingTypes.plus, onEnter: false));
            // The next four rules come in pairs, and each opens a new element only when the node
            // has no parent of the guarded type. New par_wstep_do_wylicz or par elements need no
            // par parent, and new ustep_dwukropek or ustep_kropka elements need no ustep_kropka
            // parent. The wstep and dwukropek targets go one level down (low), while the others
            // stay at zero.
            INextElement ne = new NextElement(NextElement.NextElementType.newElement, "par_wstep_do_wylicz",
              StructureElement.Levels.low, StructureElement.CountingTypes.plus, false);
            ne.AddCondition(new Condition(Condition.ConditionType.hasNoParentOfType, "par"));
            elem1.AddNextElement(ne);

            ne = new NextElement(NextElement.NextElementType.newElement, "par", StructureElement.Levels.zero
              , StructureElement.CountingTypes.plus, false);
            ne.AddCondition(new Condition(Condition.ConditionType.hasNoParentOfType, "par"));
            elem1.AddNextElement(ne);

            ne = new NextElement(NextElement.NextElementType.newElement, "ustep_dwukropek",
              StructureElement.Levels.low, StructureElement.CountingTypes.plus, false);
            ne.AddCondition(new Condition(Condition.ConditionType.hasNoParentOfType, "ustep_kropka"));
            elem1.AddNextElement(ne);

            ne = new NextElement(NextElement.NextElementType.newElement, "ustep_kropka"
              , StructureElement.Levels.zero, StructureElement.CountingTypes.plus, false);
            ne.AddCondition(new Condition(Condition.ConditionType.hasNoParentOfType, "ustep_kropka"));
            elem1.AddNextElement(ne);


            // This rule is the only one without a condition, and it targets a child of a
            // renumbering group; wielkaLitera has no matching rule.
            ne = new NextElement(NextElement.NextElementType.newElement_childOfRenumberingGroupStructureElem, "trescJednostkiCyfraRzymskaWielkaLitera"
              , StructureElement.Levels.low, StructureElement.CountingTypes.plus, false);
            elem1.AddNextElement(ne);

            // The left indent is built from three parts in this order: the parent's first-line
            // indent, the element value, then the parent's left indent. The first-line indent uses
            // only the parent's left indent.
            elem1.Paragraph_LeftIndent = new Paragraph_Indent();
            elem1.Paragraph_LeftIndent.AddTextTypeIndent
              (new TextType_Indent(TextType_Indent.TextType.ParentFirstLineIndent));
            elem1.Paragraph_LeftIndent.AddTextTypeIndent
              (new TextType_Indent(TextType_Indent.TextType.ElemValue));
            elem1.Paragraph_LeftIndent.AddTextTypeIndent
              (new TextType_Indent(TextType_Indent.TextType.ParentLeftIndent));
            elem1.Paragraph_FirstLineIndent = new Paragraph_Indent(true);
            elem1.Paragraph_FirstLineIndent.AddTextTypeIndent
              (new TextType_Indent(TextType_Indent.TextType.ParentLeftIndent));


            AddKoniecCytowania(elem1);
            AddSpecialEndChars(elem1);
            AddSpecialIndent_ElementyWyzszegoRzedu_Cytowania(elem1);

            elem1.SpaceBefore = 9;
            elem1.SpaceAfter = 9;

            // These display ranges are the same as in CyfraRzymskaWyzszegoRzedu, so both elements
            // show, for example, "IV." then a space in the document and "IV. " plus the opening
            // text in the tree.
            IParagraphRange range1 = new ParagraphRange();
            range1.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.elemValue));
            range1.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.characters, "."));
            range1.Format = new RangeFormat(true, false);
            elem1.DocDisplayValue.Add(range1);
            range1 = new ParagraphRange();
            range1.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.characters, " "));
            range1.Format = new RangeFormat(false, false);
            elem1.DocDisplayValue.Add(range1);

            range1 = new ParagraphRange();
            range1.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.elemValue));
            range1.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.characters, ". "));
            range1.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.first30characters));
            elem1.TreeDisplayValue = range1;

            docType.AddStructureElement(elem1);

        }

        /// <summary>
        /// Registers an element with WielkaLitera numbering that is configured like cyfraRzymska in
        /// every rule shown, except for its symbol and name, the wielkaLitera_value pattern, its
        /// XML base symbol wielkaLiteraWyzszegoRzedu, and the lack of a
        /// trescJednostkiCyfraRzymskaWielkaLitera follow-on rule.
        /// </summary>
        public static void WielkaLitera(DocumentGroup docType)
        {
            
            StructureElement elem1 = new StructureElement("wielkaLitera", "wielka litera", docType);
            elem1.NumberingParentSymbol = "zalacznik";
            elem1.ParseIfNodeAfterIsParsed = true;

            RegularExpression regex = new RegularExpression(wielkaLitera_value);
            regex.NotIgnoreCase = true;
            elem1.ConvertListToText = true;
            elem1.AddRegEx(regex);
            elem1.ErrorDescription_ParentSymbols = new List<string>() { "zalacznik", "zalacznik_zalacznika",
              "art", "par", "ustep_kropka" };
            elem1.DisplaySymbol2 = "CYFRA RZYMSKA ";
            elem1.SemanticError = true;
            elem1.NotCreateErrorIfHasPreviousElem = true;
            elem1.NumberingType = StructureElement.NumberingTypes.WielkaLitera;

            elem1.XmlConfig_BaseElementSymbol = "wielkaLiteraWyzszegoRzedu";

            elem1.Paragraph_LeftIndent = new Paragraph_Indent(0, false);

            /// Następny element (struktura) dla elementu "wielkaLitera" 
            ///  Płaska struktura
            elem1.AddNextElement(new NextElement(NextElement.NextElementType.sameElement, StructureElement.Levels.zero,
              StructureElement.CountingTypes.plus, onEnter: false));
            INextElement ne = new NextElement(NextElement.NextElementType.newElement, "par_wstep_do_wylicz",
              StructureElement.Levels.low, StructureElement.CountingTypes.plus, false);
            ne.AddCondition(new Condition(Condition.ConditionType.hasNoParentOfType, "par"));
            elem1.AddNextElement(ne);

            ne = new NextElement(NextElement.NextElementType.newElement, "par", StructureElement.Levels.zero
              , StructureElement.CountingTypes.plus, false);
            ne.AddCondition(new Condition(Condition.ConditionType.hasNoParentOfType, "par"));
            elem1.AddNextElement(ne);

            ne = new NextElement(NextElement.NextElementType.newElement, "ustep_dwukropek",
              StructureElement.Levels.low, StructureElement.CountingTypes.plus, false);
            ne.AddCondition(new Condition(Condition.ConditionType.hasNoParentOfType, "ustep_kropka"));
            elem1.AddNextElement(ne);

            ne = new NextElement(NextElement.NextElementType.newElement, "ustep_kropka",
              StructureElement.Levels.zero, StructureElement.CountingTypes.plus, false);
            ne.AddCondition(new Condition(Condition.ConditionType.hasNoParentOfType, "ustep_kropka"));
            elem1.AddNextElement(ne);


            elem1.Paragraph_LeftIndent = new Paragraph_Indent();
            elem1.Paragraph_LeftIndent.AddTextTypeIndent
              (new TextType_Indent(TextType_Indent.TextType.ParentFirstLineIndent));
            elem1.Paragraph_LeftIndent.AddTextTypeIndent
              (new TextType_Indent(TextType_Indent.TextType.ElemValue));
            elem1.Paragraph_LeftIndent.AddTextTypeIndent
              (new TextType_Indent(TextType_Indent.TextType.ParentLeftIndent));
            elem1.Paragraph_FirstLineIndent = new Paragraph_Indent(true);
            elem1.Paragraph_FirstLineIndent.AddTextTypeIndent
              (new TextType_Indent(TextType_Indent.TextType.ParentLeftIndent));


            AddKoniecCytowania(elem1);
            AddSpecialEndChars(elem1);
            AddSpecialIndent_ElementyWyzszegoRzedu_Cytowania(elem1);

            elem1.SpaceBefore = 9;
            elem1.SpaceAfter = 9;

            // For the value B, the document shows "B." with the first format and then an
            // unformatted space, while the tree shows "B. " followed by the first30characters
            // element.
            IParagraphRange range1 = new ParagraphRange();
            range1.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.elemValue));
            range1.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.characters, "."));
            range1.Format = new RangeFormat(true, false);
            elem1.DocDisplayValue.Add(range1);
            range1 = new ParagraphRange();
            range1.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.characters, " "));
            range1.Format = new RangeFormat(false, false);
            elem1.DocDisplayValue.Add(range1);

            range1 = new ParagraphRange();
            range1.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.elemValue));
            range1.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.characters, ". "));
            range1.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.first30characters));
            elem1.TreeDisplayValue = range1;

            docType.AddStructureElement(elem1);

        }

        /// <summary>
        /// Registers a centred element with BrakNumerowania numbering and SemanticError false,
        /// recognised by the dowolnyTekst_przynajmniejJedenZnak_bezArtPar pattern. It does not call
        /// the three shared helpers, and it defines only a tree display range, with no
        /// DocDisplayValue.
        /// </summary>
        public static void Srodtytul(DocumentGroup docType)
        {
            
            StructureElement elem1 = new StructureElement("srodtytul", "śródtytuł", docType);
            elem1.NumberingParentSymbol = "zalacznik";

            RegularExpression regex = new RegularExpression(dowolnyTekst_przynajmniejJedenZnak_bezArtPar);
            // Centre alignment is set on the regex here and again on the element's own
            // Paragraph_Alignment below.
            regex.Alignment = Paragraph_Alignment.AlignmentType.center;
            elem1.AddRegEx(regex);

            elem1.ErrorDescription_ParentSymbols = new List<string>() { "zalacznik", "zalacznik_zalacznika",
              "czesc", "ksiega", "tytul", "dzial", "rozdzial", "oddzial" };
            elem1.SemanticError = false;
            elem1.WithoutFormatting = true;
            elem1.NumberingType = StructureElement.NumberingTypes.BrakNumerowania;

            elem1.Paragraph_Alignment = new Paragraph_Alignment(Paragraph_Alignment.AlignmentType.center);

            // Of the elements in this file, only this XmlConfig enables
            // ChildNodesSaveAtTheSameLevel.
            IXmlConfig xmlConfig = new XmlConfig("srodtytul", XmlConfig.ValueTypes.text);
            xmlConfig.ChildNodesSaveAtTheSameLevel = true;
            elem1.XmlConfigs.Add(xmlConfig);

            // Only a new par or art, each starting from a new count under a renumbering group, is
            // declared to follow; no sameElement rule is added.
            elem1.AddNextElement(new NextElement(NextElement.NextElementType.newElement_childOfRenumberingGroupStructureElem, "par"
              , StructureElement.Levels.low, StructureElement.CountingTypes.newValue, onEnter: false));
            elem1.AddNextElement(new NextElement(NextElement.NextElementType.newElement_childOfRenumberingGroupStructureElem, "art"
              , StructureElement.Levels.low, StructureElement.CountingTypes.newValue, onEnter: false));

            elem1.SpaceBefore = 9;
            elem1.SpaceAfter = 9;

            // The tree label uses elemText rather than elemValue, with the first RangeFormat flag
            // set.
            IParagraphRange range1 = new ParagraphRange();
            range1.Format = new RangeFormat(true, false);
            range1.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.elemText));
            elem1.TreeDisplayValue = range1;

            docType.AddStructureElement(elem1);
        }
    }
}

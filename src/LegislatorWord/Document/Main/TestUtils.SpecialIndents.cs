/*
 * Builds structure-element configuration for the document model. The private helpers take an
 * IStructureElement and only append to it: follow-up element links, or "special indent" rules that
 * pair a condition type and a list of element symbols with two freshly built Paragraph_Indent
 * objects. The symbol lists are static members of the TestUtils class; they are combined with
 * Concat and ToList, which build new lists, so the shared lists are never changed. TrescAkapitowa
 * is the public entry point here: it builds a complete plain-paragraph element, attaches end
 * characters, and registers it in the given DocumentGroup.
 */
using System.Collections.Generic;
using System.Linq;
using LegislatorWord.Document.Main;
using LegislatorWord.DocTree.Logic;
using LegislatorWord.DocTree.Logic.Paragraph;

namespace LegislatorWord.Document.Main
{
    public static partial class TestUtils
    {
        /// <summary>
        /// Appends two possible follow-up elements to strElem: "koniec_cytowania" at level zero and
        /// "cytowanie" at level low, both counted with plus. Links already on strElem are kept, so
        /// calling this twice on the same element adds each link twice.
        /// </summary>
        private static void AddKoniecCytowania(IStructureElement strElem)
        {
            INextElement nextElement = new NextElement(NextElement.NextElementType.newElement, "koniec_cytowania", StructureElement.Levels.zero, StructureElement.CountingTypes.plus, false);
            strElem.AddNextElement(nextElement);
            
            // This call uses the constructor overload with an extra boolean (true) between the
            // level and the counting type, which the "koniec_cytowania" link above does not pass.
            INextElement nextElementCytowanie = new NextElement(
                NextElement.NextElementType.newElement, 
                "cytowanie", 
                StructureElement.Levels.low, 
                true, 
                StructureElement.CountingTypes.plus, 
                false
            ); 
            strElem.AddNextElement(nextElementCytowanie);
        }
        private static void AddSpecialEndCharsWithSyntacticError(IStructureElement strElem)
        {
        }
        /// <summary>
        /// Returns a new list holding each string of chars with endChar appended, in the same
        /// order, and leaves chars unchanged. For example, chars ["1", "a"] with endChar ")" gives
        /// ["1)", "a)"]. An empty chars gives an empty list, and a null chars throws when the
        /// foreach starts.
        /// </summary>
        private static List<string> AddCharToStrings(string endChar, List<string> chars)
        {
            List<string> result = new List<string>();
            foreach (string value in chars)
            {
                result.Add(value + endChar);
            }
            return result;
        }
        /// <summary>
        /// Adds six indent rules to strElem, all using the condition
        /// hasParentOfType_Or_NodeBeforeIsOfType_SearchToFirstParentWithStartChar, one rule each
        /// for the tirety, litery, punkty, article/paragraph, higher-rank and podstawaPrawna symbol
        /// groups. In every rule, paragraph is a NumericValueInPoints indent with no text types,
        /// and paragraph_Indent carries at least ParentLeftIndent.
        /// </summary>
        private static void AddSpecialIndent_ArtParUstep_Cytowania(IStructureElement strElem)
        {
            IParagraph_Indent paragraph = new Paragraph_Indent(Paragraph_Indent.ParagraphIndentType.NumericValueInPoints);
            IParagraph_Indent paragraph_Indent = new Paragraph_Indent();
            paragraph_Indent.AddTextTypeIndent(new TextType_Indent(TextType_Indent.TextType.ParentLeftIndent));
            // First rule: symbols from tiretyZmieniajace, with paragraph_Indent taking only the
            // parent's left indent.
            ISpecialIndents specialIndents = new SpecialIndents(Condition.ConditionType.hasParentOfType_Or_NodeBeforeIsOfType_SearchToFirstParentWithStartChar, tiretyZmieniajace, paragraph_Indent, paragraph);
            strElem.AddSpecialIndent(specialIndents);
            // New Paragraph_Indent objects are created for every rule and never reused. Without
            // this, adding text types for a later rule would also change objects already handed to
            // an earlier rule.
            paragraph = new Paragraph_Indent(Paragraph_Indent.ParagraphIndentType.NumericValueInPoints);
            paragraph_Indent = new Paragraph_Indent();
            paragraph_Indent.AddTextTypeIndent(new TextType_Indent(TextType_Indent.TextType.ParentLeftIndent));
            // Concat followed by ToList builds a separate list holding both groups. Neither
            // literyZmieniajace nor obwieszczenie_litera is modified.
            specialIndents = new SpecialIndents(Condition.ConditionType.hasParentOfType_Or_NodeBeforeIsOfType_SearchToFirstParentWithStartChar, (literyZmieniajace.Concat(obwieszczenie_litera)).ToList(), paragraph_Indent, paragraph);
            strElem.AddSpecialIndent(specialIndents);
            paragraph = new Paragraph_Indent(Paragraph_Indent.ParagraphIndentType.NumericValueInPoints);
            paragraph_Indent = new Paragraph_Indent();
            paragraph_Indent.AddTextTypeIndent(new TextType_Indent(TextType_Indent.TextType.ParentLeftIndent));
            // The punkty rule stacks three text types on top of the left indent: the parent's
            // first-line indent, and NewValueOfElementOfSymbol with true and "pkt". The other
            // rules in this method use only ParentLeftIndent.
            paragraph_Indent.AddTextTypeIndent(new TextType_Indent(TextType_Indent.TextType.ParentFirstLineIndent));
            paragraph_Indent.AddTextTypeIndent(new TextType_Indent(TextType_Indent.TextType.NewValueOfElementOfSymbol, true, "pkt"));
            specialIndents = new SpecialIndents(Condition.ConditionType.hasParentOfType_Or_NodeBeforeIsOfType_SearchToFirstParentWithStartChar, (punktyZmieniajace.Concat(obwieszczenie_punktyUstepuDrugiego)).ToList(), paragraph_Indent, paragraph);
            strElem.AddSpecialIndent(specialIndents);
            paragraph = new Paragraph_Indent(Paragraph_Indent.ParagraphIndentType.NumericValueInPoints);
            // Here paragraph_Indent is also built as NumericValueInPoints, unlike the
            // default-constructed paragraph_Indent of the three rules before it.
            paragraph_Indent = new Paragraph_Indent(Paragraph_Indent.ParagraphIndentType.NumericValueInPoints);
            paragraph_Indent.AddTextTypeIndent(new TextType_Indent(TextType_Indent.TextType.ParentLeftIndent));
            specialIndents = new SpecialIndents(Condition.ConditionType.hasParentOfType_Or_NodeBeforeIsOfType_SearchToFirstParentWithStartChar, elementyZmieniajace_ArtParGl, paragraph_Indent, paragraph);
            strElem.AddSpecialIndent(specialIndents);
            paragraph = new Paragraph_Indent(Paragraph_Indent.ParagraphIndentType.NumericValueInPoints);
            paragraph_Indent = new Paragraph_Indent();
            paragraph_Indent.AddTextTypeIndent(new TextType_Indent(TextType_Indent.TextType.ParentLeftIndent));
            specialIndents = new SpecialIndents(Condition.ConditionType.hasParentOfType_Or_NodeBeforeIsOfType_SearchToFirstParentWithStartChar, elementy_wyzszegoRzedu, paragraph_Indent, paragraph);
            // This rule has a second condition: nodeAfterNodeIsOfMainBaseElemSymbol checked
            // against elementyZmieniajace. That second condition is added in addition to the
            // parent/previous-node condition set in the constructor.
            specialIndents.AddCondition(new LegislatorWord.DocTree.Logic.Condition(LegislatorWord.DocTree.Logic.Condition.ConditionType.nodeAfterNodeIsOfMainBaseElemSymbol, elementyZmieniajace));
            strElem.AddSpecialIndent(specialIndents);
            paragraph = new Paragraph_Indent(Paragraph_Indent.ParagraphIndentType.NumericValueInPoints);
            paragraph_Indent = new Paragraph_Indent(Paragraph_Indent.ParagraphIndentType.NumericValueInPoints);
            paragraph_Indent.AddTextTypeIndent(new TextType_Indent(TextType_Indent.TextType.ParentLeftIndent));
            specialIndents = new SpecialIndents(Condition.ConditionType.hasParentOfType_Or_NodeBeforeIsOfType_SearchToFirstParentWithStartChar, new List<string>(new string[]{"podstawaPrawna"}), paragraph_Indent, paragraph);
            // The podstawaPrawna rule is further restricted to documents of type "OBWIESZCZENIE"
            // by an added isDocumentType condition.
            specialIndents.AddCondition(new LegislatorWord.DocTree.Logic.Condition(LegislatorWord.DocTree.Logic.Condition.ConditionType.isDocumentType, "OBWIESZCZENIE"));
            strElem.AddSpecialIndent(specialIndents);
        }
        /// <summary>
        /// Adds the same six symbol groups as AddSpecialIndent_ArtParUstep_Cytowania, but every
        /// rule uses the plain hasParentOfType condition. Three other rules differ as well: the
        /// punkty rule uses only ParentLeftIndent, the article/paragraph rule uses
        /// ParentRealLeftIndent, and the podstawaPrawna rule has no document-type restriction.
        /// </summary>
        private static void AddSpecialIndent_ArtUstep_ArtPar_Pierwszy_Cytowania(IStructureElement strElem)
        {
            IParagraph_Indent paragraph = new Paragraph_Indent(Paragraph_Indent.ParagraphIndentType.NumericValueInPoints);
            IParagraph_Indent paragraph_Indent = new Paragraph_Indent();
            paragraph_Indent.AddTextTypeIndent(new TextType_Indent(TextType_Indent.TextType.ParentLeftIndent));
            ISpecialIndents specialIndents = new SpecialIndents(Condition.ConditionType.hasParentOfType, tiretyZmieniajace, paragraph_Indent, paragraph);
            strElem.AddSpecialIndent(specialIndents);
            paragraph = new Paragraph_Indent(Paragraph_Indent.ParagraphIndentType.NumericValueInPoints);
            paragraph_Indent = new Paragraph_Indent();
            paragraph_Indent.AddTextTypeIndent(new TextType_Indent(TextType_Indent.TextType.ParentLeftIndent));
            specialIndents = new SpecialIndents(Condition.ConditionType.hasParentOfType, (literyZmieniajace.Concat(obwieszczenie_litera)).ToList(), paragraph_Indent, paragraph);
            strElem.AddSpecialIndent(specialIndents);
            paragraph = new Paragraph_Indent(Paragraph_Indent.ParagraphIndentType.NumericValueInPoints);
            paragraph_Indent = new Paragraph_Indent();
            paragraph_Indent.AddTextTypeIndent(new TextType_Indent(TextType_Indent.TextType.ParentLeftIndent));
            specialIndents = new SpecialIndents(Condition.ConditionType.hasParentOfType, (punktyZmieniajace.Concat(obwieszczenie_punktyUstepuDrugiego)).ToList(), paragraph_Indent, paragraph);
            strElem.AddSpecialIndent(specialIndents);
            paragraph = new Paragraph_Indent(Paragraph_Indent.ParagraphIndentType.NumericValueInPoints);
            paragraph_Indent = new Paragraph_Indent();
            // This is the only rule in this method whose paragraph_Indent uses
            // ParentRealLeftIndent rather than ParentLeftIndent.
            paragraph_Indent.AddTextTypeIndent(new TextType_Indent(TextType_Indent.TextType.ParentRealLeftIndent));
            specialIndents = new SpecialIndents(Condition.ConditionType.hasParentOfType, elementyZmieniajace_ArtParGl, paragraph_Indent, paragraph);
            strElem.AddSpecialIndent(specialIndents);
            paragraph = new Paragraph_Indent(Paragraph_Indent.ParagraphIndentType.NumericValueInPoints);
            paragraph_Indent = new Paragraph_Indent();
            paragraph_Indent.AddTextTypeIndent(new TextType_Indent(TextType_Indent.TextType.ParentLeftIndent));
            specialIndents = new SpecialIndents(Condition.ConditionType.hasParentOfType, elementy_wyzszegoRzedu, paragraph_Indent, paragraph);
            // The higher-rank rule again carries the extra nodeAfterNodeIsOfMainBaseElemSymbol
            // condition over elementyZmieniajace.
            specialIndents.AddCondition(new LegislatorWord.DocTree.Logic.Condition(LegislatorWord.DocTree.Logic.Condition.ConditionType.nodeAfterNodeIsOfMainBaseElemSymbol, elementyZmieniajace));
            strElem.AddSpecialIndent(specialIndents);
            paragraph = new Paragraph_Indent(Paragraph_Indent.ParagraphIndentType.NumericValueInPoints);
            paragraph_Indent = new Paragraph_Indent(Paragraph_Indent.ParagraphIndentType.NumericValueInPoints);
            paragraph_Indent.AddTextTypeIndent(new TextType_Indent(TextType_Indent.TextType.ParentLeftIndent));
            specialIndents = new SpecialIndents(Condition.ConditionType.hasParentOfType, new List<string>(new string[]{"podstawaPrawna"}), paragraph_Indent, paragraph);
            strElem.AddSpecialIndent(specialIndents);
        }
        /// <summary>
        /// Adds five indent rules that all use the search-to-first-parent-with-start-char
        /// condition. Both indent objects of each rule are built from the previous element's left
        /// indent plus the element's start character. paragraph_Indent additionally starts from the
        /// parent's left indent.
        /// </summary>
        private static void AddSpecialIndent_Cytowania(IStructureElement strElem)
        {
            // ZMIANA TIRETOW - cytowanie 1.1
            IParagraph_Indent paragraph = new Paragraph_Indent(true);
            // paragraph is built with the boolean overload (true) instead of an indent type, then
            // gets PreviousLeftIndent and then ElemStartChar, in that order.
            paragraph.AddTextTypeIndent(new TextType_Indent(TextType_Indent.TextType.PreviousLeftIndent));
            paragraph.AddTextTypeIndent(new TextType_Indent(TextType_Indent.TextType.ElemStartChar));
            // paragraph_Indent lists three text types in order: ParentLeftIndent,
            // PreviousLeftIndent, ElemStartChar. The same pattern repeats for every rule in this
            // method.
            IParagraph_Indent paragraph_Indent = new Paragraph_Indent();
            paragraph_Indent.AddTextTypeIndent(new TextType_Indent(TextType_Indent.TextType.ParentLeftIndent));
            paragraph_Indent.AddTextTypeIndent(new TextType_Indent(TextType_Indent.TextType.PreviousLeftIndent));
            paragraph_Indent.AddTextTypeIndent(new TextType_Indent(TextType_Indent.TextType.ElemStartChar));
            ISpecialIndents specialIndents = new SpecialIndents(Condition.ConditionType.hasParentOfType_Or_NodeBeforeIsOfType_SearchToFirstParentWithStartChar, tiretyZmieniajace, paragraph_Indent, paragraph);
            strElem.AddSpecialIndent(specialIndents);
            
            // ZMIANA LITER - cytowanie 1.2
            paragraph = new Paragraph_Indent(true);
            paragraph.AddTextTypeIndent(new TextType_Indent(TextType_Indent.TextType.PreviousLeftIndent));
            paragraph.AddTextTypeIndent(new TextType_Indent(TextType_Indent.TextType.ElemStartChar));
            paragraph_Indent = new Paragraph_Indent();
            paragraph_Indent.AddTextTypeIndent(new TextType_Indent(TextType_Indent.TextType.ParentLeftIndent));
            paragraph_Indent.AddTextTypeIndent(new TextType_Indent(TextType_Indent.TextType.PreviousLeftIndent));
            paragraph_Indent.AddTextTypeIndent(new TextType_Indent(TextType_Indent.TextType.ElemStartChar));
            specialIndents = new SpecialIndents(Condition.ConditionType.hasParentOfType_Or_NodeBeforeIsOfType_SearchToFirstParentWithStartChar, (literyZmieniajace.Concat(obwieszczenie_litera)).ToList(), paragraph_Indent, paragraph);
            strElem.AddSpecialIndent(specialIndents);
            
            // ZMIANA PKT'OW - cytowanie 1.3
            paragraph = new Paragraph_Indent(true);
            paragraph.AddTextTypeIndent(new TextType_Indent(TextType_Indent.TextType.PreviousLeftIndent));
            paragraph.AddTextTypeIndent(new TextType_Indent(TextType_Indent.TextType.ElemStartChar));
            paragraph_Indent = new Paragraph_Indent();
            paragraph_Indent.AddTextTypeIndent(new TextType_Indent(TextType_Indent.TextType.ParentLeftIndent));
            paragraph_Indent.AddTextTypeIndent(new TextType_Indent(TextType_Indent.TextType.PreviousLeftIndent));
            paragraph_Indent.AddTextTypeIndent(new TextType_Indent(TextType_Indent.TextType.ElemStartChar));
            specialIndents = new SpecialIndents(Condition.ConditionType.hasParentOfType_Or_NodeBeforeIsOfType_SearchToFirstParentWithStartChar, (punktyZmieniajace.Concat(obwieszczenie_punktyUstepuDrugiego)).ToList(), paragraph_Indent, paragraph);
            strElem.AddSpecialIndent(specialIndents);
            
            // cytowanie ART PAR UST
            paragraph = new Paragraph_Indent(true);
            paragraph.AddTextTypeIndent(new TextType_Indent(TextType_Indent.TextType.PreviousLeftIndent));
            paragraph.AddTextTypeIndent(new TextType_Indent(TextType_Indent.TextType.ElemStartChar));
            // From this rule on, paragraph_Indent is built as NumericValueInPoints rather than
            // default-constructed.
            paragraph_Indent = new Paragraph_Indent(Paragraph_Indent.ParagraphIndentType.NumericValueInPoints);
            paragraph_Indent.AddTextTypeIndent(new TextType_Indent(TextType_Indent.TextType.ParentLeftIndent));
            paragraph_Indent.AddTextTypeIndent(new TextType_Indent(TextType_Indent.TextType.PreviousLeftIndent));
            paragraph_Indent.AddTextTypeIndent(new TextType_Indent(TextType_Indent.TextType.ElemStartChar));
            // ToList passes a new copy of elementyZmieniajace_ArtParGl to this rule, whereas the
            // other helpers pass the shared list itself.
            specialIndents = new SpecialIndents(Condition.ConditionType.hasParentOfType_Or_NodeBeforeIsOfType_SearchToFirstParentWithStartChar, elementyZmieniajace_ArtParGl.ToList(), paragraph_Indent, paragraph);
            // The article/paragraph rule also needs hasStartChar_Or_HasParentWithStartChar, an
            // extra condition that takes no symbol list.
            specialIndents.AddCondition(new LegislatorWord.DocTree.Logic.Condition(LegislatorWord.DocTree.Logic.Condition.ConditionType.hasStartChar_Or_HasParentWithStartChar));
            strElem.AddSpecialIndent(specialIndents);
            
            // podstawa prawna
            paragraph = new Paragraph_Indent(true);
            paragraph.AddTextTypeIndent(new TextType_Indent(TextType_Indent.TextType.PreviousLeftIndent));
            paragraph.AddTextTypeIndent(new TextType_Indent(TextType_Indent.TextType.ElemStartChar));
            paragraph_Indent = new Paragraph_Indent(Paragraph_Indent.ParagraphIndentType.NumericValueInPoints);
            paragraph_Indent.AddTextTypeIndent(new TextType_Indent(TextType_Indent.TextType.ParentLeftIndent));
            paragraph_Indent.AddTextTypeIndent(new TextType_Indent(TextType_Indent.TextType.PreviousLeftIndent));
            paragraph_Indent.AddTextTypeIndent(new TextType_Indent(TextType_Indent.TextType.ElemStartChar));
            // Unlike AddSpecialIndent_ArtParUstep_Cytowania, the podstawaPrawna rule here has no
            // "OBWIESZCZENIE" document-type condition.
            specialIndents = new SpecialIndents(Condition.ConditionType.hasParentOfType_Or_NodeBeforeIsOfType_SearchToFirstParentWithStartChar, new List<string>(new string[]{"podstawaPrawna"}), paragraph_Indent, paragraph);
            strElem.AddSpecialIndent(specialIndents);
        }
        private static void AddSpecialIndent_ElementyWyzszegoRzedu_Cytowania(IStructureElement strElem)
        {
            // Delegates completely, so higher-rank elements receive exactly the six rules of
            // AddSpecialIndent_ArtParUstep_Cytowania. Changing that method changes both callers.
            AddSpecialIndent_ArtParUstep_Cytowania(strElem);
        }
        private static void AddSpecialIndent_UstepParagrafyNaSrodku(IStructureElement strElem)
        {
            // Adds one rule for the art_par_pusty symbols. In this rule both indent objects take
            // only the previous element's left indent, and paragraph is built with the boolean
            // overload.
            IParagraph_Indent paragraph = new Paragraph_Indent(true);
            paragraph.AddTextTypeIndent(new TextType_Indent(TextType_Indent.TextType.PreviousLeftIndent));
            IParagraph_Indent paragraph_Indent = new Paragraph_Indent();
            paragraph_Indent.AddTextTypeIndent(new TextType_Indent(TextType_Indent.TextType.PreviousLeftIndent));
            ISpecialIndents specialIndents = new SpecialIndents(Condition.ConditionType.hasParentOfType_Or_NodeBeforeIsOfType_SearchToFirstParentWithStartChar, art_par_pusty, paragraph_Indent, paragraph);
            strElem.AddSpecialIndent(specialIndents);
        }
        public static void TrescAkapitowa(DocumentGroup docType)
        {
            // Builds the plain-paragraph element and registers it in docType once it is fully
            // configured. Both the constructor and AddStructureElement receive docType.
            StructureElement element = new StructureElement(StructureElement.ParagraphElementSymbol, "luźna treść akapitowa", docType);
            // The single named group TEXT captures the whole line, including an empty one. In .NET
            // the dot does not match a newline by default.
            element.AddRegEx(new LegislatorWord.DocTree.Logic.RegularExpression("(?<TEXT>.*)"));
            // No numbering is applied. SemanticError and WithoutFormatting are fixed to false and
            // true.
            element.NumberingType = (StructureElement.NumberingTypes.BrakNumerowania);
            element.SemanticError = false;
            element.WithoutFormatting = true;
            // Five elementFromUpLevel links, for levels 1 to 5 upward, each counting with
            // newValue. Together with the sameElement link below, these are all the follow-up
            // links this element gets.
            element.AddNextElement(new NextElement(NextElement.NextElementType.elementFromUpLevel, 1, StructureElement.Levels.up, StructureElement.CountingTypes.newValue, false));
            element.AddNextElement(new NextElement(NextElement.NextElementType.elementFromUpLevel, 2, StructureElement.Levels.up, StructureElement.CountingTypes.newValue, false));
            element.AddNextElement(new NextElement(NextElement.NextElementType.elementFromUpLevel, 3, StructureElement.Levels.up, StructureElement.CountingTypes.newValue, false));
            element.AddNextElement(new NextElement(NextElement.NextElementType.elementFromUpLevel, 4, StructureElement.Levels.up, StructureElement.CountingTypes.newValue, false));
            element.AddNextElement(new NextElement(NextElement.NextElementType.elementFromUpLevel, 5, StructureElement.Levels.up, StructureElement.CountingTypes.newValue, false));
            // Allows the same element to follow itself at level zero.
            element.AddNextElement(new NextElement(NextElement.NextElementType.sameElement, StructureElement.Levels.zero, StructureElement.CountingTypes.newValue, false));
            element.DisplaySymbol = "tresc_akapitowa";
            // The document display range has a RangeFormat(false, false) and no paragraph
            // elements. It is added to DocDisplayValue, a collection, whereas TreeDisplayValue
            // below is a single assigned range.
            IParagraphRange range = new ParagraphRange();
            range.Format = new RangeFormat(false, false);
            element.DocDisplayValue.Add(range);
            range = new ParagraphRange();
            // In the tree view, the element is shown by its first 30 characters.
            range.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.first30characters));
            element.TreeDisplayValue = range;
            range = new ParagraphRange();
            // The element's end character is rendered after the text, through
            // DocDisplayTextAfterText.
            range.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.elemEndChar));
            element.DocDisplayTextAfterText.Add(range);
            // End characters are attached before the element is added to docType, so the element
            // is registered only after its configuration is finished.
            AddSpecialEndChars(element);
            docType.AddStructureElement(element);
        }
    }
}

/*
 * Registers four date elements on the DocumentGroup it is given: the document date, which renders
 * after a "z dnia" symbol, and three conclusion-date variants. Each method follows the same
 * sequence: create an attribute-type StructureElement, attach regular expressions that capture the
 * data_dokumentu attribute, append candidate next elements (most gated by document type or parent
 * type), set spacing and alignment, describe how paragraph text is assembled for the document and
 * for the tree, and finally add the element to the group. The methods share no state apart from
 * the group passed in.
 */
using System.Linq;
using System.Runtime.InteropServices;

using Aspose.Words;
using Aspose.Words.Tables;

using LegislatorWord.DocTree.Logic;
using LegislatorWord.DocTree.Logic.Paragraph;

namespace LegislatorWord.Document.Main
{
    public static partial class TestUtils
    {
        /// <summary>
        /// Builds the "dataDokumentu" element from two patterns, dataDokumentu and dataDokumentu2,
        /// and offers the widest set of follow-up elements in this file.
        /// </summary>
        public static void DataDokumentu(DocumentGroup docType)
        {

            StructureElement el = new StructureElement("dataDokumentu", "data dokumentu", docType);
            el.ElemType = StructureElement.StructureElementType.attr;


            // Only the first pattern is bound to the data_dokumentu attribute with CreateField
            // set; the second pattern is added with no attribute binding, so a paragraph it
            // matches carries no attribute mapping from that expression.
            IRegExAttribute attr = new RegExAttribute("data_dokumentu", new PartOfAttributeValue(PartOfAttributeValue.PartOfAttributeValueType.attr));
            attr.CreateField = true;
            el.AddRegEx(new RegularExpression(dataDokumentu, attr));
            el.AddRegEx(new RegularExpression(dataDokumentu2));

            el.NotCreateAttributeIfHasParent = true;
            el.MainRootElement = true;
            el.Paragraph_Alignment = new Paragraph_Alignment(Paragraph_Alignment.AlignmentType.left);

            // Next elements are appended in this order. The two annex title entries come first,
            // use the childOfRenumberingGroupStructureElem kind, and both require a parent of type
            // zalacznik or zalacznik_zalacznika.
            INextElement next = new NextElement(NextElement.NextElementType.newElement_childOfRenumberingGroupStructureElem,
                "zalacznik_tytulParagrafowy", StructureElement.Levels.zero, StructureElement.CountingTypes.newValue, false);
            next.AddCondition(new Condition(Condition.ConditionType.hasParentOfType, new System.Collections.Generic.List<string>() { "zalacznik", "zalacznik_zalacznika" }));
            el.AddNextElement(next);
            next = new NextElement(NextElement.NextElementType.newElement_childOfRenumberingGroupStructureElem,
                "zalacznik_tytul", StructureElement.Levels.zero, StructureElement.CountingTypes.newValue, false);
            next.AddCondition(new Condition(Condition.ConditionType.hasParentOfType, new System.Collections.Generic.List<string>() { "zalacznik", "zalacznik_zalacznika" }));
            el.AddNextElement(next);
               

            // przedmiotRegulacji is registered twice: here, restricted to this list of document
            // types with the last constructor argument true, and again below with no condition and
            // false. podstawaPrawna follows the same pattern.
            next = new NextElement(NextElement.NextElementType.newElement,
                "przedmiotRegulacji", StructureElement.Levels.zero, StructureElement.CountingTypes.newValue, true);
            next.AddCondition(new Condition(Condition.ConditionType.isDocumentType, new System.Collections.Generic.List<string>() { "USTAWA", "UCHWAŁA", "ZARZĄDZENIE", "ROZPORZĄDZENIE", "OBWIESZCZENIE", "POSTANOWIENIE", "KOMUNIKAT", "INFORMACJA", "POROZUMIENIE"}));
            el.AddNextElement(next);

            next = new NextElement(NextElement.NextElementType.newElement,
                "organWydajacy", StructureElement.Levels.zero, StructureElement.CountingTypes.newValue, false);
            // This list is the przedmiotRegulacji list without USTAWA, so organWydajacy is never
            // offered for USTAWA.
            next.AddCondition(new Condition(Condition.ConditionType.isDocumentType, new System.Collections.Generic.List<string>() { "UCHWAŁA", "ZARZĄDZENIE", "ROZPORZĄDZENIE", "OBWIESZCZENIE", "POSTANOWIENIE", "KOMUNIKAT", "INFORMACJA", "POROZUMIENIE"}));
            el.AddNextElement(next);

            next = new NextElement(NextElement.NextElementType.newElement,
                "podstawaPrawna", StructureElement.Levels.zero, StructureElement.CountingTypes.newValue, true);
            // ROZSTRZYG_NADZ appears here and again in the trescMetrykowa condition further down,
            // so that document type gets two gated follow-ups from this element.
            next.AddCondition(new Condition(Condition.ConditionType.isDocumentType, new System.Collections.Generic.List<string>() { "USTAWA", "ROZSTRZYG_NADZ" }));
            el.AddNextElement(next);

            // pomiedzy_strona and pomiedzy carry the same POROZUMIENIE/ANEKS condition and differ
            // only in target name.
            next = new NextElement(NextElement.NextElementType.newElement,
                "pomiedzy_strona", StructureElement.Levels.zero, StructureElement.CountingTypes.newValue, false);
            next.AddCondition(new Condition(Condition.ConditionType.isDocumentType, new System.Collections.Generic.List<string>() { "POROZUMIENIE", "ANEKS" }));
            el.AddNextElement(next);      

            next = new NextElement(NextElement.NextElementType.newElement,
                "pomiedzy", StructureElement.Levels.zero, StructureElement.CountingTypes.newValue, false);
            next.AddCondition(new Condition(Condition.ConditionType.isDocumentType, new System.Collections.Generic.List<string>() { "POROZUMIENIE", "ANEKS" }));
            el.AddNextElement(next);

            // These three entries have no condition, so they are offered for every document type.
            // The last one repeats podstawaPrawna with the child-of-renumbering-group kind instead
            // of newElement.
            next = new NextElement(NextElement.NextElementType.newElement,
                "przedmiotRegulacji", StructureElement.Levels.zero, StructureElement.CountingTypes.newValue, false);
            el.AddNextElement(next);

            next = new NextElement(NextElement.NextElementType.newElement,
                "podstawaPrawna", StructureElement.Levels.zero, StructureElement.CountingTypes.newValue, false);
            el.AddNextElement(next);

            next = new NextElement(NextElement.NextElementType.newElement_childOfRenumberingGroupStructureElem,
                "podstawaPrawna", StructureElement.Levels.zero, StructureElement.CountingTypes.newValue, false);
            el.AddNextElement(next);

            next = new NextElement(NextElement.NextElementType.newElement,
                "trescMetrykowa", StructureElement.Levels.zero, StructureElement.CountingTypes.newValue, false);
            next.AddCondition(new Condition(Condition.ConditionType.isDocumentType, new System.Collections.Generic.List<string>() { "ROZSTRZYG_NADZ" }));
            el.AddNextElement(next);

            el.SpaceBefore = 12;
            el.SpaceAfter = 12;

            // The symbol "z dnia" is what the elemDisplaySymbol pieces of both display ranges
            // below emit.
            el.DisplaySymbol = "z dnia";

            // The document display is built from pieces in order: symbol, a space, the element
            // text, the data_dokumentu value with its preceding text, " r." only when a value
            // exists, a space only when a second value exists, and then the first thirty
            // characters. For example, the output always starts with "z dnia " before the element
            // text.
            IParagraphRange doc = new ParagraphRange();
            doc.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.elemDisplaySymbol));
            doc.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.characters, " "));
            doc.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.elemText));
            doc.AddParElem(new ParagraphElement("data_dokumentu", ParagraphElementType.ParElemType.textBeforeAttributeValuePlusAttributeValue));
            doc.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.charactersIfValueExists, " r."));
            doc.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.charactersIfValue2Exists, " "));
            doc.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.first30characters));
            // The first RangeFormat argument is false here, while the date ranges at 145 and 233
            // pass true.
            doc.Format = new RangeFormat(false, false);

            el.DocDisplayValue.Add(doc);

            // The tree label is the symbol, then a space only when the element has no text, then
            // attr1.
            doc = new ParagraphRange();
            doc.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.elemDisplaySymbol));
            doc.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.charactersIfTextNotExists, " "));
            doc.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.attr1));
            el.TreeDisplayValue = doc;

            docType.AddStructureElement(el);
        }

        /// <summary>
        /// Builds "dataZawarcia" from the single dataZawarcia pattern. It is centred,
        /// WithoutFormatting is set, formatting applies only when the element is created through a
        /// next-element step, and SemanticError is false.
        /// </summary>
        public static void DataZawarcia(DocumentGroup docType)
        {
            StructureElement el = new StructureElement("dataZawarcia", "data zawarcia", docType);
            el.ElemType = StructureElement.StructureElementType.attr;

            // All four methods bind the same attribute name, data_dokumentu, so code reading that
            // attribute sees the captured date whichever of these elements matched.
            IRegExAttribute attr = new RegExAttribute("data_dokumentu", new PartOfAttributeValue(PartOfAttributeValue.PartOfAttributeValueType.attr));
            attr.CreateField = true;
            el.AddRegEx(new RegularExpression(dataZawarcia, attr));

            el.WithoutFormatting = true;
            el.MainRootElement = true;
            el.Paragraph_Alignment = new Paragraph_Alignment(Paragraph_Alignment.AlignmentType.center);
            el.FormattingOnlyIfCreatedAsNextEnter = true;
            el.SemanticError = false;

            // Each of the three follow-ups requires POROZUMIENIE or ANEKS, so for any other
            // document type this element offers no next element. Only podstawaPrawnaPoczatek
            // passes true as the last argument.
            INextElement next = new NextElement(NextElement.NextElementType.newElement,
                "podstawaPrawnaPoczatek", StructureElement.Levels.zero, StructureElement.CountingTypes.newValue, true);
            next.AddCondition(new Condition(Condition.ConditionType.isDocumentType, new System.Collections.Generic.List<string>() { "POROZUMIENIE", "ANEKS" }));
            el.AddNextElement(next);

            next = new NextElement(NextElement.NextElementType.newElement,
                "pomiedzy", StructureElement.Levels.zero, StructureElement.CountingTypes.newValue, false);
            next.AddCondition(new Condition(Condition.ConditionType.isDocumentType, new System.Collections.Generic.List<string>() { "POROZUMIENIE", "ANEKS" }));
            el.AddNextElement(next);

            next = new NextElement(NextElement.NextElementType.newElement,
                "pomiedzy_strona", StructureElement.Levels.zero, StructureElement.CountingTypes.newValue, false);
            next.AddCondition(new Condition(Condition.ConditionType.isDocumentType, new System.Collections.Generic.List<string>() { "POROZUMIENIE", "ANEKS" }));
            el.AddNextElement(next);       

            el.SpaceBefore = 12;
            el.SpaceAfter = 12;

            // In the document view, the element's own text is followed by a single trailing space.
            // In the tree view it shows only the text.
            IParagraphRange doc = new ParagraphRange();
            doc.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.elemText));
            doc.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.characters, " "));
            doc.Format = new RangeFormat(true, false);

            el.DocDisplayValue.Add(doc);

            doc = new ParagraphRange();
            doc.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.elemText));
            el.TreeDisplayValue = doc;

            docType.AddStructureElement(el);
        }

        /// <summary>
        /// Builds "dataZawarciaPomiedzy", which adds the "zawarte w dniu" lead-in and the "
        /// pomiędzy:" tail around the date text.
        /// </summary>
        public static void DataZawarciaPomiedzy(DocumentGroup docType)
        {
            StructureElement el = new StructureElement("dataZawarciaPomiedzy", "data zawarcia", docType);
            el.ElemType = StructureElement.StructureElementType.attr;

            IRegExAttribute attr = new RegExAttribute("data_dokumentu", new PartOfAttributeValue(PartOfAttributeValue.PartOfAttributeValueType.attr));
            attr.CreateField = true;
            el.AddRegEx(new RegularExpression(dataZawarciaPomiedzy, attr));

            el.WithoutFormatting = true;
            el.FormattingOnlyIfCreatedAsNextEnter = true;
            el.SemanticError = false;

            el.Paragraph_Alignment = new Paragraph_Alignment(Paragraph_Alignment.AlignmentType.center);
            el.MainRootElement = true;

            // The only follow-up is stronaPorozumienia at Levels.low, unlike the zero-level
            // entries elsewhere in this file, and it is gated to POROZUMIENIE/ANEKS.
            INextElement next = new NextElement(NextElement.NextElementType.newElement,
                "stronaPorozumienia",
                StructureElement.Levels.low,
                StructureElement.CountingTypes.newValue,
                false);
            next.AddCondition(new Condition(Condition.ConditionType.isDocumentType, new System.Collections.Generic.List<string>() { "POROZUMIENIE", "ANEKS" }));
            el.AddNextElement(next);

            el.SpaceBefore = 12;
            el.SpaceAfter = 12;

            el.NumberingType = StructureElement.NumberingTypes.BrakNumerowania;

            // Going by the piece types, an element with no text and no data_dokumentu value
            // renders the lead-in "zawarte w dniu", a space, " r." and " pomiędzy:". Once a value
            // exists, both suffixes are dropped, which is the opposite of the " r." rule at 93,
            // where the suffix appears only when a value exists.
            IParagraphRange doc = new ParagraphRange();
            doc.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.charactersIfTextNotExists, "zawarte w dniu"));
            doc.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.characters, " "));
            doc.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.elemText));
            doc.AddParElem(new ParagraphElement("data_dokumentu", ParagraphElementType.ParElemType.textBeforeAttributeValuePlusAttributeValue));
            doc.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.charactersIfValueNotExists, " r."));
            doc.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.charactersIfValueNotExists, " pomiędzy:"));

            el.DocDisplayValue.Add(doc);

            doc = new ParagraphRange();
            doc.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.elemText));
            el.TreeDisplayValue = doc;

            docType.AddStructureElement(el);
        }

        /// <summary>
        /// Builds "dataZawarciaPomiedzyZeStrona" from the dataZawarciaPomiedzyZestrona pattern.
        /// Unlike the two preceding methods, it sets neither WithoutFormatting nor an alignment.
        /// </summary>
        public static void DataZawarciaPomiedzy_Strona(DocumentGroup docType)
        {
            StructureElement el = new StructureElement("dataZawarciaPomiedzyZeStrona", "data zawarcia pomiędzy", docType);
            el.ElemType = StructureElement.StructureElementType.attr;
            el.SemanticError = false;

            IRegExAttribute attr = new RegExAttribute("data_dokumentu", new PartOfAttributeValue(PartOfAttributeValue.PartOfAttributeValueType.attr));
            attr.CreateField = true;
            el.AddRegEx(new RegularExpression(dataZawarciaPomiedzyZestrona, attr));

            el.FormattingOnlyIfCreatedAsNextEnter = true;

            el.MainRootElement = true;

            // Neither follow-up has a condition, so stronaPorozumienia (child kind) and
            // stronaPorozumieniaPustaLinia (newElement kind) are offered for every document type,
            // both at Levels.low.
            INextElement next = new NextElement(NextElement.NextElementType.newElement_childOfRenumberingGroupStructureElem,
                "stronaPorozumienia", StructureElement.Levels.low, StructureElement.CountingTypes.newValue, false);

            el.AddNextElement(next);

            next = new NextElement(NextElement.NextElementType.newElement,
                "stronaPorozumieniaPustaLinia", StructureElement.Levels.low, StructureElement.CountingTypes.newValue, false);

            el.AddNextElement(next);

            el.SpaceBefore = 12;
            el.SpaceAfter = 12;

            el.NumberingType = StructureElement.NumberingTypes.BrakNumerowania;

            // Both views show only the element text; the document range uses the same
            // RangeFormat(true, false) as dataZawarcia.
            IParagraphRange doc = new ParagraphRange();
            doc.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.elemText));
            doc.Format = new RangeFormat(true, false);
            el.DocDisplayValue.Add(doc);

            doc = new ParagraphRange();
            doc.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.elemText));
            el.TreeDisplayValue = doc;

            docType.AddStructureElement(el);
        }
    }
}

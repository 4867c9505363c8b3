/*
 * Each public method builds one StructureElement for the DocumentGroup it receives, then
 * configures it and registers it with AddStructureElement. Configuration covers matching patterns,
 * formatting flags, paragraph spacing, display ranges and a list of NextElement rules. The
 * elements refer to one another only through symbol strings, so these must match the symbols used
 * in the constructors. For example, "zalacznik_dataDokumentu" appears both as a successor of the
 * issuing-body element and as the base symbol of the regulation-subject element.
 * GetParagraphsElements touches no group and only returns a newly built rule list.
 */
using Solmeren.Recognition.LegalBasis;
using LegislatorWord.DocTree.Logic;
using LegislatorWord.DocTree.Logic.Paragraph;
using System.Collections.Generic;

namespace LegislatorWord.Document.Main
{
    public static partial class TestUtils
    {
        /// <summary>
        /// Tworzy załącznik do załącznika
        /// </summary>
        /// <param name="docType">Grupa dokumentów</param>
        public static void ZalacznikZalacznika(DocumentGroup docType)
        {
            // The first constructor argument is the symbol that other elements use to point at
            // this one, such as the "zalacznik_zalacznika" target in TrescMetrykowaZalacznikowa.
            // The second argument is a readable label.
            var zalacznikZalacznika = new StructureElement("zalacznik_zalacznika", "zalacznik zalacznika", docType);
            zalacznikZalacznika.ElemType = StructureElement.StructureElementType.attr;
            // Arabic-digit numbering applies, and CanBePrim is also enabled for this element.
            zalacznikZalacznika.NumberingType = StructureElement.NumberingTypes.CyfraArabska;
            zalacznikZalacznika.CanBePrim = true;
            // The three flags below limit when formatting is applied. Formatting is skipped unless
            // the element was created as a next-enter element, and also when a syntactic error is
            // present.
            zalacznikZalacznika.FormattingOnlyIfCreatedAsNextEnter = true;
            zalacznikZalacznika.WithoutFormatting = true;
            zalacznikZalacznika.NotFormatIfSyntacticError = true;
            // The global pattern allows optional leading whitespace, then "za", then either "l" or
            // "ł", then either "a" or "ą", then "cznik", then any text. So both "zalacznik" and
            // "załącznik" satisfy it, each followed by anything.
            zalacznikZalacznika.GlobalRegularExpr = new RegularExpression("\\s*za[lł][aą]cznik.*");

            // The captured attribute is named "zalacznik_do_typDokumentu". The same name is passed
            // as the last symbol argument to the parent lookup below, which ties the matched text
            // to a parent element.
            IRegExAttribute attribXX = new RegExAttribute("zalacznik_do_typDokumentu", new PartOfAttributeValue(PartOfAttributeValue.PartOfAttributeValueType.attr));

            // The suffix ")$" is appended to a shared pattern, so that pattern must leave a group
            // open for it to close. The "$" anchors the match at the end of the text.
            zalacznikZalacznika.AddRegEx(new RegularExpression(zalacznikZalacznikaZTypemDokumentu + ")$", attribXX));

            // The parent is searched for as an element to find, using the symbols
            // "zalacznik_tytul" and "zalacznik_typDokumentu" and the attribute captured above. The
            // attribute values are compared with the "similar" comparison type rather than by
            // exact equality.
            IParentObject parentObjectX = new ParentObject(ParentObject.ParentObjectType.elemToFind, "zalacznik_tytul", "zalacznik_typDokumentu", "zalacznik_do_typDokumentu", ParentObject.AttributeComparisonType.similar);
            zalacznikZalacznika.ParentObject = parentObjectX;

            // A second shared pattern gets the same ")$" suffix. Unlike the first, it captures no
            // attribute and passes false.
            zalacznikZalacznika.AddRegEx(new RegularExpression(zalacznikZalacznikaZTypemDokumentu2 + ")$", false));

            // This element is declared a child element of the "zalacznik" symbol.
            zalacznikZalacznika.ChildElemOfElemSymbol = "zalacznik";
            zalacznikZalacznika.Paragraph_Alignment = new Paragraph_Alignment(Paragraph_Alignment.AlignmentType.left);
            zalacznikZalacznika.Paragraph_LeftIndent = new Paragraph_Indent();

            List<IParagraphElement> parElemsX = new List<IParagraphElement>();
            parElemsX.Add(new ParagraphElement(ParagraphElementType.ParElemType.elemDisplaySymbol));

            // Successor rules follow. They are another "zalacznik" at level zero counted with
            // plus, and a repeat of this same element with a new counter value. They also include
            // "uzasadnienie" one level up, which is the only rule here built with the extra true
            // argument.
            INextElement nextElemZ = new NextElement(NextElement.NextElementType.newElement, "zalacznik", StructureElement.Levels.zero, StructureElement.CountingTypes.plus, false);
            zalacznikZalacznika.AddNextElement(nextElemZ);

            zalacznikZalacznika.AddNextElement(new NextElement(NextElement.NextElementType.sameElement, StructureElement.Levels.zero, StructureElement.CountingTypes.newValue, false));
            zalacznikZalacznika.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "uzasadnienie", StructureElement.Levels.up, true, StructureElement.CountingTypes.newValue, false));

            // A next-enter rule moves to "zalacznik" at the low level.
            INextElement nextElemX = new NextElement(NextElement.NextElementType.nextEnterElementOfElem, "zalacznik", StructureElement.Levels.low, StructureElement.CountingTypes.plus, false);
            zalacznikZalacznika.AddNextElement(nextElemX);

            zalacznikZalacznika.SpaceBefore = 12.0f;
            // The display symbol ends in a space. Whatever is placed after it in a display range
            // is therefore separated from the word.
            zalacznikZalacznika.DisplaySymbol = "Załącznik ";

            // In the document, this element is shown as its display symbol alone.
            IParagraphRange docDisplayValueX = new ParagraphRange();
            docDisplayValueX.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.elemDisplaySymbol));
            zalacznikZalacznika.DocDisplayValue.Add(docDisplayValueX);

            // In the tree, the label is composed of four parts in order: the element value, the
            // first attribute, the literal " do ", and the second element value.
            docDisplayValueX = new ParagraphRange();
            docDisplayValueX.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.elemValue));
            docDisplayValueX.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.attr1));
            docDisplayValueX.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.characters, " do "));
            docDisplayValueX.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.elemValue2));
            zalacznikZalacznika.TreeDisplayValue = docDisplayValueX;
            // Registration comes last, so the group receives the fully configured element.
            docType.AddStructureElement(zalacznikZalacznika);
        }
        /// <summary>
        /// Tworzy element zalacznik - organ wydający załącznik
        /// </summary>
        /// <param name="docType">Grupa dokumentów</param>
        public static void ZalacznikOrganWydajacy(DocumentGroup docType)
        {
            // The element is marked as an attribute and flagged as the attachment's legislative
            // body.
            StructureElement zalacznikOrganWydajacy = new StructureElement("zalacznik_organWydajacy", "zalacznik-organ wydajacy", docType);

            zalacznikOrganWydajacy.ElemType = StructureElement.StructureElementType.attr;
            zalacznikOrganWydajacy.AttachmentLegislativeBody = true;
            zalacznikOrganWydajacy.FormattingOnlyIfCreatedAsNextEnter = true;
            zalacznikOrganWydajacy.WithoutFormatting = true;
            zalacznikOrganWydajacy.NotFormatIfSyntacticError = true;
            // Matching relies only on the shared organWydajacyZalacznik pattern. Unlike
            // ZalacznikZalacznika, this element has no global pattern.
            zalacznikOrganWydajacy.AddRegEx(new RegularExpression(organWydajacyZalacznik));

            zalacznikOrganWydajacy.Paragraph_Alignment = new Paragraph_Alignment(Paragraph_Alignment.AlignmentType.left);
            zalacznikOrganWydajacy.Paragraph_LeftIndent = new Paragraph_Indent();
            // Formatting is also skipped when the parent element has a syntactic error.
            zalacznikOrganWydajacy.NotFormatIfSyntacticErrorOfParent = true;
            // The left indent is taken from the parent's left indent rather than from a fixed
            // value.
            zalacznikOrganWydajacy.Paragraph_LeftIndent.AddTextTypeIndent(new TextType_Indent(TextType_Indent.TextType.ParentLeftIndent));

            // This successor rule leads to "zalacznik_dataDokumentu" and passes true as its last
            // argument. It is guarded by the condition added next.
            INextElement nextElemt = new NextElement(NextElement.NextElementType.newElement, "zalacznik_dataDokumentu", StructureElement.Levels.zero, StructureElement.CountingTypes.plus, true);
            // The condition holds only for the six document types listed. A document type outside
            // this list does not satisfy this rule, though the unconditional next-enter rule below
            // still targets the same date element.
            nextElemt.AddCondition(new Condition(Condition.ConditionType.isDocumentType, new List<string>() { "UCHWAŁA", "ROZSTRZYG_NADZ", "ZARZĄDZENIE", "ROZPORZĄDZENIE", "OBWIESZCZENIE", "POSTANOWIENIE" }));

            zalacznikOrganWydajacy.AddNextElement(nextElemt);
            // The element may repeat itself with a new counter value.
            zalacznikOrganWydajacy.AddNextElement(new NextElement(NextElement.NextElementType.sameElement, StructureElement.Levels.zero, StructureElement.CountingTypes.newValue, false));

            // The date element is reached again through a next-enter rule that also covers the
            // base elements of this element, and this rule has no document-type condition.
            INextElement nextElem = new NextElement(NextElement.NextElementType.nextEnterElementOfElemAndBaseElemsOfElem, "zalacznik_dataDokumentu", StructureElement.Levels.zero, StructureElement.CountingTypes.plus, false);
            zalacznikOrganWydajacy.AddNextElement(nextElem);

            zalacznikOrganWydajacy.SpaceBefore = 9.0f;
            zalacznikOrganWydajacy.SpaceAfter = 9.0f;
            zalacznikOrganWydajacy.DisplaySymbol = "organ wydający";

            IParagraphRange docDisplayValue = new ParagraphRange();
            docDisplayValue.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.attr1));
            // The attribute "organ_wydajacy" is shown with a null text before and a null text
            // after, in the mode that combines the text before the attribute with its value.
            IParagraphElement parElem = new ParagraphElement("organ_wydajacy", null, null, ParagraphElementType.ParElemType.textBeforeAttributeValuePlusAttributeValue);
            docDisplayValue.AddParElem(parElem);
            docDisplayValue.Format = new RangeFormat(false, false);
            // The whole document range is rendered in upper case.
            docDisplayValue.Format.UpperCase = RangeFormat.UpperCaseType.all;
            zalacznikOrganWydajacy.DocDisplayValue.Add(docDisplayValue);

            docDisplayValue = new ParagraphRange();
            // The tree label shows only the element value.
            docDisplayValue.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.elemValue));
            zalacznikOrganWydajacy.TreeDisplayValue = docDisplayValue;

            docType.AddStructureElement(zalacznikOrganWydajacy);
        }
        /// <summary>
        /// Tworzy element zalacznik - tresc metrykowa
        /// </summary>
        /// <param name="docType">Grupa dokumentów</param>
        public static void TrescMetrykowaZalacznikowa(DocumentGroup docType)
        {
            StructureElement trescMetrykowaZalacznik = new StructureElement("trescMetrykowaZalacznika", "treść metrykowa załącznika", docType);

            // This element holds a simple value and has semantic errors disabled.
            trescMetrykowaZalacznik.ElemType = StructureElement.StructureElementType.value_simple;
            trescMetrykowaZalacznik.SemanticError = false;
            trescMetrykowaZalacznik.WithoutFormatting = true;
            // Any line is accepted through the shared dowolnyTekst pattern.
            RegularExpression regExXYZ = new RegularExpression(dowolnyTekst);
            trescMetrykowaZalacznik.AddRegEx(regExXYZ);

            // Rules that move one level up follow. They lead to "zalacznik",
            // "zalacznik_zalacznika" and "zaczniki_zalacznika" with plus counting, and to
            // "uzasadnienie" with the extra true argument and a new counter value.
            INextElement nextElemZ = new NextElement(NextElement.NextElementType.newElement, "zalacznik", StructureElement.Levels.up, StructureElement.CountingTypes.plus, false);
            trescMetrykowaZalacznik.AddNextElement(nextElemZ);
            nextElemZ = new NextElement(NextElement.NextElementType.newElement, "zalacznik_zalacznika", StructureElement.Levels.up, StructureElement.CountingTypes.plus, false);
            trescMetrykowaZalacznik.AddNextElement(nextElemZ);
            nextElemZ = new NextElement(NextElement.NextElementType.newElement, "zalaczniki_zalacznika", StructureElement.Levels.up, StructureElement.CountingTypes.plus, false);
            trescMetrykowaZalacznik.AddNextElement(nextElemZ);
            trescMetrykowaZalacznik.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "uzasadnienie", StructureElement.Levels.up, true, StructureElement.CountingTypes.newValue, false));


            // Rules at the same level follow. They lead to the paragraph title, the title, the
            // document date and the issuing body of the attachment, and then to a repeat of this
            // element.
            INextElement nextElem = new NextElement(NextElement.NextElementType.newElement, "zalacznik_tytulParagrafowy", StructureElement.Levels.zero, StructureElement.CountingTypes.plus, false);
            trescMetrykowaZalacznik.AddNextElement(nextElem);

            nextElem = new NextElement(NextElement.NextElementType.newElement, "zalacznik_tytul", StructureElement.Levels.zero, StructureElement.CountingTypes.plus, false);
            trescMetrykowaZalacznik.AddNextElement(nextElem);

            nextElem = new NextElement(NextElement.NextElementType.newElement, "zalacznik_dataDokumentu", StructureElement.Levels.zero, StructureElement.CountingTypes.plus, false);
            trescMetrykowaZalacznik.AddNextElement(nextElem);

            nextElem = new NextElement(NextElement.NextElementType.newElement, "zalacznik_organWydajacy", StructureElement.Levels.zero, StructureElement.CountingTypes.plus, false);
            trescMetrykowaZalacznik.AddNextElement(nextElem);

            trescMetrykowaZalacznik.AddNextElement(new NextElement(NextElement.NextElementType.sameElement, StructureElement.Levels.zero, StructureElement.CountingTypes.newValue, false));

            // Equal spacing of 12 points is set before and after, larger than the 9 points used by
            // the date and issuing-body elements.
            trescMetrykowaZalacznik.SpaceBefore = 12.0f;
            trescMetrykowaZalacznik.SpaceAfter = 12.0f;
            trescMetrykowaZalacznik.DisplaySymbol = "treść metrykowa";

            IParagraphRange docDisplayValue = new ParagraphRange();
            docDisplayValue = new ParagraphRange();
            // Only a tree display value is set. The DocDisplayValue list receives no range from
            // this method.
            docDisplayValue.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.elemValue));
            trescMetrykowaZalacznik.TreeDisplayValue = docDisplayValue;

            docType.AddStructureElement(trescMetrykowaZalacznik);
        }

        /// <summary>
        /// Tworzy element zalacznik - data dokumentu
        /// </summary>
        /// <param name="docType">Grupa dokumentów</param>
        public static void ZalacznikDataDokumentu(DocumentGroup docType)
        {
            var zalacznikDataDokumentu = new StructureElement("zalacznik_dataDokumentu", "zalacznik - data dokumentu", docType);

            // The date is an attribute element with semantic errors disabled. It is flagged as the
            // attachment's document date.
            zalacznikDataDokumentu.ElemType = StructureElement.StructureElementType.attr;
            zalacznikDataDokumentu.SemanticError = false;
            zalacznikDataDokumentu.AttachmentDocumentDate = true;
            zalacznikDataDokumentu.FormattingOnlyIfCreatedAsNextEnter = true;
            zalacznikDataDokumentu.WithoutFormatting = true;
            zalacznikDataDokumentu.NotFormatIfSyntacticError = true;
            zalacznikDataDokumentu.AddRegEx(new RegularExpression(dataDokumentuZalacznik));
            zalacznikDataDokumentu.Paragraph_Alignment = new Paragraph_Alignment(Paragraph_Alignment.AlignmentType.left);
            zalacznikDataDokumentu.Paragraph_LeftIndent = new Paragraph_Indent();
            zalacznikDataDokumentu.NotFormatIfSyntacticErrorOfParent = true;
            // As with the issuing body, the left indent follows the parent. Formatting is also
            // skipped on parent syntactic errors.
            zalacznikDataDokumentu.Paragraph_LeftIndent.AddTextTypeIndent(new TextType_Indent(TextType_Indent.TextType.ParentLeftIndent));

            // Six successor rules follow, all at level zero with plus counting. Only the
            // "zalacznikBinarny" and "zalacznik_tytul" rules pass true as their last argument.
            INextElement nextElem = new NextElement(NextElement.NextElementType.newElement, "zalacznikPustaLiniaPoZalaczniku", StructureElement.Levels.zero, StructureElement.CountingTypes.plus, false);
            zalacznikDataDokumentu.AddNextElement(nextElem);

            nextElem = new NextElement(NextElement.NextElementType.newElement, "zalacznikBinarny", StructureElement.Levels.zero, StructureElement.CountingTypes.plus, true);
            zalacznikDataDokumentu.AddNextElement(nextElem);

            nextElem = new NextElement(NextElement.NextElementType.newElement, "zalacznik_tytulParagrafowy", StructureElement.Levels.zero, StructureElement.CountingTypes.plus, false);
            zalacznikDataDokumentu.AddNextElement(nextElem);

            nextElem = new NextElement(NextElement.NextElementType.newElement, "zalacznik_tytul", StructureElement.Levels.zero, StructureElement.CountingTypes.plus, true);
            zalacznikDataDokumentu.AddNextElement(nextElem);

            // This rule points to the element created by ZalacznikPrzedmiotRegulacji. That element
            // in turn names this date element as its base next-enter symbol.
            nextElem = new NextElement(NextElement.NextElementType.newElement, "zalacznik_przedmiotRegulacji", StructureElement.Levels.zero, StructureElement.CountingTypes.plus, false);
            zalacznikDataDokumentu.AddNextElement(nextElem);

            // This rule points to the element created by TrescMetrykowaZalacznikowa, which lists
            // this date element among its own successors.
            nextElem = new NextElement(NextElement.NextElementType.newElement, "trescMetrykowaZalacznika", StructureElement.Levels.zero, StructureElement.CountingTypes.plus, false);
            zalacznikDataDokumentu.AddNextElement(nextElem);

            zalacznikDataDokumentu.SpaceBefore = 9.0f;
            zalacznikDataDokumentu.SpaceAfter = 9.0f;
            zalacznikDataDokumentu.DisplaySymbol = "z dnia";

            IParagraphRange docDisplayValue = new ParagraphRange();
            docDisplayValue.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.elemValue));
            // The "data_dokumentu" attribute gets " " as the text before it and " r." as the text
            // after it. Its mode is the variant applied when the value does not exist.
            IParagraphElement parElem = new ParagraphElement("data_dokumentu", " ", null, ParagraphElementType.ParElemType.textBeforeAttributeValuePlusAttributeValueIfValueNotExists);
            parElem.TextAfterAttribute = " r.";
            docDisplayValue.AddParElem(parElem);
            docDisplayValue.Format = new RangeFormat(false, false);
            zalacznikDataDokumentu.DocDisplayValue.Add(docDisplayValue);

            docDisplayValue = new ParagraphRange();
            docDisplayValue.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.elemValue));
            // In the tree label, the space between the element value and the first attribute is
            // emitted only when a value exists. An element without a value therefore does not
            // start with a stray space.
            docDisplayValue.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.charactersIfValueExists, " "));
            docDisplayValue.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.attr1));
            zalacznikDataDokumentu.TreeDisplayValue = docDisplayValue;

            docType.AddStructureElement(zalacznikDataDokumentu);
        }
        /// <summary>
        /// Tworzy element zalacznik - przedmiot regulacji
        /// </summary>
        /// <param name="docType">Grupa dokumentów</param>
        public static void ZalacznikPrzedmiotRegulacji(DocumentGroup docType)
        {
            var zalacznikPrzedmiotRegulacji = new StructureElement("zalacznik_przedmiotRegulacji", "załącznik - przedmiot regulacji", docType);

            zalacznikPrzedmiotRegulacji.SemanticError = false;
            zalacznikPrzedmiotRegulacji.ElemType = StructureElement.StructureElementType.value_simple;

            // No NextElement rules are added here. Instead, the base next-enter symbol links this
            // element to the date element.
            zalacznikPrzedmiotRegulacji.BaseNextEnterElementSymbol = "zalacznik_dataDokumentu";
            // Unlike the other elements in this file, this one is centred.
            zalacznikPrzedmiotRegulacji.Paragraph_Alignment = new Paragraph_Alignment(Paragraph_Alignment.AlignmentType.center);
            zalacznikPrzedmiotRegulacji.AddRegEx(new RegularExpression(przedmiotRegulacji));

            zalacznikPrzedmiotRegulacji.SpaceBefore = 9.0f;
            zalacznikPrzedmiotRegulacji.SpaceAfter = 9.0f;
            zalacznikPrzedmiotRegulacji.DisplaySymbol = "przedmiot regulacji";

            IParagraphRange docDisplayValue = new ParagraphRange();

            // Spacing from the shared documentTypeSpacing value goes into the paragraph format. It
            // is not attached to a display range.
            IRangeFormat rangeFormat = new RangeFormat(false, false);
            rangeFormat.Spacing = documentTypeSpacing;
            zalacznikPrzedmiotRegulacji.FormatOfParagraph = rangeFormat;

            docDisplayValue = new ParagraphRange();
            docDisplayValue.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.elemValue));
            // The tree label shows only the element value, and no document display range is added.
            zalacznikPrzedmiotRegulacji.TreeDisplayValue = docDisplayValue;

            docType.AddStructureElement(zalacznikPrzedmiotRegulacji);
        }

        /// <summary>
        /// Zwraca wszystkie paragrafowe elementy strukturalne
        /// </summary>
        /// <returns></returns>
        public static List<INextElement> GetParagraphsElements()
        {
            // Each call builds a new list with new NextElement instances. A caller can therefore
            // change the result without affecting other callers.
            var nextElements = new List<INextElement>();
            // Fourteen rules are built, and every one has the same shape: a newElement type, level
            // zero, plus counting and false. They differ only in the target symbol.
            var elem = new NextElement(NextElement.NextElementType.newElement, "obwieszczenie_ustep_pierwszy_dwukropek", StructureElement.Levels.zero, StructureElement.CountingTypes.plus, false);
            nextElements.Add(elem);

            elem = new NextElement(NextElement.NextElementType.newElement, "ustep_pierwszy_kropka", StructureElement.Levels.zero, StructureElement.CountingTypes.plus, false);
            nextElements.Add(elem);
            
            elem = new NextElement(NextElement.NextElementType.newElement, "ustep_pierwszy_dwukropek", StructureElement.Levels.zero, StructureElement.CountingTypes.plus, false);
            nextElements.Add(elem);
            
            elem = new NextElement(NextElement.NextElementType.newElement, "czesc", StructureElement.Levels.zero, StructureElement.CountingTypes.plus, false);
            nextElements.Add(elem);
            
            elem = new NextElement(NextElement.NextElementType.newElement, "ksiega", StructureElement.Levels.zero, StructureElement.CountingTypes.plus, false);
            nextElements.Add(elem);
            
            elem = new NextElement(NextElement.NextElementType.newElement, "tytul", StructureElement.Levels.zero, StructureElement.CountingTypes.plus, false);
            nextElements.Add(elem);
            
            elem = new NextElement(NextElement.NextElementType.newElement, "dzial", StructureElement.Levels.zero, StructureElement.CountingTypes.plus, false);
            nextElements.Add(elem);
            
            elem = new NextElement(NextElement.NextElementType.newElement, "rozdzial", StructureElement.Levels.zero, StructureElement.CountingTypes.plus, false);
            nextElements.Add(elem);
            
            elem = new NextElement(NextElement.NextElementType.newElement, "oddzial", StructureElement.Levels.zero, StructureElement.CountingTypes.plus, false);
            nextElements.Add(elem);
            
            elem = new NextElement(NextElement.NextElementType.newElement, "cyfraRzymskaWyzszegoRzedu", StructureElement.Levels.zero, StructureElement.CountingTypes.plus, false);
            nextElements.Add(elem);
            
            elem = new NextElement(NextElement.NextElementType.newElement, "wielkaLiteraWyzszegoRzedu", StructureElement.Levels.zero, StructureElement.CountingTypes.plus, false);
            nextElements.Add(elem);
            
            elem = new NextElement(NextElement.NextElementType.newElement, "par", StructureElement.Levels.zero, StructureElement.CountingTypes.plus, false);
            nextElements.Add(elem);
            
            elem = new NextElement(NextElement.NextElementType.newElement, "art", StructureElement.Levels.zero, StructureElement.CountingTypes.plus, false);
            nextElements.Add(elem);

            // The last target is "zalacznikParagrafowyPustaLinia"; the rules appear in the list in
            // the order they are added.
            elem = new NextElement(NextElement.NextElementType.newElement, "zalacznikParagrafowyPustaLinia", StructureElement.Levels.zero, StructureElement.CountingTypes.plus, false);
            nextElements.Add(elem);

            return nextElements;
        }
    }
}

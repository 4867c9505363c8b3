using System;
using System.Collections.Generic;
using LegislatorWord.DocTree.Logic;
using LegislatorWord.DocTree.Logic.Paragraph;

namespace LegislatorWord.Document.Main
{
    public static partial class TestUtils
    {
        /// <summary>
        /// Defines the root "zalacznik" element, the heading paragraph of an attachment, and adds
        /// it to docType; the method keeps no state and returns nothing, so calling it twice adds a
        /// second definition with the same symbol.
        /// </summary>
        public static void Zalacznik(DocumentGroup docType) 
        {
            StructureElement particle = new StructureElement("zalacznik", "zalacznik", docType);
            particle.ElemType = StructureElement.StructureElementType.value_simple;
            // RootElement is set only here, not for zalacznik_typDokumentu, so the heading is the
            // element that opens an attachment in the structure.
            particle.RootElement = true;
            particle.NumberingType = StructureElement.NumberingTypes.CyfraArabska;
            particle.CanBePrim = true;
            particle.FormattingOnlyIfCreatedAsNextEnter = true;
            particle.WithoutFormatting = true;
            particle.NotFormatIfSyntacticError = true;
            // The heading carries the full attachment number, while the type line below uses
            // AttachmentDocumentNr_OnlyDocType instead.
            particle.AttachmentDocumentNr = true;

            // The global pattern accepts optional leading whitespace and both the plain and the
            // Polish spelling of the word, since [lł] and [aą] allow either letter, e.g.
            // "zalacznik" or "Załącznik"-style text after the first character.
            particle.GlobalRegularExpr = new RegularExpression("\\s*za[lł][aą]cznik.*");
            // Each typed pattern joins the shared heading prefix with a type-specific suffix and
            // tags a match with that type's symbol, which the display templates later read back;
            // umowaPartnerstwa is added before the shorter umowa suffix.
            particle.AddRegEx(new RegularExpression(zalacznikZTypemDokumentu + z_ustawa1, ustawaSmb));
            particle.AddRegEx(new RegularExpression(zalacznikZTypemDokumentu + z_uchwala1, uchwalaSmb));
            particle.AddRegEx(new RegularExpression(zalacznikZTypemDokumentu + z_rozstrzygniecieNadzorcze1, rozstrzygniecieSmb));
            particle.AddRegEx(new RegularExpression(zalacznikZTypemDokumentu + z_zarzadzenie1, zarzadzenieSmb));
            particle.AddRegEx(new RegularExpression(zalacznikZTypemDokumentu + z_rozporzadzenie1, rozporzadzenieSmb));
            particle.AddRegEx(new RegularExpression(zalacznikZTypemDokumentu + z_obwieszczenie1, obwieszczenieSmb));
            particle.AddRegEx(new RegularExpression(zalacznikZTypemDokumentu + z_decyzja1, decyzjaSmb));
            particle.AddRegEx(new RegularExpression(zalacznikZTypemDokumentu + z_porozumienie1, porozumienieSmb));
            particle.AddRegEx(new RegularExpression(zalacznikZTypemDokumentu + z_postanowienie1, postanowienieSmb));
            particle.AddRegEx(new RegularExpression(zalacznikZTypemDokumentu + z_aneks1, aneksSmb));
            particle.AddRegEx(new RegularExpression(zalacznikZTypemDokumentu + z_komunikat1, komunikatSmb));
            particle.AddRegEx(new RegularExpression(zalacznikZTypemDokumentu + z_wyrok1, wyrokSmb));
            particle.AddRegEx(new RegularExpression(zalacznikZTypemDokumentu + z_ogloszenie1, ogloszenieSmb));
            particle.AddRegEx(new RegularExpression(zalacznikZTypemDokumentu + z_sprawozdanie1, sprawozdanieSmb));
            particle.AddRegEx(new RegularExpression(zalacznikZTypemDokumentu + z_informacja1, informacjaSmb));
            particle.AddRegEx(new RegularExpression(zalacznikZTypemDokumentu + z_umowaPartnerstwa1, umowaPartnerstwaSmb));
            particle.AddRegEx(new RegularExpression(zalacznikZTypemDokumentu + z_umowa1, umowaSmb));
            // The untyped heading pattern is added last and carries no symbol, so a heading with
            // no recognisable document type gets no type symbol.
            particle.AddRegEx(new RegularExpression(zalacznik));

            particle.Paragraph_Alignment = new Paragraph_Alignment(Paragraph_Alignment.AlignmentType.center);
            particle.Paragraph_LeftIndent = new Paragraph_Indent();

            // Builds four lines of text for the parent left indent. Line one is the parent value
            // plus the child value. Line two is the organ_wydajacy attribute. Line three is "z
            // dnia " before data_dokumentu followed by " r.", so a date value X reads "z dnia X
            // r.". Line four is the zalacznik_typDokumentu attribute.
            List<IParagraphElement> tekstZalacznika = new List<IParagraphElement>();
            tekstZalacznika.Add(new ParagraphElement(ParagraphElementType.ParElemType.elemParentValue));
            tekstZalacznika.Add(new ParagraphElement(ParagraphElementType.ParElemType.elemChildValue));
            List<List<IParagraphElement>> list = new List<List<IParagraphElement>>();
            list.Add(tekstZalacznika);
            // The same variable is reused for each line after the previous list has been added to
            // the outer list, so the earlier lines are not overwritten.
            tekstZalacznika = new List<IParagraphElement>();
            IParagraphElement temp = new ParagraphElement("organ_wydajacy", "", "", ParagraphElementType.ParElemType.textBeforeAttributeValuePlusAttributeValue);
            tekstZalacznika.Add(temp);
            list.Add(tekstZalacznika);
            tekstZalacznika = new List<IParagraphElement>();
            tekstZalacznika.Add(new ParagraphElement("data_dokumentu", "z dnia ", "", ParagraphElementType.ParElemType.textBeforeAttributeValuePlusAttributeValue));
            tekstZalacznika.Add(new ParagraphElement(ParagraphElementType.ParElemType.characters, " r."));
            list.Add(tekstZalacznika);
            tekstZalacznika = new List<IParagraphElement>();
            tekstZalacznika.Add(new ParagraphElement("zalacznik_typDokumentu", "", "", ParagraphElementType.ParElemType.textBeforeAttributeValuePlusAttributeValue));
            list.Add(tekstZalacznika);

            // The four-line list is attached as TextsOfIndent of a ParentLeftIndent text type and
            // then added to the heading's left indent.
            ITextType_Indent indent = new TextType_Indent(TextType_Indent.TextType.ParentLeftIndent, false);
            indent.TextsOfIndent = list;
            particle.Paragraph_LeftIndent.AddTextTypeIndent(indent);
            // For the seven listed document types the group of type, issuing body, date and title
            // elements is offered as a next step; the USTAWA candidate below offers only date and
            // title.
            INextElement nextElement = new NextElement(new List<String>() { "zalacznik_typDokumentu", "zalacznik_organWydajacy", "zalacznik_dataDokumentu", "zalacznik_tytul" });
            nextElement.AddCondition(new Condition(Condition.ConditionType.isDocumentType, new List<String>() { "UCHWAŁA", "ROZSTRZYG_NADZ", "ZARZĄDZENIE", "ROZPORZĄDZENIE", "OBWIESZCZENIE", "POSTANOWIENIE", "POROZUMIENIE" }));
            particle.AddNextElement(nextElement);
            nextElement = new NextElement(new List<String>() { "zalacznik_dataDokumentu", "zalacznik_tytul" });
            nextElement.AddCondition(new Condition(Condition.ConditionType.isDocumentType, new List<String>() { "USTAWA" }));
            particle.AddNextElement(nextElement);

            // The remaining candidates create a new element one level lower with a fresh counter
            // value (CountingTypes.newValue).
            nextElement = new NextElement(NextElement.NextElementType.newElement, "zalacznikPustaLiniaPoZalaczniku", StructureElement.Levels.low, StructureElement.CountingTypes.newValue, false);
            particle.AddNextElement(nextElement);

            nextElement = new NextElement(NextElement.NextElementType.newElement, "zalacznik_organWydajacy", StructureElement.Levels.low, StructureElement.CountingTypes.newValue, false);
            // The issuing-body candidate lists six types, without POROZUMIENIE, which the group at
            // the top does include.
            nextElement.AddCondition(new Condition(Condition.ConditionType.isDocumentType, new List<String>() { "UCHWAŁA", "ROZSTRZYG_NADZ", "ZARZĄDZENIE", "ROZPORZĄDZENIE", "OBWIESZCZENIE", "POSTANOWIENIE" }));
            particle.AddNextElement(nextElement);
            nextElement = new NextElement(NextElement.NextElementType.newElement, "zalacznik_dataDokumentu", StructureElement.Levels.low, StructureElement.CountingTypes.newValue, false);
            particle.AddNextElement(nextElement);
            nextElement = new NextElement(NextElement.NextElementType.newElement, "zalacznik_typDokumentu", StructureElement.Levels.low, StructureElement.CountingTypes.newValue, false);
            particle.AddNextElement(nextElement);

            // The only same-element candidate stays at level zero with CountingTypes.plus rather
            // than newValue, so a following attachment continues this numbering instead of
            // starting its own.
            particle.AddNextElement(new NextElement(NextElement.NextElementType.sameElement, StructureElement.Levels.zero, StructureElement.CountingTypes.plus, false));
            nextElement = new NextElement(NextElement.NextElementType.newElement, "zalacznikBinarny", StructureElement.Levels.low, StructureElement.CountingTypes.newValue, false);
            particle.AddNextElement(nextElement);
            // uzasadnienie is offered at level zero and is the only candidate built with the extra
            // boolean argument true.
            particle.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "uzasadnienie", StructureElement.Levels.zero,true, StructureElement.CountingTypes.newValue, false));

            nextElement = new NextElement(NextElement.NextElementType.newElement, "zalacznik_tytulParagrafowy", StructureElement.Levels.low, StructureElement.CountingTypes.newValue, false);
            particle.AddNextElement(nextElement);
            nextElement = new NextElement(NextElement.NextElementType.newElement, "zalacznik_tytul", StructureElement.Levels.low, StructureElement.CountingTypes.newValue, false);
            particle.AddNextElement(nextElement);

            nextElement = new NextElement(NextElement.NextElementType.newElement, "trescMetrykowaZalacznika", StructureElement.Levels.low, StructureElement.CountingTypes.newValue, false);
            particle.AddNextElement(nextElement);
            nextElement = new NextElement(NextElement.NextElementType.newElement, "trescZalacznikowa", StructureElement.Levels.low, StructureElement.CountingTypes.newValue, false);
            particle.AddNextElement(nextElement);

            // The heading gets more space before (12) than the type line (9), and both have 9
            // after.
            particle.SpaceBefore = 12f;
            particle.SpaceAfter = 9f;
            // A next-page section break precedes every heading, so each attachment begins a new
            // section on a new page.
            particle.BreakBefore = LegislatorWord.DocTree.Logic.Paragraph.WordParagraph.BreakType.sectionBreakNextPage;
            particle.DisplaySymbol = "Załącznik ";
            // Document display: "Załącznik " is always written, and "nr", the spaces and the
            // values are conditional. With value "2" and value2 "do uchwały" this yields
            // "Załącznik nr 2 do uchwały", and with no value only "Załącznik " appears.
            IParagraphRange newRange = new ParagraphRange();
            newRange.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.characters, "Załącznik "));
            newRange.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.charactersIfValueExists, "nr"));
            newRange.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.charactersIfValueExists, " "));
            newRange.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.elemValue));
            newRange.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.charactersIfValueExists, " "));
            newRange.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.elemValue2));
            particle.DocDisplayValue.Add(newRange);
            // The tree view shows the element text followed by its value, without the "nr"
            // decoration.
            newRange = new ParagraphRange();
            newRange.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.elemText));
            newRange.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.elemValue));
            particle.TreeDisplayValue = newRange;
            docType.AddStructureElement(particle);
        }

        /// <summary>
        /// Defines the "zalacznik_typDokumentu" element, the line naming the document type the
        /// attachment belongs to, and adds it to docType.
        /// </summary>
        public static void ZalacznikTypDokumentu(DocumentGroup docType) 
        {
            StructureElement particle = new StructureElement("zalacznik_typDokumentu", "zalacznik - typ dokumentu", docType);
            particle.ElemType = StructureElement.StructureElementType.value_simple;
            particle.NumberingType = StructureElement.NumberingTypes.CyfraArabska;
            particle.CanBePrim = true;
            particle.FormattingOnlyIfCreatedAsNextEnter = true;
            particle.WithoutFormatting = true;
            particle.NotFormatIfSyntacticError = true;
            // Only the document-type part of the attachment number is associated with this line.
            particle.AttachmentDocumentNr_OnlyDocType = true;

            // The same type suffixes as in the heading, but joined with the zalacznikTypDokumentu
            // prefix, so they match the standalone type line rather than a full heading.
            particle.AddRegEx(new RegularExpression(zalacznikTypDokumentu + z_ustawa1, ustawaSmb));
            particle.AddRegEx(new RegularExpression(zalacznikTypDokumentu + z_uchwala1, uchwalaSmb));
            particle.AddRegEx(new RegularExpression(zalacznikTypDokumentu + z_rozstrzygniecieNadzorcze1, rozstrzygniecieSmb));
            particle.AddRegEx(new RegularExpression(zalacznikTypDokumentu + z_zarzadzenie1, zarzadzenieSmb));
            particle.AddRegEx(new RegularExpression(zalacznikTypDokumentu + z_rozporzadzenie1, rozporzadzenieSmb));
            particle.AddRegEx(new RegularExpression(zalacznikTypDokumentu + z_obwieszczenie1, obwieszczenieSmb));
            particle.AddRegEx(new RegularExpression(zalacznikTypDokumentu + z_decyzja1, decyzjaSmb));
            particle.AddRegEx(new RegularExpression(zalacznikTypDokumentu + z_porozumienie1, porozumienieSmb));
            particle.AddRegEx(new RegularExpression(zalacznikTypDokumentu + z_postanowienie1, postanowienieSmb));
            particle.AddRegEx(new RegularExpression(zalacznikTypDokumentu + z_aneks1, aneksSmb));
            particle.AddRegEx(new RegularExpression(zalacznikTypDokumentu + z_komunikat1, komunikatSmb));
            particle.AddRegEx(new RegularExpression(zalacznikTypDokumentu + z_wyrok1, wyrokSmb));
            particle.AddRegEx(new RegularExpression(zalacznikTypDokumentu + z_ogloszenie1, ogloszenieSmb));
            particle.AddRegEx(new RegularExpression(zalacznikTypDokumentu + z_sprawozdanie1, sprawozdanieSmb));
            particle.AddRegEx(new RegularExpression(zalacznikTypDokumentu + z_informacja1, informacjaSmb));
            particle.AddRegEx(new RegularExpression(zalacznikTypDokumentu + z_umowaPartnerstwa1, umowaPartnerstwaSmb));
            particle.AddRegEx(new RegularExpression(zalacznikTypDokumentu + z_umowa1, umowaSmb));
            // The last pattern captures the whole zalacznik_do_typDokumentu attribute value, and
            // its ChangePreviousElemTostructElemSymbol is set to zalacznik_zalacznika.
            IRegExAttribute attribute = new RegExAttribute("zalacznik_do_typDokumentu", new PartOfAttributeValue(PartOfAttributeValue.PartOfAttributeValueType.attr));
            RegularExpression regExpr = new RegularExpression(zalacznikZalacznikaTypDokumentu, attribute);
            regExpr.ChangePreviousElemTostructElemSymbol = "zalacznik_zalacznika";
            particle.AddRegEx(regExpr);

            // The parent object searches for a zalacznik_tytul element and compares
            // zalacznik_typDokumentu with zalacznik_do_typDokumentu using similar matching.
            // SetToParent is true, so the element found is set as this element's parent.
            IParentObject parentObject = new ParentObject(ParentObject.ParentObjectType.elemToFind, "zalacznik_tytul", "zalacznik_typDokumentu", "zalacznik_do_typDokumentu", ParentObject.AttributeComparisonType.similar);
            parentObject.SetToParent = true;
            particle.ParentObject = parentObject;

            particle.Paragraph_Alignment = new Paragraph_Alignment(Paragraph_Alignment.AlignmentType.center);
            particle.Paragraph_LeftIndent = new Paragraph_Indent();

            particle.Paragraph_LeftIndent = new Paragraph_Indent();
            // The type line takes its first-line indent from the parent instead of the heading's
            // four-line left-indent texts.
            particle.Paragraph_LeftIndent.AddTextTypeIndent(new TextType_Indent(TextType_Indent.TextType.ParentFirstLineIndent));
            // A new heading (zalacznik or zalacznik_zalacznika) is offered one level up, because
            // the type line sits below its own heading; all other candidates stay at level zero.
            INextElement nextElement = new NextElement(NextElement.NextElementType.newElement, "zalacznik", StructureElement.Levels.up, StructureElement.CountingTypes.newValue, false);
            particle.AddNextElement(nextElement);
            nextElement = new NextElement(NextElement.NextElementType.newElement, "zalacznik_zalacznika", StructureElement.Levels.up, StructureElement.CountingTypes.newValue, false);
            particle.AddNextElement(nextElement);
            nextElement = new NextElement(NextElement.NextElementType.newElement, "zalacznikPustaLiniaPoZalaczniku", StructureElement.Levels.zero, StructureElement.CountingTypes.newValue, false);
            particle.AddNextElement(nextElement);
            // Same six-type condition as the heading's issuing-body candidate. Here there is no
            // grouped candidate and no USTAWA-specific one.
            nextElement = new NextElement(NextElement.NextElementType.newElement, "zalacznik_organWydajacy", StructureElement.Levels.zero, StructureElement.CountingTypes.newValue, false);
            nextElement.AddCondition(new Condition(Condition.ConditionType.isDocumentType, new List<String>() { "UCHWAŁA", "ROZSTRZYG_NADZ", "ZARZĄDZENIE", "ROZPORZĄDZENIE", "OBWIESZCZENIE", "POSTANOWIENIE" }));
            particle.AddNextElement(nextElement);
            nextElement = new NextElement(NextElement.NextElementType.newElement, "zalacznik_dataDokumentu", StructureElement.Levels.zero, StructureElement.CountingTypes.newValue, false);
            particle.AddNextElement(nextElement);

            nextElement = new NextElement(NextElement.NextElementType.newElement, "zalacznikBinarny", StructureElement.Levels.zero, StructureElement.CountingTypes.newValue, false);
            particle.AddNextElement(nextElement);
            nextElement = new NextElement(NextElement.NextElementType.newElement, "zalacznik_tytulParagrafowy", StructureElement.Levels.zero, StructureElement.CountingTypes.newValue, false);
            particle.AddNextElement(nextElement);
            nextElement = new NextElement(NextElement.NextElementType.newElement, "zalacznik_tytul", StructureElement.Levels.zero, StructureElement.CountingTypes.newValue, false);
            particle.AddNextElement(nextElement);

            nextElement = new NextElement(NextElement.NextElementType.newElement, "trescMetrykowaZalacznika", StructureElement.Levels.zero, StructureElement.CountingTypes.newValue, false);
            particle.AddNextElement(nextElement);
            nextElement = new NextElement(NextElement.NextElementType.newElement, "trescZalacznikowa", StructureElement.Levels.zero, StructureElement.CountingTypes.newValue, false);
            particle.AddNextElement(nextElement);

            particle.SpaceBefore = 9f;
            particle.SpaceAfter = 9f;
            // Display text is resolved per type symbol. Each "do ..." phrase is written only when
            // the line has no text of its own, and nine of the seventeen type symbols have a
            // phrase here.
            particle.DisplaySymbol = "do";
            IParagraphRange range = new ParagraphRange();
            range.AddParElem(new ParagraphElement(ustawaSmb, ParagraphElementType.ParElemType.charactersIfTextNotExists, "do ustawy"));
            range.AddParElem(new ParagraphElement(uchwalaSmb, ParagraphElementType.ParElemType.charactersIfTextNotExists, "do uchwały"));
            range.AddParElem(new ParagraphElement(rozstrzygniecieSmb, ParagraphElementType.ParElemType.charactersIfTextNotExists, "do rozstrzygnięcia nadzorczego"));
            range.AddParElem(new ParagraphElement(zarzadzenieSmb, ParagraphElementType.ParElemType.charactersIfTextNotExists, "do zarządzenia"));
            range.AddParElem(new ParagraphElement(rozporzadzenieSmb, ParagraphElementType.ParElemType.charactersIfTextNotExists, "do rozporządzenia"));
            range.AddParElem(new ParagraphElement(obwieszczenieSmb, ParagraphElementType.ParElemType.charactersIfTextNotExists, "do obwieszczenia"));
            range.AddParElem(new ParagraphElement(decyzjaSmb, ParagraphElementType.ParElemType.charactersIfTextNotExists, "do decyzji"));
            range.AddParElem(new ParagraphElement(postanowienieSmb, ParagraphElementType.ParElemType.charactersIfTextNotExists, "do postanowienia"));
            range.AddParElem(new ParagraphElement(porozumienieSmb, ParagraphElementType.ParElemType.charactersIfTextNotExists, "do porozumienia"));
            // nr_dokumentu is appended with " nr " before it, also only when no text exists. For
            // the uchwała symbol and number value N the result reads "do uchwały nr N".
            range.AddParElem(new ParagraphElement("nr_dokumentu", " nr ", null, ParagraphElementType.ParElemType.textBeforeAttributeValuePlusAttributeValueIfTextNotExists));
            particle.DocDisplayValue.Add(range);
            // The tree view shows only the element's own text.
            range = new ParagraphRange();
            range.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.elemText));
            particle.TreeDisplayValue = range;
            // Registering this element is what makes the zalacznik_typDokumentu symbol, referenced
            // by the heading's next elements, available in docType.
            docType.AddStructureElement(particle);
        }
    }
}

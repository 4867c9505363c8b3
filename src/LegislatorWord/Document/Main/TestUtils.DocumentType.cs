/*
 * Builds and registers the structure element that recognises a document's type line and records
 * the matched type symbol, such as "USTAWA" or "UCHWAŁA". TypDokumentu creates one attribute-kind
 * element and gives every pattern the same four captured attributes. It then adds anchored
 * patterns for each type and follow-up rules that depend on the matched type. Last come the
 * document and tree display formats, and only then is the finished element added to docType. The
 * pattern strings, umowaSmb, umowaPartnerstwaSmb and textOfDocument are other members of the
 * partial TestUtils class.
 */
using System;
using System.Collections.Generic;
using LegislatorWord.DocTree.Logic.Paragraph;
using LegislatorWord.DocTree.Logic;
using System.Windows.Forms;

namespace LegislatorWord.Document.Main
{
    public static partial class TestUtils
    {
        /// <summary>
        /// Registers the element on docType as its final step, so every pattern, rule and format is
        /// in place before the group receives it.
        /// </summary>
        public static void TypDokumentu(DocumentGroup docType)
        {
            StructureElement element = new StructureElement("typDokumentu", "typ dokumentu", docType);
            // The element is of the attr kind rather than a plain text block, so its matches are
            // stored through the RegExAttribute list built below.
            element.ElemType = StructureElement.StructureElementType.attr;

            // This one list instance is passed to every RegularExpression below, so adding,
            // removing or remapping an attribute here changes what every document type captures.
            List<IRegExAttribute> attributes = new List<IRegExAttribute>();
            // Maps each named attribute to a numbered part of the match: nr_dokumentu takes attr2,
            // typ_dokumentu takes attr, organ_wydajacy takes attr3 and data_dokumentu takes attr4.
            // CreateField is set on all four.
            IRegExAttribute attribute = new RegExAttribute("nr_dokumentu", new PartOfAttributeValue(PartOfAttributeValue.PartOfAttributeValueType.attr2));
            attribute.CreateField = true;
            attributes.Add(attribute);
            attribute = new RegExAttribute("typ_dokumentu", new PartOfAttributeValue(PartOfAttributeValue.PartOfAttributeValueType.attr));
            attribute.CreateField = true;
            attributes.Add(attribute);
            attribute = new RegExAttribute("organ_wydajacy", new PartOfAttributeValue(PartOfAttributeValue.PartOfAttributeValueType.attr3));
            attribute.CreateField = true;
            attributes.Add(attribute);
            attribute = new RegExAttribute("data_dokumentu", new PartOfAttributeValue(PartOfAttributeValue.PartOfAttributeValueType.attr4));
            attribute.CreateField = true;
            attributes.Add(attribute);

            // Marks this element as a main root element and sets NotCreateAttributeIfHasParent, so
            // its attributes are created only when the element has no parent.
            element.NotCreateAttributeIfHasParent = true;
            element.MainRootElement = true;

            // Every pattern is prefixed with "^", so a type is recognised only at the start of the
            // paragraph text. The third argument is the type symbol that the isDocumentType
            // conditions below compare against.
            element.AddRegEx(new RegularExpression("^" + ustawa, attributes, "USTAWA"));

            // For each type, the ZOrganem pattern is added before the plain pattern, and subtype
            // patterns come before the general pattern that shares their symbol. Most ZOrganem
            // patterns pass false as the fourth argument, but zarzadzenie_wewnetrzneZOrganem does
            // not.
            RegularExpression regEx = new RegularExpression("^" + uchwala_budzetowaZOrganem, attributes, "UCHWAŁA", false);
            // Subtypes keep the general type symbol ("UCHWAŁA") for the isDocumentType conditions.
            // DocumentTypeAttributeSymbol carries the finer label ("uchwala_budzetowa")
            // separately, so the subtype is kept without needing its own follow-up rules.
            regEx.DocumentTypeAttributeSymbol = "uchwala_budzetowa";
            element.AddRegEx(regEx);
            regEx = new RegularExpression("^" + uchwala_budzetowa, attributes, "UCHWAŁA");
            regEx.DocumentTypeAttributeSymbol = "uchwala_budzetowa";
            element.AddRegEx(regEx);
            element.AddRegEx(new RegularExpression("^" + uchwalaZOrganem, attributes, "UCHWAŁA", false));
            element.AddRegEx(new RegularExpression("^" + uchwala, attributes, "UCHWAŁA"));

            element.AddRegEx(new RegularExpression("^" + rozstrzygniecieNadzorczeZOrganem, attributes, "ROZSTRZYG_NADZ"));
            element.AddRegEx(new RegularExpression("^" + rozstrzygniecieNadzorcze, attributes, "ROZSTRZYG_NADZ"));

            regEx = new RegularExpression("^" + zarzadzenie_porzadkoweZOrganem, attributes, "ZARZĄDZENIE", false);
            regEx.DocumentTypeAttributeSymbol = "zarzadzenie_porzadkowe";
            element.AddRegEx(regEx);
            regEx = new RegularExpression("^" + zarzadzenie_porzadkowe, attributes, "ZARZĄDZENIE");
            regEx.DocumentTypeAttributeSymbol = "zarzadzenie_porzadkowe";
            element.AddRegEx(regEx);
            regEx = new RegularExpression("^" + zarzadzenie_wewnetrzneZOrganem, attributes, "ZARZĄDZENIE");
            regEx.DocumentTypeAttributeSymbol = "zarzadzenie_wewnetrzne";
            element.AddRegEx(regEx);
            regEx = new RegularExpression("^" + zarzadzenie_wewnetrzne, attributes, "ZARZĄDZENIE");
            regEx.DocumentTypeAttributeSymbol = "zarzadzenie_wewnetrzne";
            element.AddRegEx(regEx);
            element.AddRegEx(new RegularExpression("^" + zarzadzenieZOrganem, attributes, "ZARZĄDZENIE", false));
            element.AddRegEx(new RegularExpression("^" + zarzadzenie, attributes, "ZARZĄDZENIE"));

            regEx = new RegularExpression("^" + rozporzadzenie_porzadkoweZOrganem, attributes, "ROZPORZĄDZENIE", false);
            regEx.DocumentTypeAttributeSymbol = "rozporzadzenie_porzadkowe";
            element.AddRegEx(regEx);
            regEx = new RegularExpression("^" + rozporzadzenie_porzadkowe, attributes, "ROZPORZĄDZENIE");
            regEx.DocumentTypeAttributeSymbol = "rozporzadzenie_porzadkowe";
            element.AddRegEx(regEx);
            element.AddRegEx(new RegularExpression("^" + rozporzadzenieZOrganem, attributes, "ROZPORZĄDZENIE", false));
            element.AddRegEx(new RegularExpression("^" + rozporzadzenie, attributes, "ROZPORZĄDZENIE"));

            element.AddRegEx(new RegularExpression("^" + obwieszczenieZOrganem, attributes, "OBWIESZCZENIE", false));
            element.AddRegEx(new RegularExpression("^" + obwieszczenie, attributes, "OBWIESZCZENIE"));

            element.AddRegEx(new RegularExpression("^" + decyzjaZOrganem, attributes, "DECYZJA", false));
            element.AddRegEx(new RegularExpression("^" + decyzja, attributes, "DECYZJA"));

            regEx = new RegularExpression("^" + porozumienie_miedzygminneZOrganem, attributes, "POROZUMIENIE", false);
            regEx.DocumentTypeAttributeSymbol = "porozumienie_miedzygminne";
            element.AddRegEx(regEx);
            regEx = new RegularExpression("^" + porozumienie_miedzygminne, attributes, "POROZUMIENIE");
            regEx.DocumentTypeAttributeSymbol = "porozumienie_miedzygminne";
            element.AddRegEx(regEx);
            regEx = new RegularExpression("^" + porozumienie_komunalneZOrganem, attributes, "POROZUMIENIE", false);
            regEx.DocumentTypeAttributeSymbol = "porozumienie_komunalne";
            element.AddRegEx(regEx);
            regEx = new RegularExpression("^" + porozumienie_komunalne, attributes, "POROZUMIENIE");
            regEx.DocumentTypeAttributeSymbol = "porozumienie_komunalne";
            element.AddRegEx(regEx);
            element.AddRegEx(new RegularExpression("^" + porozumienieZOrganem, attributes, "POROZUMIENIE", false));
            element.AddRegEx(new RegularExpression("^" + porozumienie, attributes, "POROZUMIENIE"));

            element.AddRegEx(new RegularExpression("^" + postanowienieZOrganem, attributes, "POSTANOWIENIE", false));
            element.AddRegEx(new RegularExpression("^" + postanowienie, attributes, "POSTANOWIENIE"));

            element.AddRegEx(new RegularExpression("^" + aneksZOrganem, attributes, "ANEKS", false));
            element.AddRegEx(new RegularExpression("^" + aneks, attributes, "ANEKS"));

            element.AddRegEx(new RegularExpression("^" + komunikatZOrganem, attributes, "KOMUNIKAT", false));
            element.AddRegEx(new RegularExpression("^" + komunikat, attributes, "KOMUNIKAT"));

            element.AddRegEx(new RegularExpression("^" + wyrokOrganem, attributes, "WYROK", false));
            element.AddRegEx(new RegularExpression("^" + wyrok, attributes, "WYROK"));

            element.AddRegEx(new RegularExpression("^" + ogloszenieOrganem, attributes, "OGŁOSZENIE", false));
            element.AddRegEx(new RegularExpression("^" + ogloszenie, attributes, "OGŁOSZENIE"));

            element.AddRegEx(new RegularExpression("^" + sprawozdanieOrganem, attributes, "SPRAWOZDANIE", false));
            element.AddRegEx(new RegularExpression("^" + sprawozdanie, attributes, "SPRAWOZDANIE"));

            element.AddRegEx(new RegularExpression("^" + informacjaOrganem, attributes, "INFORMACJA", false));
            element.AddRegEx(new RegularExpression("^" + informacja, attributes, "INFORMACJA"));

            // These two patterns take their type symbols from umowaPartnerstwaSmb and umowaSmb
            // instead of literals. The trescUmowy rule further down tests the literals "UMOWA" and
            // "UMOWA-PARTNERSTWA", so those two sets of values must agree.
            element.AddRegEx(new RegularExpression("^" + umowa_partnerstwa, attributes, umowaPartnerstwaSmb, false));
            element.AddRegEx(new RegularExpression("^" + umowa, attributes, umowaSmb, false));

            element.Paragraph_Alignment = new Paragraph_Alignment(Paragraph_Alignment.AlignmentType.center);

            // Follow-up rules are added in this order, and each applies only to the document types
            // listed in its condition. The first rule allows a new dataDokumentu element right
            // after a USTAWA heading, and it is one of two rules here that pass true as the last
            // argument.
            INextElement next = new NextElement(NextElement.NextElementType.newElement, "dataDokumentu", StructureElement.Levels.zero, StructureElement.CountingTypes.newValue, true);
            next.AddCondition(new Condition(Condition.ConditionType.isDocumentType, new List<string> { "USTAWA" }));
            element.AddNextElement(next);

            // The list constructor gives a whole sequence of follow-up element names for a set of
            // types. For example, an INFORMACJA heading is followed by dataDokumentu and then
            // przedmiotRegulacji.
            next = new NextElement(new List<string> { "dataDokumentu", "przedmiotRegulacji" });
            next.AddCondition(new Condition(Condition.ConditionType.isDocumentType, new List<string> { "INFORMACJA", "USTAWA", "ANEKS" }));
            element.AddNextElement(next);

            next = new NextElement(new List<string> { "organWydajacy", "dataDokumentu", "przedmiotRegulacji" });
            next.AddCondition(new Condition(Condition.ConditionType.isDocumentType, new List<string> { "UCHWAŁA", "ZARZĄDZENIE", "ROZPORZĄDZENIE", "POSTANOWIENIE", "KOMUNIKAT" }));
            element.AddNextElement(next);

            // OBWIESZCZENIE gets the same sequence as the UCHWAŁA group above, but through a
            // separate rule.
            next = new NextElement(new List<string> { "organWydajacy", "dataDokumentu", "przedmiotRegulacji" });
            next.AddCondition(new Condition(Condition.ConditionType.isDocumentType, new List<string> { "OBWIESZCZENIE" }));
            element.AddNextElement(next);

            // A supervisory decision (ROZSTRZYG_NADZ) has the longest sequence, running from the
            // issuing body through the legal basis and ruling to the justification text.
            next = new NextElement(new List<string> { "organWydajacy", "dataDokumentu", "podstawaPrawna", "stwierdzenieNiewaznosci", "rozstrzygniecie", "uzasadnienie", "trescUzasadnienia" });
            next.AddCondition(new Condition(Condition.ConditionType.isDocumentType, new List<string> { "ROZSTRZYG_NADZ" }));
            element.AddNextElement(next);

            // The POROZUMIENIE sequence lists "stronaPorozumienia" twice, once for each party,
            // with "pomiedzy_a" between them.
            next = new NextElement(new List<string> { "przedmiotRegulacji", "dataZawarciaPomiedzy", "stronaPorozumienia", "pomiedzy_a", "stronaPorozumienia", "podstawaPrawna" });
            next.AddCondition(new Condition(Condition.ConditionType.isDocumentType, new List<string> { "POROZUMIENIE" }));
            element.AddNextElement(next);

            // A single-element organWydajacy rule for nine types, and the second rule here that
            // passes true as the last argument.
            next = new NextElement(NextElement.NextElementType.newElement, "organWydajacy", StructureElement.Levels.zero, StructureElement.CountingTypes.newValue, true);
            next.AddCondition(new Condition(Condition.ConditionType.isDocumentType, new List<string> { "UCHWAŁA", "ROZSTRZYG_NADZ", "ZARZĄDZENIE", "ROZPORZĄDZENIE", "OBWIESZCZENIE", "POSTANOWIENIE", "KOMUNIKAT", "WYROK", "SPRAWOZDANIE" }));
            element.AddNextElement(next);

            next = new NextElement(NextElement.NextElementType.newElement, "dataDokumentu", StructureElement.Levels.zero, StructureElement.CountingTypes.newValue, false);
            next.AddCondition(new Condition(Condition.ConditionType.isDocumentType, new List<string> { "UCHWAŁA", "ZARZĄDZENIE", "ROZPORZĄDZENIE", "OBWIESZCZENIE", "POSTANOWIENIE", "POROZUMIENIE", "ANEKS", "KOMUNIKAT", "WYROK" }));
            element.AddNextElement(next);

            // This przedmiotRegulacji rule has no condition, so it is added for every document
            // type. The unconditioned podstawaPrawna, dataDokumentu and organWydajacy rules
            // further down are also added regardless of type.
            next = new NextElement(NextElement.NextElementType.newElement, "przedmiotRegulacji", StructureElement.Levels.zero, StructureElement.CountingTypes.newValue, false);
            element.AddNextElement(next);

            next = new NextElement(NextElement.NextElementType.newElement, "dataZawarciaPomiedzy", StructureElement.Levels.zero, StructureElement.CountingTypes.newValue, false);
            next.AddCondition(new Condition(Condition.ConditionType.isDocumentType, new List<string> { "POROZUMIENIE", "ANEKS" }));
            element.AddNextElement(next);

            next = new NextElement(NextElement.NextElementType.newElement, "dataZawarcia", StructureElement.Levels.zero, StructureElement.CountingTypes.newValue, false);
            next.AddCondition(new Condition(Condition.ConditionType.isDocumentType, new List<string> { "POROZUMIENIE", "ANEKS" }));
            element.AddNextElement(next);

            next = new NextElement(NextElement.NextElementType.newElement, "pomiedzy_strona", StructureElement.Levels.zero, StructureElement.CountingTypes.newValue, false);
            next.AddCondition(new Condition(Condition.ConditionType.isDocumentType, new List<string> { "POROZUMIENIE", "ANEKS" }));
            element.AddNextElement(next);

            next = new NextElement(NextElement.NextElementType.newElement, "podstawaPrawna", StructureElement.Levels.zero, StructureElement.CountingTypes.newValue, false);
            element.AddNextElement(next);

            next = new NextElement(NextElement.NextElementType.newElement, "dataDokumentu", StructureElement.Levels.zero, StructureElement.CountingTypes.newValue, false);
            element.AddNextElement(next);

            next = new NextElement(NextElement.NextElementType.newElement, "organWydajacy", StructureElement.Levels.zero, StructureElement.CountingTypes.newValue, false);
            element.AddNextElement(next);

            next = new NextElement(NextElement.NextElementType.newElement, "trescUmowy", StructureElement.Levels.zero, StructureElement.CountingTypes.newValue, false);
            next.AddCondition(new Condition(Condition.ConditionType.isDocumentType, new List<string> { "UMOWA", "UMOWA-PARTNERSTWA" }));
            element.AddNextElement(next);

            // The trescDokumentu body element is allowed only for the types listed in
            // textOfDocument, which is defined outside this method.
            next = new NextElement(NextElement.NextElementType.newElement, "trescDokumentu", StructureElement.Levels.zero, StructureElement.CountingTypes.newValue, false);
            next.AddCondition(new Condition(Condition.ConditionType.isDocumentType, textOfDocument));
            element.AddNextElement(next);

            // Sets the spacing around the heading paragraph: 18 before it and 12 after it.
            element.SpaceBefore = 18f;
            element.SpaceAfter = 12f;

            // Builds the first of three display ranges, each appended at the end of the paragraph.
            // This one adds the literal " Nr" label, of the charactersIfValue2Exists kind, with
            // RangeFormat(true, false).
            IParagraphRange range = new ParagraphRange();
            range.Format = new RangeFormat(true, false);
            IParagraphElement parElem = new ParagraphElement(ParagraphElementType.ParElemType.charactersIfValue2Exists, " Nr");
            // The " Nr" label is held back when the value contains any listed word. Accented and
            // unaccented spellings are both listed, so "rozporządzenie" and "rozporzadzenie" are
            // both excluded. No form of "uchwała" is listed, so a UCHWAŁA heading is not excluded
            // by this list.
            parElem.ValueNotContainsText = new List<string> { "ustawa", "rozporzadzenie", "rozporządzenie", "zarzadzenie", "zarządzenie", "obwieszczenie", "decyzja", "porozumienie", "aneks", "komunikat", "informacja", "sprawozdanie", "wyrok", "ogłoszenie", "ogloszenie" };
            range.AddParElem(parElem);
            range.AddRangeAtTheEndOfParagraph = true;
            element.DocDisplayValue.Add(range);

            range = new ParagraphRange();
            parElem = new ParagraphElement("nr_dokumentu", ParagraphElementType.ParElemType.textBeforeAttributeValuePlusAttributeValue);
            // This exclusion list repeats the one for the " Nr" label word for word. Keep the two
            // lists identical, or the label and the number could appear for different types.
            parElem.ValueNotContainsText = new List<string> { "ustawa", "rozporzadzenie", "rozporządzenie", "zarzadzenie", "zarządzenie", "obwieszczenie", "decyzja", "porozumienie", "aneks", "komunikat", "informacja", "sprawozdanie", "wyrok", "ogłoszenie", "ogloszenie" };
            range.AddParElem(parElem);
            range.AddRangeAtTheEndOfParagraph = true;
            element.DocDisplayValue.Add(range);

            range = new ParagraphRange();
            // A single space of the textBeforeAttributeValuePlusAttributeValueIfTextNotExists
            // kind, paired with nr_dokumentu taken from attr2, to add the number with a leading
            // space.
            range.AddParElem(new ParagraphElement(" ", ParagraphElementType.ParElemType.textBeforeAttributeValuePlusAttributeValueIfTextNotExists));
            range.AddParElem(new ParagraphElement("nr_dokumentu", ParagraphElementType.ParElemType.attr2));
            range.AddRangeAtTheEndOfParagraph = true;
            element.DocDisplayValue.Add(range);

            range = new ParagraphRange();
            // The tree view shows the element's display symbol, a space, then its value, for
            // example "typ dokumentu" followed by the matched text, assuming the display symbol is
            // the second constructor argument.
            range.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.elemDisplaySymbol));
            range.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.characters, " "));
            range.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.elemValue));
            element.TreeDisplayValue = range;

            docType.AddStructureElement(element);
        }
    }
}

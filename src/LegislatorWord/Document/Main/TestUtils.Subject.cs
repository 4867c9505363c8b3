/*
 * Builds one StructureElement with the symbol przedmiotRegulacji and registers it in the
 * DocumentGroup passed in. The method sets the element's attribute flags, adds six regular
 * expressions that all carry the same RegExAttribute, adds a long list of NextElement candidates
 * gated by Condition objects, and then sets paragraph formatting and two display templates, one
 * for the document and one for the tree view. Every setting is applied to the local object, and
 * docType.AddStructureElement runs only as the final step, so any new setting belongs before that
 * call.
 */
using Solmeren.Common;
using LegislatorWord.DocTree;
using LegislatorWord.DocTree.Logic;
using LegislatorWord.DocTree.Logic.Paragraph;
using LegislatorWord.Document.Main;
using LegislatorWord.Xml;
using System;
using System.Collections.Generic;

namespace LegislatorWord.Document.Main
{
    public static partial class TestUtils
    {
        /// <summary>
        /// Takes the target DocumentGroup and adds exactly one structure element to it. It returns
        /// nothing, so the registration in docType is the method's only effect.
        /// </summary>
        public static void PrzedmiotRegulacji(DocumentGroup docType)
        {
            // The element is created with an internal symbol, a readable name and the owning
            // group, and it is not yet registered. The rest of the method configures it before it
            // is added to docType.
            StructureElement tmpSE = new StructureElement("przedmiotRegulacji", "przedmiot regulacji", docType);
            tmpSE.SemanticError = false;
            // The element is configured as an attribute-type element. The next flag keeps it from
            // creating that attribute when the element has a parent.
            tmpSE.ElemType = StructureElement.StructureElementType.attr;
            tmpSE.NotCreateAttributeIfHasParent = true;
            // A single RegExAttribute instance, named przedmiot_regulacji with the flag true, is
            // built once here. The same reference is passed to all six regular expressions below,
            // so changing it affects every one of them.
            IRegExAttribute newRegExAtt = new RegExAttribute("przedmiot_regulacji", new PartOfAttributeValue(PartOfAttributeValue.PartOfAttributeValueType.attr), true);
            tmpSE.MainRootElement = true;
            // The first three patterns are told apart by DocumentTypeAttributeSymbol:
            // obwieszczenie_tekstJednolity, obwieszczenie_sprostowanieBledu and
            // obwieszczenie_pozostale. The third uses the plain przedmiotRegulacji pattern.
            RegularExpression tmpRegEx = new RegularExpression(przedmiotRegulacjiObwieszcz_TekstJedolity, newRegExAtt);
            tmpRegEx.DocumentTypeAttributeSymbol = "obwieszczenie_tekstJednolity";
            tmpSE.AddRegEx(tmpRegEx);
            tmpRegEx = new RegularExpression(przedmiotRegulacjiObwieszcz_SprostowanieBledu, newRegExAtt);
            tmpRegEx.DocumentTypeAttributeSymbol = "obwieszczenie_sprostowanieBledu";
            tmpSE.AddRegEx(tmpRegEx);
            tmpRegEx = new RegularExpression(przedmiotRegulacji, newRegExAtt);
            tmpRegEx.DocumentTypeAttributeSymbol = "obwieszczenie_pozostale";
            tmpSE.AddRegEx(tmpRegEx);
            // The aneks pattern is keyed by DocumentTypeSymbol "ANEKS". It is the only regex here
            // keyed on the document type rather than on a document attribute.
            tmpRegEx = new RegularExpression(przedmiotRegulacji_aneks, newRegExAtt);
            tmpRegEx.DocumentTypeSymbol = "ANEKS";
            tmpSE.AddRegEx(tmpRegEx);
            // The przedmiotRegulacji pattern is added a second time, this time with no
            // document-type or document-attribute symbol. It is the only one of the six regexes
            // left without either symbol.
            tmpSE.AddRegEx(new RegularExpression(przedmiotRegulacji, newRegExAtt));
            // The kodeks pattern is tied to the document attribute "kodeks". The same attribute
            // also decides between the art and par candidates further down.
            tmpRegEx = new RegularExpression(kodeks, newRegExAtt);
            tmpRegEx.DocumentTypeAttributeSymbol = "kodeks";
            tmpSE.AddRegEx(tmpRegEx);
            tmpSE.Paragraph_Alignment = new Paragraph_Alignment(Paragraph_Alignment.AlignmentType.center);
            // The list-form NextElement names a sequence of symbols, here podstawaPrawna followed
            // by par. It applies only when the document type is one of the six listed.
            INextElement newNextElem = new NextElement(new List<string>() { "podstawaPrawna", "par" });
            newNextElem.AddCondition(new Condition(Condition.ConditionType.isDocumentType, new List<string>() { "UCHWAŁA", "ZARZĄDZENIE", "ROZPORZĄDZENIE", "POSTANOWIENIE", "KOMUNIKAT", "INFORMACJA" }));
            tmpSE.AddNextElement(newNextElem);
            // For ANEKS the sequence is longer: pomiedzy, stronaPorozumienia, pomiedzy_a,
            // stronaPorozumienia again, podstawaPrawna and par. The duplicated stronaPorozumienia
            // entry is part of the configured sequence.
            newNextElem = new NextElement(new List<string>() { "pomiedzy", "stronaPorozumienia", "pomiedzy_a", "stronaPorozumienia", "podstawaPrawna", "par" });
            newNextElem.AddCondition(new Condition(Condition.ConditionType.isDocumentType, new List<string>() { "ANEKS" }));
            tmpSE.AddNextElement(newNextElem);
            // From here on, every single-element candidate uses Levels.zero and
            // CountingTypes.newValue. They differ only in target symbol, the final boolean and any
            // attached conditions.
            INextElement newElement1 = new NextElement(NextElement.NextElementType.newElement, "dataZawarciaPomiedzyZeStrona", StructureElement.Levels.zero, StructureElement.CountingTypes.newValue, false);
            tmpSE.AddNextElement(newElement1);
            newElement1 = new NextElement(NextElement.NextElementType.newElement, "dataZawarciaPomiedzy", StructureElement.Levels.zero, StructureElement.CountingTypes.newValue, false);
            tmpSE.AddNextElement(newElement1);
            newElement1 = new NextElement(NextElement.NextElementType.newElement, "dataZawarcia", StructureElement.Levels.zero, StructureElement.CountingTypes.newValue, false);
            tmpSE.AddNextElement(newElement1);
            // pomiedzy_strona and pomiedzy are offered only for POROZUMIENIE and ANEKS documents.
            newElement1 = new NextElement(NextElement.NextElementType.newElement, "pomiedzy_strona", StructureElement.Levels.zero, StructureElement.CountingTypes.newValue, false);
            newElement1.AddCondition(new Condition(Condition.ConditionType.isDocumentType, new List<string>() { "POROZUMIENIE", "ANEKS" }));
            tmpSE.AddNextElement(newElement1);
            newElement1 = new NextElement(NextElement.NextElementType.newElement, "pomiedzy", StructureElement.Levels.zero, StructureElement.CountingTypes.newValue, false);
            newElement1.AddCondition(new Condition(Condition.ConditionType.isDocumentType, new List<string>() { "POROZUMIENIE", "ANEKS" }));
            tmpSE.AddNextElement(newElement1);
            // ustep_pierwszy_kropka appears four times in the list. Here it is gated to
            // OBWIESZCZENIE, and it appears again with no condition, then with the OBWIESZCZENIE
            // plus obwieszczenie_tekstJednolity gate and the flag true, and finally without a
            // condition.
            newElement1 = new NextElement(NextElement.NextElementType.newElement, "ustep_pierwszy_kropka", StructureElement.Levels.zero, StructureElement.CountingTypes.newValue, false);
            newElement1.AddCondition(new Condition(Condition.ConditionType.isDocumentType, new List<string>() { "OBWIESZCZENIE" }));
            tmpSE.AddNextElement(newElement1);
            newElement1 = new NextElement(NextElement.NextElementType.newElement, "obwieszczenie_ustep_pierwszy_dwukropek", StructureElement.Levels.zero, StructureElement.CountingTypes.newValue, false);
            tmpSE.AddNextElement(newElement1);
            newElement1 = new NextElement(NextElement.NextElementType.newElement, "ustep_pierwszy_kropka", StructureElement.Levels.zero, StructureElement.CountingTypes.newValue, false);
            tmpSE.AddNextElement(newElement1);
            // These two candidates use the childOfRenumberingGroupStructureElem element type and
            // carry identical conditions: a zalacznik or zalacznik_zalacznika parent, and no
            // zalacznik_tytul attribute. They differ only in the target symbol.
            newNextElem = new NextElement(NextElement.NextElementType.newElement_childOfRenumberingGroupStructureElem, "zalacznik_tytulParagrafowy", StructureElement.Levels.zero, StructureElement.CountingTypes.newValue, false);
            newNextElem.AddCondition(new Condition(Condition.ConditionType.hasParentOfType, new List<string>() { "zalacznik", "zalacznik_zalacznika" }));
            newNextElem.AddCondition(new Condition(Condition.ConditionType.hasNoAttribute, new List<string>() { "zalacznik_tytul" }));
            tmpSE.AddNextElement(newNextElem);
            newNextElem = new NextElement(NextElement.NextElementType.newElement_childOfRenumberingGroupStructureElem, "zalacznik_tytul", StructureElement.Levels.zero, StructureElement.CountingTypes.newValue, false);
            newNextElem.AddCondition(new Condition(Condition.ConditionType.hasParentOfType, new List<string>() { "zalacznik", "zalacznik_zalacznika" }));
            newNextElem.AddCondition(new Condition(Condition.ConditionType.hasNoAttribute, new List<string>() { "zalacznik_tytul" }));
            tmpSE.AddNextElement(newNextElem);
            // czesc, ksiega, tytul, dzial, rozdzial and oddzial are added without conditions and
            // with the final flag false.
            newElement1 = new NextElement(NextElement.NextElementType.newElement, "czesc", StructureElement.Levels.zero, StructureElement.CountingTypes.newValue, false);
            tmpSE.AddNextElement(newElement1);
            newElement1 = new NextElement(NextElement.NextElementType.newElement, "ksiega", StructureElement.Levels.zero, StructureElement.CountingTypes.newValue, false);
            tmpSE.AddNextElement(newElement1);
            newElement1 = new NextElement(NextElement.NextElementType.newElement, "tytul", StructureElement.Levels.zero, StructureElement.CountingTypes.newValue, false);
            tmpSE.AddNextElement(newElement1);
            newElement1 = new NextElement(NextElement.NextElementType.newElement, "dzial", StructureElement.Levels.zero, StructureElement.CountingTypes.newValue, false);
            tmpSE.AddNextElement(newElement1);
            newElement1 = new NextElement(NextElement.NextElementType.newElement, "rozdzial", StructureElement.Levels.zero, StructureElement.CountingTypes.newValue, false);
            tmpSE.AddNextElement(newElement1);
            newElement1 = new NextElement(NextElement.NextElementType.newElement, "oddzial", StructureElement.Levels.zero, StructureElement.CountingTypes.newValue, false);
            tmpSE.AddNextElement(newElement1);
            // For USTAWA, art and par (both with the flag true) are split by the kodeks document
            // attribute. art requires its absence and par requires its presence. For example, a
            // USTAWA carrying the kodeks attribute satisfies only the par candidate's conditions.
            newElement1 = new NextElement(NextElement.NextElementType.newElement, "art", StructureElement.Levels.zero, StructureElement.CountingTypes.newValue, true);
            newElement1.AddCondition(new Condition(Condition.ConditionType.isDocumentType, "USTAWA"));
            newElement1.AddCondition(new Condition(Condition.ConditionType.isNoDocumentAttribute, "kodeks"));
            tmpSE.AddNextElement(newElement1);
            newElement1 = new NextElement(NextElement.NextElementType.newElement, "par", StructureElement.Levels.zero, StructureElement.CountingTypes.newValue, true);
            newElement1.AddCondition(new Condition(Condition.ConditionType.isDocumentType, "USTAWA"));
            newElement1.AddCondition(new Condition(Condition.ConditionType.isDocumentAttribute, "kodeks"));
            tmpSE.AddNextElement(newElement1);
            // par_ustep_pierwszy_kropka, par, art and the four numbering symbols that follow are
            // added with no conditions and the flag false. This is why par and art each appear
            // twice.
            newElement1 = new NextElement(NextElement.NextElementType.newElement, "par_ustep_pierwszy_kropka", StructureElement.Levels.zero, StructureElement.CountingTypes.newValue, false);
            tmpSE.AddNextElement(newElement1);
            newElement1 = new NextElement(NextElement.NextElementType.newElement, "par", StructureElement.Levels.zero, StructureElement.CountingTypes.newValue, false);
            tmpSE.AddNextElement(newElement1);
            newElement1 = new NextElement(NextElement.NextElementType.newElement, "art", StructureElement.Levels.zero, StructureElement.CountingTypes.newValue, false);
            tmpSE.AddNextElement(newElement1);
            newElement1 = new NextElement(NextElement.NextElementType.newElement, "cyfraRzymskaWyzszegoRzedu", StructureElement.Levels.zero, StructureElement.CountingTypes.newValue, false);
            tmpSE.AddNextElement(newElement1);
            newElement1 = new NextElement(NextElement.NextElementType.newElement, "wielkaLiteraWyzszegoRzedu", StructureElement.Levels.zero, StructureElement.CountingTypes.newValue, false);
            tmpSE.AddNextElement(newElement1);
            newElement1 = new NextElement(NextElement.NextElementType.newElement, "cyfraRzymska", StructureElement.Levels.zero, StructureElement.CountingTypes.newValue, false);
            tmpSE.AddNextElement(newElement1);
            newElement1 = new NextElement(NextElement.NextElementType.newElement, "wielkaLitera", StructureElement.Levels.zero, StructureElement.CountingTypes.newValue, false);
            tmpSE.AddNextElement(newElement1);
            // For an OBWIESZCZENIE with the obwieszczenie_tekstJednolity attribute, three gated
            // candidates are added: the two-element sequence, then
            // obwieszczenie_ustep_pierwszy_dwukropek and ustep_pierwszy_kropka with the flag true.
            // The two entries after them repeat those symbols without any condition.
            newElement1 = new NextElement(new List<string>() { "obwieszczenie_ustep_pierwszy_dwukropek", "obwieszczenie_pkt" });
            newElement1.AddCondition(new Condition(Condition.ConditionType.isDocumentType, "OBWIESZCZENIE"));
            newElement1.AddCondition(new Condition(Condition.ConditionType.isDocumentAttribute, "obwieszczenie_tekstJednolity"));
            tmpSE.AddNextElement(newElement1);
            newElement1 = new NextElement(NextElement.NextElementType.newElement, "obwieszczenie_ustep_pierwszy_dwukropek", StructureElement.Levels.zero, StructureElement.CountingTypes.newValue, true);
            newElement1.AddCondition(new Condition(Condition.ConditionType.isDocumentType, "OBWIESZCZENIE"));
            newElement1.AddCondition(new Condition(Condition.ConditionType.isDocumentAttribute, "obwieszczenie_tekstJednolity"));
            tmpSE.AddNextElement(newElement1);
            newElement1 = new NextElement(NextElement.NextElementType.newElement, "ustep_pierwszy_kropka", StructureElement.Levels.zero, StructureElement.CountingTypes.newValue, true);
            newElement1.AddCondition(new Condition(Condition.ConditionType.isDocumentType, "OBWIESZCZENIE"));
            newElement1.AddCondition(new Condition(Condition.ConditionType.isDocumentAttribute, "obwieszczenie_tekstJednolity"));
            tmpSE.AddNextElement(newElement1);
            newElement1 = new NextElement(NextElement.NextElementType.newElement, "obwieszczenie_ustep_pierwszy_dwukropek", StructureElement.Levels.zero, StructureElement.CountingTypes.newValue, false);
            tmpSE.AddNextElement(newElement1);
            newElement1 = new NextElement(NextElement.NextElementType.newElement, "ustep_pierwszy_kropka", StructureElement.Levels.zero, StructureElement.CountingTypes.newValue, false);
            tmpSE.AddNextElement(newElement1);
            newElement1 = new NextElement(NextElement.NextElementType.newElement, "rodzajTekstu_publikacja", StructureElement.Levels.zero, StructureElement.CountingTypes.newValue, false);
            tmpSE.AddNextElement(newElement1);
            // podstawaPrawna is added twice: once with the flag true for four document types, and
            // once unconditioned with the flag false.
            newElement1 = new NextElement(NextElement.NextElementType.newElement, "podstawaPrawna", StructureElement.Levels.zero, StructureElement.CountingTypes.newValue, true);
            newElement1.AddCondition(new Condition(Condition.ConditionType.isDocumentType, new List<string>() { "UCHWAŁA", "ZARZĄDZENIE", "ROZPORZĄDZENIE", "POSTANOWIENIE" }));
            tmpSE.AddNextElement(newElement1);
            newElement1 = new NextElement(NextElement.NextElementType.newElement, "podstawaPrawna", StructureElement.Levels.zero, StructureElement.CountingTypes.newValue, false);
            tmpSE.AddNextElement(newElement1);
            // preambula is offered only for USTAWA.
            newElement1 = new NextElement(NextElement.NextElementType.newElement, "preambula", StructureElement.Levels.zero, StructureElement.CountingTypes.newValue, false);
            newElement1.AddCondition(new Condition(Condition.ConditionType.isDocumentType, "USTAWA"));
            tmpSE.AddNextElement(newElement1);
            // trescDokumentu is added twice. The first copy is gated to WYROK and the second to
            // the types held in textOfDocument.
            newNextElem = new NextElement(NextElement.NextElementType.newElement, "trescDokumentu", StructureElement.Levels.zero, StructureElement.CountingTypes.newValue, false);
            newNextElem.AddCondition(new Condition(Condition.ConditionType.isDocumentType, new List<string>() { "WYROK" }));
            tmpSE.AddNextElement(newNextElem);
            newNextElem = new NextElement(NextElement.NextElementType.newElement, "trescDokumentu", StructureElement.Levels.zero, StructureElement.CountingTypes.newValue, false);
            newNextElem.AddCondition(new Condition(Condition.ConditionType.isDocumentType, textOfDocument));
            tmpSE.AddNextElement(newNextElem);
            // The paragraph format makes the whole text upper case and adds 12 of spacing before
            // and after the paragraph.
            RangeFormat tmpRngFrmt = new RangeFormat(true, false);
            tmpRngFrmt.UpperCase = RangeFormat.UpperCaseType.all;
            tmpSE.FormatOfParagraph = tmpRngFrmt;
            tmpSE.SpaceBefore = 12;
            tmpSE.SpaceAfter = 12;
            tmpSE.DisplaySymbol = "przedmiot regulacji";
            // The document display value is a ParagraphRange whose characters are chosen by
            // document type symbol. ustawaSmb yields "o ", the thirteen listed symbols from
            // uchwalaSmb to ogloszenieSmb yield "w sprawie ", and aneksSmb yields "do porozumienia
            // w sprawie ". For example, a document matching decyzjaSmb gets "w sprawie ".
            IParagraphRange tmpParRg1 = new ParagraphRange();
            tmpParRg1.AddParElem(new ParagraphElement(ustawaSmb, ParagraphElementType.ParElemType.characters, "o "));
            tmpParRg1.AddParElem(new ParagraphElement(new List<string>() { uchwalaSmb, rozstrzygniecieSmb, zarzadzenieSmb, rozporzadzenieSmb, obwieszczenieSmb, decyzjaSmb, porozumienieSmb, postanowienieSmb, komunikatSmb, informacjaSmb, sprawozdanieSmb, wyrokSmb, ogloszenieSmb }, ParagraphElementType.ParElemType.characters, "w sprawie "));
            tmpParRg1.AddParElem(new ParagraphElement(new List<string>() { aneksSmb }, ParagraphElementType.ParElemType.characters, "do porozumienia w sprawie "));
            tmpParRg1.Format = new RangeFormat(true, false);
            tmpSE.DocDisplayValue.Add(tmpParRg1);
            // The tree label is built from the element display symbol, then ": " only if text
            // exists, then the first 30 characters of the text. With no text, the colon and
            // separator are left out.
            ParagraphRange tmpParRg2 = new ParagraphRange();
            tmpParRg2.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.elemDisplaySymbol));
            tmpParRg2.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.charactersIfTextExists, ": "));
            tmpParRg2.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.first30characters));
            tmpSE.TreeDisplayValue = tmpParRg2;
            // Registration is the last step, after all regexes, candidates, formats and display
            // values are set on tmpSE.
            docType.AddStructureElement(tmpSE);
        }
    }
}

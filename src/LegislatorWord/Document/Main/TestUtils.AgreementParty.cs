/*
 * Defines two structure-element types and registers them with a DocumentGroup: a party paragraph,
 * "stronaPorozumienia", and a blank line, "stronaPorozumieniaPustaLinia", that the party paragraph
 * lists as a possible successor. Each method builds a StructureElement and sets its kind,
 * numbering, match pattern and spacing. It then lists the elements that may follow it and finally
 * passes it to docType.AddStructureElement. Other elements are referred to only by their name
 * strings, so renaming an element means updating every list that names it.
 */
using System.Collections.Generic;
using LegislatorWord.DocTree.Logic;
using LegislatorWord.DocTree.Logic.Paragraph;

namespace LegislatorWord.Document.Main
{
    public static partial class TestUtils
    {
        /// <summary>
        /// Builds the party element, a simple-value paragraph with no numbering, and registers it
        /// with docType.
        /// </summary>
        public static void StronaPorozumienia(DocumentGroup docType)
        {
            IStructureElement elemType;
            elemType = new StructureElement("stronaPorozumienia", "strona", docType);
            elemType.ElemType = StructureElement.StructureElementType.value_simple;
            elemType.SaveInUserSettingsFileAsDocumentTypeAttribute = false;
            elemType.SemanticError = false;
            elemType.FormattingOnlyIfCreatedAsNextEnter = true;
            elemType.NumberingType = StructureElement.NumberingTypes.BrakNumerowania;
            // This starting text is the same string as the POROZUMIENIE paragraph element added
            // below, so change both together.
            elemType.NewValueOfFirstElement = " [strona porozumienia] z siedzibą w ..........";
            elemType.SemanticError = false;

            // Paragraph text is tested against the pattern in
            // dowolnyTekst_przynajmniejJedenZnak_bezArtPar.
            elemType.AddRegEx(new RegularExpression(dowolnyTekst_przynajmniejJedenZnak_bezArtPar));
            ((StructureElement)elemType).Paragraph_Alignment = new Paragraph_Alignment(Paragraph_Alignment.AlignmentType.justified);

            //naturalne dzieci
            INextElement nel;
            // "pomiedzy_a" stays at the same level and is offered only when the document type is
            // POROZUMIENIE or ANEKS. For any other type this condition excludes it.
            nel = new NextElement(NextElement.NextElementType.newElement, "pomiedzy_a", StructureElement.Levels.zero, StructureElement.CountingTypes.newValue, false);
            nel.AddCondition(new Condition(Condition.ConditionType.isDocumentType, new List<string>() { "POROZUMIENIE", "ANEKS" }));
            ((StructureElement)elemType).AddNextElement(nel);
            //ta struktura tekstowa jest dzieckiem "pomocniczym" żeby mozliwie elastycznie troche uporzadkować stronę porozumienia i aneksu do niej

            INextElement el;
            // Each of the following candidates is reached with Levels.up and starts a new count.
            // StronaPorozumieniaPustaLinia uses nearly the same list, so a unit added here usually
            // belongs there too.
            el = new NextElement(NextElement.NextElementType.newElement, "czesc", StructureElement.Levels.up, StructureElement.CountingTypes.newValue, false);
            ((StructureElement)elemType).AddNextElement((INextElement)el);
            el = new NextElement(NextElement.NextElementType.newElement, "ksiega", StructureElement.Levels.up, StructureElement.CountingTypes.newValue, false);
            ((StructureElement)elemType).AddNextElement((INextElement)el);
            el = new NextElement(NextElement.NextElementType.newElement, "tytul", StructureElement.Levels.up, StructureElement.CountingTypes.newValue, false);
            ((StructureElement)elemType).AddNextElement((INextElement)el);
            el = new NextElement(NextElement.NextElementType.newElement, "dzial", StructureElement.Levels.up, StructureElement.CountingTypes.newValue, false);
            ((StructureElement)elemType).AddNextElement((INextElement)el);
            el = new NextElement(NextElement.NextElementType.newElement, "rozdzial", StructureElement.Levels.up, StructureElement.CountingTypes.newValue, false);
            ((StructureElement)elemType).AddNextElement((INextElement)el);
            el = new NextElement(NextElement.NextElementType.newElement, "oddzial", StructureElement.Levels.up, StructureElement.CountingTypes.newValue, false);
            ((StructureElement)elemType).AddNextElement((INextElement)el);
            el = new NextElement(NextElement.NextElementType.newElement, "par", StructureElement.Levels.up, StructureElement.CountingTypes.newValue, false);
            ((StructureElement)elemType).AddNextElement((INextElement)el);
            el = new NextElement(NextElement.NextElementType.newElement, "par_pusty", StructureElement.Levels.up, StructureElement.CountingTypes.newValue, false);
            ((StructureElement)elemType).AddNextElement((INextElement)el);
            el = new NextElement(NextElement.NextElementType.newElement, "art", StructureElement.Levels.up, StructureElement.CountingTypes.newValue, false);
            ((StructureElement)elemType).AddNextElement((INextElement)el);
            el = new NextElement(NextElement.NextElementType.newElement, "art_pusty", StructureElement.Levels.up, StructureElement.CountingTypes.newValue, false);
            ((StructureElement)elemType).AddNextElement((INextElement)el);
            // Like "pomiedzy_a", podstawaPrawna and przedmiotRegulacji carry a document-type
            // condition. The other Levels.up candidates in this list have none. The blank-line
            // element adds the same two without any condition.
            nel = new NextElement(NextElement.NextElementType.newElement, "podstawaPrawna", StructureElement.Levels.up, StructureElement.CountingTypes.newValue, false);
            nel.AddCondition(new Condition(Condition.ConditionType.isDocumentType, new List<string>() { "POROZUMIENIE", "ANEKS" })); 
            ((StructureElement)elemType).AddNextElement((INextElement)nel);
            nel = new NextElement(NextElement.NextElementType.newElement, "przedmiotRegulacji", StructureElement.Levels.up, StructureElement.CountingTypes.newValue, false);
            nel.AddCondition(new Condition(Condition.ConditionType.isDocumentType, new List<string>() { "POROZUMIENIE", "ANEKS" }));
            ((StructureElement)elemType).AddNextElement((INextElement)nel);
            el = new NextElement(NextElement.NextElementType.newElement, "zalacznik", StructureElement.Levels.up, StructureElement.CountingTypes.newValue, false);
            ((StructureElement)elemType).AddNextElement((INextElement)el);

            //wariantowo
            ((StructureElement)elemType).AddNextElement(new NextElement(NextElement.NextElementType.sameElement, StructureElement.Levels.zero, StructureElement.CountingTypes.plus, false));

            // This links to the blank-line element defined in the second method, at the same
            // level. Its own successor list then controls what may come after the blank.
            nel = new NextElement(NextElement.NextElementType.newElement, "stronaPorozumieniaPustaLinia", StructureElement.Levels.zero, StructureElement.CountingTypes.newValue, false);
            ((StructureElement)elemType).AddNextElement(nel);

            ((StructureElement)elemType).SpaceBefore = 6;
            ((StructureElement)elemType).SpaceAfter = 6;
            ((StructureElement)elemType).DisplaySymbol = "strona";

            // The document display is a paragraph range made of one character element per document
            // type. Each element is tied to its type through IsDocumentTypeSymbol.
            IParagraphRange ptr;
            ptr = new ParagraphRange();
            IParagraphElement pe;

            // This POROZUMIENIE element carries the placeholder party text. The element kind is
            // charactersIfTextNotExists.
            pe = new ParagraphElement(ParagraphElementType.ParElemType.charactersIfTextNotExists, " [strona porozumienia] z siedzibą w ..........");
            pe.IsDocumentTypeSymbol = "POROZUMIENIE";
            ptr.AddParElem(pe);
            // The ANEKS element uses a different text from the POROZUMIENIE one, so the two types
            // show different placeholders.
            pe = new ParagraphElement(ParagraphElementType.ParElemType.charactersIfTextNotExists, "");
            pe.IsDocumentTypeSymbol = "ANEKS";
            ptr.AddParElem(pe);

            ptr.Format = new RangeFormat(false, false);
            ((StructureElement)elemType).DocDisplayValue.Add(ptr);

            // A fresh range is needed here, because ptr already belongs to DocDisplayValue.
            // Reusing it would change the document display as well. The tree view shows the first
            // 30 characters of the paragraph.
            ptr = new ParagraphRange();
            ptr.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.first30characters));
            ((StructureElement)elemType).TreeDisplayValue = ptr;

            // The element is registered last, after every property and successor has been set on
            // it.
            docType.AddStructureElement((IStructureElement)elemType);
        }

        /// <summary>
        /// Builds the blank-line element that follows a party paragraph and registers it with
        /// docType. It has no numbering and no formatting, and has zero spacing before and after.
        /// </summary>
        public static void StronaPorozumieniaPustaLinia(DocumentGroup docType)
        {
            IStructureElement elemType;
            elemType = new StructureElement("stronaPorozumieniaPustaLinia", "pusta linia", docType);
            elemType.ElemType = StructureElement.StructureElementType.value_simple;
            elemType.SaveInUserSettingsFileAsDocumentTypeAttribute = false;
            elemType.SemanticError = false;
            // Unlike the party element, this one is marked WithoutFormatting and sets no
            // alignment.
            elemType.WithoutFormatting = true;
            elemType.NumberingType = StructureElement.NumberingTypes.BrakNumerowania;
            // Matches only empty or whitespace-only paragraphs. For example, "" and "   " match,
            // but " a" does not, because the pattern is anchored at both ends.
            elemType.AddRegEx(new RegularExpression(@"^\s*$"));

            INextElement nel;
            // Here przedmiotRegulacji and podstawaPrawna come first and have no document-type
            // condition. In the party element they are limited to POROZUMIENIE and ANEKS.
            nel = new NextElement(NextElement.NextElementType.newElement, "przedmiotRegulacji", StructureElement.Levels.up, StructureElement.CountingTypes.newValue, false);
            ((StructureElement)elemType).AddNextElement((INextElement)nel);
            nel = new NextElement(NextElement.NextElementType.newElement, "podstawaPrawna", StructureElement.Levels.up, StructureElement.CountingTypes.newValue, false);
            ((StructureElement)elemType).AddNextElement((INextElement)nel);

            INextElement el;
            // These are the same Levels.up structural units that the party element lists, each
            // starting a new count.
            el = new NextElement(NextElement.NextElementType.newElement, "czesc", StructureElement.Levels.up, StructureElement.CountingTypes.newValue, false);
            ((StructureElement)elemType).AddNextElement((INextElement)el);
            el = new NextElement(NextElement.NextElementType.newElement, "ksiega", StructureElement.Levels.up, StructureElement.CountingTypes.newValue, false);
            ((StructureElement)elemType).AddNextElement((INextElement)el);
            el = new NextElement(NextElement.NextElementType.newElement, "tytul", StructureElement.Levels.up, StructureElement.CountingTypes.newValue, false);
            ((StructureElement)elemType).AddNextElement((INextElement)el);
            el = new NextElement(NextElement.NextElementType.newElement, "dzial", StructureElement.Levels.up, StructureElement.CountingTypes.newValue, false);
            ((StructureElement)elemType).AddNextElement((INextElement)el);
            el = new NextElement(NextElement.NextElementType.newElement, "rozdzial", StructureElement.Levels.up, StructureElement.CountingTypes.newValue, false);
            ((StructureElement)elemType).AddNextElement((INextElement)el);
            el = new NextElement(NextElement.NextElementType.newElement, "oddzial", StructureElement.Levels.up, StructureElement.CountingTypes.newValue, false);
            ((StructureElement)elemType).AddNextElement((INextElement)el);
            el = new NextElement(NextElement.NextElementType.newElement, "par", StructureElement.Levels.up, StructureElement.CountingTypes.newValue, false);
            ((StructureElement)elemType).AddNextElement((INextElement)el);
            el = new NextElement(NextElement.NextElementType.newElement, "par_pusty", StructureElement.Levels.up, StructureElement.CountingTypes.newValue, false);
            ((StructureElement)elemType).AddNextElement((INextElement)el);
            el = new NextElement(NextElement.NextElementType.newElement, "art", StructureElement.Levels.up, StructureElement.CountingTypes.newValue, false);
            ((StructureElement)elemType).AddNextElement((INextElement)el);
            el = new NextElement(NextElement.NextElementType.newElement, "art_pusty", StructureElement.Levels.up, StructureElement.CountingTypes.newValue, false);
            ((StructureElement)elemType).AddNextElement((INextElement)el);
            el = new NextElement(NextElement.NextElementType.newElement, "zalacznik", StructureElement.Levels.up, StructureElement.CountingTypes.newValue, false);
            ((StructureElement)elemType).AddNextElement((INextElement)el);
            // "pomiedzy" is the only successor in this file of kind nextEnterElementOfElem. It
            // stays at the same level.
            nel = new NextElement(NextElement.NextElementType.nextEnterElementOfElem, "pomiedzy", StructureElement.Levels.zero, StructureElement.CountingTypes.newValue, false);
            ((StructureElement)elemType).AddNextElement((INextElement)nel);

            ((StructureElement)elemType).SpaceBefore = 0;
            ((StructureElement)elemType).SpaceAfter = 0;
            ((StructureElement)elemType).DisplaySymbol = "pusta linia";
            // As in the party element, the tree view shows the first 30 characters of the
            // paragraph. No DocDisplayValue range is added here.
            IParagraphRange ptr;
            ptr = new ParagraphRange();
            ptr.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.first30characters));
            ((StructureElement)elemType).TreeDisplayValue = ptr;
            // Registration comes after setup, so the element is complete when docType receives it.
            docType.AddStructureElement((IStructureElement)elemType);
        }
    }
}

/*
 * Defines a right-aligned "podpis" structure element and registers it on the document group passed
 * in. The element is marked as an attribute and as a main root with no numbering. It lists the
 * element kinds that may follow it, and it sets how it is labelled in the tree view. All settings
 * are applied before the element is added to the group.
 */
using LegislatorWord.DocTree.Logic;
using System.Windows.Forms;
using LegislatorWord.DocTree.Logic.Paragraph;

namespace LegislatorWord.Document.Main
{
    public static partial class TestUtils
    {
        public static void Podpis(DocumentGroup docType)
        {
            // The element's name and creating symbol are both "podpis", and it is bound to docType
            // from the start.
            StructureElement podpis = new StructureElement("podpis", "podpis", docType);
            podpis.ElemType = StructureElement.StructureElementType.attr;
            podpis.NumberingType = StructureElement.NumberingTypes.BrakNumerowania;
            podpis.RootElement = true;
            podpis.SaveInUserSettingsFileAsDocumentTypeAttribute = true;
            // Setting both RootElement and MainRootElement lets the element stand at the top level
            // of the structure.
            podpis.MainRootElement = true;

            podpis.WithoutFormatting = true;
            podpis.Paragraph_Alignment = new Paragraph_Alignment(Paragraph_Alignment.AlignmentType.right);
            podpis.FormattingOnlyIfCreatedAsNextEnter = true; //#210321	If enabled, PODPIS format only after pressing Enter

                                                                // nadanie cech
            podpis.CreatingAttributeSymbol = "podpis"; //#210609	PODPIS as attribute

            // lista dziedziczonych elementów
            podpis.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "zalacznik", StructureElement.Levels.zero, true, StructureElement.CountingTypes.newValue, false));
            // Each of these six next elements uses the same arguments (new element, level zero,
            // new counting value) and differs only in the target element name.
            podpis.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "zalacznik_zalacznika", StructureElement.Levels.zero, true, StructureElement.CountingTypes.newValue, false));
            podpis.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "zalaczniki", StructureElement.Levels.zero, true, StructureElement.CountingTypes.newValue, false));
            podpis.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "zalaczniki_zalacznika", StructureElement.Levels.zero, true, StructureElement.CountingTypes.newValue, false));
            podpis.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "uzasadnienie", StructureElement.Levels.zero, true, StructureElement.CountingTypes.newValue, false));
            podpis.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "doWiadomosci", StructureElement.Levels.zero, true, StructureElement.CountingTypes.newValue, false));

            podpis.SemanticError = false;
            podpis.DisplaySymbol = "PODPIS";
            // This is the placeholder text given to a newly created first element.
            podpis.NewValueOfFirstElement = "...podpis...";

            // Wyświetlanie elementów struktury
            IParagraphRange tree = new ParagraphRange();

            tree = new ParagraphRange();
            // The tree label is built from the display symbol, a literal ": " and the first 30
            // characters, so a fresh element shows as "PODPIS: ...podpis...".
            tree.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.elemDisplaySymbol));
            tree.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.characters, ": "));
            tree.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.first30characters));
            podpis.TreeDisplayValue = tree;
            // Registration comes last, so the group receives the fully configured element.
            docType.AddStructureElement(podpis);
        }
    }
}

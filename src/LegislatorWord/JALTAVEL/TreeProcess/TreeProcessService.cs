/*
 * Converts a document tree into a flat list of style-bearing units in depth-first order.
 * CalculateDocumentTree picks a unit class from each node's base structure symbol, links the unit
 * to its parent unit, and copies the paragraph number and template type. It marks the unit as
 * quoted text when the node sits under an amending element or its parent unit is already quoted,
 * then recurses into the first child and the next sibling. All units go into one list held on the
 * instance, and CalculateJaltavelStyleForDocumentTree returns that list.
 */
using LegislatorWord.DocTree;
using LegislatorWord.DocTree.Logic;
using LegislatorWord.JALTAVEL.Templete;
using LegislatorWord.JALTAVEL.TreeProcess.UnitsElements.Attachments;
using LegislatorWord.JALTAVEL.TreeProcess.UnitsElements.HigherElements;
using LegislatorWord.JALTAVEL.TreeProcess.UnitsElements.MetricElements;
using LegislatorWord.JALTAVEL.TreeProcess.UnitsElements.UnitElemetns;
using System.Collections.Generic;
using System.Runtime.InteropServices.ComTypes;

namespace LegislatorWord.JALTAVEL.TreeProcess{
    public class TreeProcessService{
        /// <summary>
        /// Parent symbols that make a node's unit quoted text. ContainAlterElement compares them
        /// with the parent's own Symbol, not with its base symbol.
        /// </summary>
        public static List<string> elementyZmieniajace = new List<string>() { "art_zm",
            "par_zm", "pkt_zm", "lit_zm", "tiret_zm", "art_zm_dod", "par_zm_dod", "pkt_zm_dod", "lit_zm_dod", "tiret_zm_dod",
            "obwieszczenie_pktUstepuDrugiego", "obwieszczenie_lit","obwieszczenie_ustep_drugi_dwukropek_ktoryStanowi"};

        private static List<string> jednWyzszegorzedu5 = new List<string>() { "czesc", "ksiega", "tytul", "dzial", "rozdzial",
            "cyfraRzymskaWyzszegoRzedu", "wielkaLiteraWyzszegoRzedu", "zalacznik", "zalacznik_zalacznika", "par", "art"};

        public static List<string> jednostki = new List<string>() { "par", "art", "ustep_kropka", "pkt", "lit", "obwieszczenie_lit", "obwieszczenie_pkt",
            "tiret", "lit_czesc_wpolna_kropka", "pkt_czesc_wpolna_wylicz" };

        DocumentRoot elementRoot = new DocumentRoot();

        /// <summary>
        /// Shared by every call on this instance: nothing here clears it, so a second tree's units
        /// are appended after the first tree's units.
        /// </summary>
        List<UnitElement> unitList = new List<UnitElement>();

        private TemplateType templeteType;

        /// <summary>
        /// The template type is stored first because every unit made during the walk copies it. The
        /// root named Root becomes the parent of the top-level units.
        /// </summary>
        public List<UnitElement> CalculateJaltavelStyleForDocumentTree(ITreeElem<IDocumentElement> documentTree, TemplateType type) {
            this.templeteType = type;
            this.elementRoot.Name = "Root";
            this.CalculateDocumentTree(documentTree, elementRoot);
            return unitList;
 
        }

        public string GetBaseElementSymbol() {

            return string.Empty;
        }

        /// <summary>
        /// parentUnit must be non-null, since its IsOutsideMainDocument and InCitation are read.
        /// Siblings are reached by recursion rather than a loop, so call depth grows with both
        /// nesting and the length of sibling chains.
        /// </summary>
        public void CalculateDocumentTree(ITreeElem<IDocumentElement> documentTree, UnitElement parentUnit) {
            string elementSymbol = GetBaseElementSymbol(documentTree);

            UnitElement UnitElement = null;

            // Symbols not listed fall to NotDefinedUnit, so every node yields a unit and a list
            // entry.
            switch (elementSymbol) {
                case "typDokumentu":
                    UnitElement = new TypDocumentuUnit();
                    break;
                case "nrDokumentu":
                    UnitElement = new NRDocumentuUnit();
                    break;
                case "dataDokumentu":
                    UnitElement = new DataDokumentu();
                    break;
                case "organWydajacy":
                    UnitElement = new OrganWydajacy();
                    break;
                case "przedmiotRegulacji":
                    UnitElement = new PrzedmiotRegulacji();
                    break;

                case "podstawaPrawna":
                    UnitElement = new PodstawaPrawnaUnit();
                    break;

                case "zalacznik":
                case "zalacznik_typDokumentu":
                case "zalacznik_organWydajacy":
                case "zalacznik_dataDokumentu":
                case "zalacznik_zalacznika":
                    UnitElement = new AttachmentElements();
                    break;

                case "trescZalacznikowa":
                case "trescUzasadnienia":
                    UnitElement = new NotDefinedUnit();
                    break;

                case "zalacznik_tytul":
                case "uzasadnienie":
                    UnitElement = new AttachmentTitleElements();
                    break;

                case "czesc":
                case "czesc_tytul":
                case "cyfraRzymskaWyzszegoRzedu":
                case "wielkaLiteraWyzszegoRzedu":
                    UnitElement = new CzescUnit();
                    break;

                case "ksiega":
                case "ksiega_tytul":
                    UnitElement = new BookUnit();
                    break;

                case "tytul":
                    UnitElement = new TytulHigherUnit();
                    break;

                case "tytul_tytul":
                    UnitElement = new TytulTytulHigherUnit();
                    break;

                case "dzial":
                    UnitElement = new DzialUnit();
                    break;

                case "dzial_tytul":
                    UnitElement = new DzialTytulUnit();
                    break;

                case "rozdzial":
                    UnitElement = new RozdzialUnit();
                    break;

                case "rozdzial_tytul":
                    UnitElement = new RozdzialTytulUnit();
                    break;

                case "par":
                case "art":
                    UnitElement = new ArtParagraphUnit();
                    break;

                case "pkt":
                    UnitElement = new PunktUnit();
                    break;

                case "lit":
                    UnitElement = new LiteraUnit();
                    break;

                case "tiret":
                    UnitElement = new TiretUnit();
                    break;

                case "ustep_kropka":
                    UnitElement = new UstepUnit();
                    break;

                case "pkt_czesc_wpolna_wylicz":
                    UnitElement = new PauzaPunktUnit();
                    break;

                case "lit_czesc_wpolna_kropka":
                    UnitElement = new PauzaLiteraUnit();
                    break;

                case "tiret_czesc_wpolna_kropka":
                    UnitElement = new PauzaTiretUnit();
                    break;

                default:
                    UnitElement = new NotDefinedUnit();
                    break;
            }

            //ustawienie referencji do obiektów ze struktury pomocniczej
            if (UnitElement != null) {
                UnitElement.Parent = parentUnit;
                UnitElement.Name = elementSymbol;
                // Attachment status set by the unit itself is kept; otherwise it spreads down from
                // an ancestor that has it.
                UnitElement.IsOutsideMainDocument = UnitElement.IsOutsideMainDocument || parentUnit.IsOutsideMainDocument;
                UnitElement.TemplateType = templeteType;
                // Copied from the tree node; DocumentProcess uses it as the key to the Word
                // paragraph.
                UnitElement.ParagraphNumberInWord = documentTree.ParagraphNumberInWord;

                // Left null for the first node of a sibling chain.
                if (documentTree.Previous != null) {
                    string prevElementSymbol = GetBaseElementSymbol(documentTree.Previous);
                    UnitElement.PrevElementBaseName = prevElementSymbol;
                }

                // Added before children and siblings are visited, so the list is in pre-order.
                unitList.Add(UnitElement);

                // Example: a pkt node whose parent is lit_zm is quoted with CitationByLetter. A
                // tiret under that pkt has a plain pkt parent, so GetCitationByElement gives
                // OtherType. Because the parent unit is quoted with CitationByLetter, the tiret
                // takes that type instead. In this way the outer amending type carries down the
                // whole subtree.
                if (ContainAlterElement(documentTree) || IsParentInCitation(parentUnit)) {
                    UnitElement.InCitation = true;
                    UnitElement.CitationElementType = this.GetCitationByElement(documentTree);

                    if (IsParentInCitation(UnitElement.Parent) && UnitElement.Parent.CitationElementType != CitationElementType.None) {
                        UnitElement.CitationElementType = UnitElement.Parent.CitationElementType;
                    }
                }

                //rekurencja, dzieci
                if (documentTree.Child != null) {
                    this.CalculateDocumentTree(documentTree.Child, UnitElement);
                }

                if (documentTree.Next != null) {
                    //rekurencja na prawo
                    this.CalculateDocumentTree(documentTree.Next, UnitElement.Parent);
                }
            }
        }

        /// <summary>
        /// Prefers the structure element's main base symbol and falls back to the node's own base
        /// symbol when no structure element is attached.
        /// </summary>
        private string GetBaseElementSymbol(ITreeElem<IDocumentElement> documentTree) {
            if (documentTree.Key.StructureElem == null) {
                return documentTree.BaseStructureElementSymbol;
            }

            return documentTree.Key.StructureElem.GetMainBaseElementSymbol();
        }

        private static bool IsParentInCitation(UnitElement parentUnit) {
            return parentUnit != null && parentUnit.InCitation;
        }

        private static bool ContainAlterElement(ITreeElem<IDocumentElement> documentTree) {

            // A parent node with a null structure element is not treated as an amending unit.
            return documentTree.Parent != null && documentTree.Parent.Key.StructureElem != null && TreeProcessService.elementyZmieniajace.Contains(documentTree.Parent.Key.StructureElem.Symbol);
        }

        /// <summary>
        /// A null parent gives None. Without a parent structure element, the node's own
        /// StructureElementSymbol is matched instead. Example: parent par_zm gives
        /// CitationByArtPoint, tiret_zm_dod gives CitationByTiret, obwieszczenie_lit gives
        /// CitationByLetter, and any other symbol gives OtherType.
        /// </summary>
        private CitationElementType GetCitationByElement(ITreeElem<IDocumentElement> documentTree) {

            if (documentTree.Parent == null) {
                return CitationElementType.None;
            }

            string symbolParent = documentTree.Parent.Key.StructureElem == null ? documentTree.StructureElementSymbol :
                documentTree.Parent.Key.StructureElem.Symbol;

            switch (symbolParent) {
                case "par_zm":
                case "par_zm_dod":
                case "pkt_zm":
                case "pkt_zm_dod":
                case "art_zm":
                case "art_zm_dod":
                case "obwieszczenie_ustep_drugi_dwukropek_ktoryStanowi":
                case "obwieszczenie_pktUstepuDrugiego":
                    return CitationElementType.CitationByArtPoint;

                case "tiret_zm":
                case "tiret_zm_dod":
                    return CitationElementType.CitationByTiret;

                case "lit_zm":
                case "lit_zm_dod":
                case "obwieszczenie_lit":
                    return CitationElementType.CitationByLetter;

                default:
                    return CitationElementType.OtherType;
            }

        }
    }
}

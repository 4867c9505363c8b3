/*
 * Builds a styled Word document from a document tree and sets up the initial main-window model.
 * ExportDocument resolves a template type from the legal act type and has the template service
 * prepare a document from the given one. The tree service then turns the tree into a list of
 * units, each carrying a Word paragraph number, and DocumentProcess applies one style per matching
 * paragraph of the prepared document. InitWordMain loads document groups, and the first group's
 * types, through the structure elements manager that the constructor creates.
 */
using LegislatorWord.Document.Main;
using LegislatorWord.Document.Main.Providers;
using LegislatorWord.Document.UserSettings;
using LegislatorWord.DocTree;
using LegislatorWord.DocTree.Logic;
using LegislatorWord.JALTAVEL.Templete;
using LegislatorWord.JALTAVEL.TreeProcess;
using LegislatorWord.JALTAVEL.TreeProcess.UnitsElements.MetricElements;
using LegislatorWord.JALTAVEL.TreeProcess.UnitsElements.UnitElemetns;
using Microsoft.Office.Interop.Word;

using System.Collections.Generic;
using LegislatorWord.JALTAVEL.Extensions;
using LegislatorWord.JALTAVEL.TreeProcess.UnitsElements.HigherElements;
using LegislatorWord.JALTAVEL.TreeProcess.UnitsElements.Attachments;

namespace LegislatorWord.JALTAVEL
{
    using Document = Microsoft.Office.Interop.Word.Document;

    public class JaltavelExportService
    {
        private TemplateDocumentService templeteService;
        /// <summary>
        /// One tree service is created per export service and reused by every ExportDocument call
        /// on it.
        /// </summary>
        private TreeProcessService treeService;
        private TempleteTypeMapService templeteVerifier;
        IStructureElementsManager _structureElementsManager;
        
        public JaltavelExportService() {
            this.templeteService = new TemplateDocumentService();
            this.treeService = new TreeProcessService();
            this.templeteVerifier = new TempleteTypeMapService();

            this.InitializeFields();
        }

        public Document ExportDocument(ITreeElem<IDocumentElement> documentTree, Document Doc, string legalActType) {

            TemplateType templeteType = this.templeteVerifier.GetTemplateType(legalActType);

            // Styles are applied to this prepared document rather than to Doc, and it is what gets
            // returned. The paragraph numbers carried by the tree must therefore line up with this
            // document's paragraphs.
            Document tempDoc = this.templeteService.PrepareTempleteDocument(Doc, templeteType);
            List<UnitElement> listMEtod = this.treeService.CalculateJaltavelStyleForDocumentTree(documentTree, templeteType);

            DocumentProcess documentProcess = new DocumentProcess();
            return documentProcess.ApplayStyleToDocument(listMEtod, tempDoc);
        }

        public WordMain InitWordMain() {

            // inicjalizacja aplikacji Main
            List<DocumentGroup> documentGroups = _structureElementsManager.LoadDocumentGroups();

            // od razu zaznaczona jest pierwsza pozycja, trzeba uruchomic wycztanie dokumenttypow
            List<DocumentType> documentTypes = new List<DocumentType>();
            // With no groups the type list stays empty instead of indexing documentGroups[0].
            if (documentGroups.Count > 0) {
                documentTypes = _structureElementsManager.LoadDocumentTypes(documentGroups[0]);
            }

            // 2. tworzymy interfejs Main (nie ma obiektu na razie dokumentu)
            WordMain main = new WordMain(documentGroups, documentTypes, new List<UserDocumentTypeSettings>());

            main.InitTree();
            ITreeElem<IDocumentElement> tree = main.Tree;
            
            // wczytujemy choinkę strukturalną od razu dla pierwszej grupy typu przykładowo
            IStructureElement structureRoot = _structureElementsManager.GetStructureElement(main.DocumentGroup, "par_zm");

            return main;
        }

        private void InitializeFields() {
            _structureElementsManager = new StructureElementsManager();
        }

    }
}

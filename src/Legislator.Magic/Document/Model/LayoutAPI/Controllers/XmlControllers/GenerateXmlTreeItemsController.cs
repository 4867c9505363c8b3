/*
 * Turns a tree of legal-act items into one XML element for the act. Each item first builds its own
 * Xml, and the Xml of every item the root enumerates is appended under the root's Xml. The result
 * then passes through a fixed chain of controllers, each taking the current element and returning
 * the one the next step works on. Footnotes from the root's Word controller are added partway
 * through, and a comment carrying the version name is put first at the very end.
 */
using System;
using Legislator.Magic.Document.Model.Controllers.WordmlElementControllers;
using Legislator.Magic.Document.Model.Tree;
using Microsoft.Office.Interop.Word;
using System.Xml.Linq;
using Legislator.Common;
using Legislator.Enumerations;
using Legislator.Magic.Document.Model.Tree.Visitor;

namespace Legislator.Magic.Document.Model.LayoutAPI.Controllers.XmlControllers
{
    public class GenerateXmlTreeItemsController : IDisposable
    {
        /// <summary>
        /// Used only for the leading comment text; a null value gives just "Legislator " because
        /// string concatenation treats null as empty.
        /// </summary>
        private string versionName;

        public GenerateXmlTreeItemsController(string versionName)
        {
            this.versionName = versionName;
        }

        public void Dispose()
        {
        }

        public XElement GenerateXml(TreeItem rootItem)
        {
            // Every item, the root included, must build its Xml before any of it is read below,
            // since the root's Xml becomes the container the others are added to.
            rootItem.SetLegalActUnitXml();

            foreach (var item in rootItem)
            {
                item.SetLegalActUnitXml();
            }

            XElement actXml = rootItem.Xml;
            foreach (TreeItem tree in rootItem)
            {
                actXml.Add(tree.Xml);
            }

            // Every step below reassigns actXml from Execute, so a controller may return a
            // different element than it received. The order matters: for example, attachments are
            // gathered into their container only after elements have been moved into them.
            using (InsertLegalActMarkToXmlController controller = new InsertLegalActMarkToXmlController())
            {
                actXml = controller.Execute(actXml);
            }

            // Footnotes become one more child of the act after the legal-act marks are inserted,
            // so every later cleanup and attachment pass runs over them too.
            using (WordmlFootnotesElementController controller = new WordmlFootnotesElementController(actXml, rootItem.WordmlController.GetFootnotes(), rootItem.WordmlController))
            {
                actXml.Add(controller.GetXml());
            }

            using (RemoveEmptyFragmentsController controller = new RemoveEmptyFragmentsController())
            {
                actXml = controller.Execute(actXml);
            }

            using (RemoveEmptyAttachmentsController controller = new RemoveEmptyAttachmentsController())
            {
                actXml = controller.Execute(actXml);
            }

            using (ConcatFragmentsController controller = new ConcatFragmentsController())
            {
                actXml = controller.Execute(actXml);
            }

            // do tego miejsca elementy załączników są wstawiane do różnych elementów zawierających elementy abstrakcyjne (np. redakcja, podpis itp.)
            using (RecognizeBinaryAndIslandAttachmentsController controller = new RecognizeBinaryAndIslandAttachmentsController())
            {
                actXml = controller.Execute(actXml);
            }

            using (MoveElementsToAttachmentsController controller = new MoveElementsToAttachmentsController())
            {
                actXml = controller.Execute(actXml);
            }

            using (MoveTextAttachmentsToFirstAttachmentController controller = new MoveTextAttachmentsToFirstAttachmentController())
            {
                actXml = controller.Execute(actXml);
            }

            using (MoveAttachmentsToAttachmentsContainerController controller = new MoveAttachmentsToAttachmentsContainerController())
            {
                actXml = controller.Execute(actXml);
            }

            // do tego miejsca tworzony jest element redakcja w treści ustawy z jej zawartością (niesie ze sobą także wiele akcji porządkujących)
            // od teraz wszystkie elementy załączników muszą zostać wkładane w sposób AddFirst (w oddzielnej pętli na końcu), ponieważ funkcja tworzy wewnątrz treści ustawy redakcję,
            // a następnie podmienia ją za istniejący element (w innym razie podmiana nastąpiłaby na wstawionym elemencie).
            using (CreateJustificationOrOsrInTextController controller = new CreateJustificationOrOsrInTextController())
            {
                // The same controller instance runs twice, first for the OSR unit and then for the
                // justification unit.
                actXml = controller.Execute(actXml, LegalActUnit.OsrAttachmentInDocumentText);
                actXml = controller.Execute(actXml, LegalActUnit.JustificationAttachmentInDocumentText);
            }

            using (RemovePageBreakAfterSignaturePartController controller = new RemovePageBreakAfterSignaturePartController())
            {
                actXml = controller.Execute(actXml);
            }

            using (BuildRedactionalUnitsTreeController controller = new BuildRedactionalUnitsTreeController())
            {
                actXml = controller.Execute(actXml);
            }

            // Added after every pass, so the version comment ends up as the act's first node and
            // no controller above sees it.
            actXml.AddFirst(GetCommentWithAssemblyInfo());
            
            return actXml;
        }

        private XComment GetCommentWithAssemblyInfo()
        {
            return new XComment("Legislator " + versionName);
        }

        private XName W(string localName)
        {
            return OfficeConsts.W(localName);
        }

        /// <summary>
        /// Qualifies a local name through EdapConsts.N, so lookups by XName match the namespace as
        /// well as the local name.
        /// </summary>
        private XName N(string localName)
        {
            return EdapConsts.N(localName);
        }
    }
}

/*
 * Supplies the regulatory-impact-assessment parts of the shared attachment flow: the file dialog,
 * the paragraph text prefix, the numbering flag and the style. The base class drives the order of
 * the calls and combines the results.
 */
using Microsoft.Office.Interop.Word;
using Legislator.Magic.WordAddin.Controllers.DialogsControllers;
using Legislator.Magic.WordAddin.Controllers.StylesControllers;
using Legislator.Magic.WordAddin.Enumerations;

namespace Legislator.Magic.WordAddin.Controllers.ElementsControllers
{
    public class CreateNewUnitOsrAttachmentController : CreateNewUnitAttachmentBasedWordDocumentController
    {
        /// <summary>
        /// Tells the shared flow that this attachment kind is unnumbered.
        /// </summary>
        protected override bool WithNumber => false;

        protected override string GetParagraphTextStartText()
        {
            // The trailing space separates the prefix from any text the base flow appends after
            // it.
            return "Ocena skutków regulacji ";
        }

        /// <summary>
        /// The dialog accepts both docx and pdf files. A cancelled dialog can yield null, which is
        /// passed on as is.
        /// </summary>
        protected override string OpenFileDialogAndGetFileName()
        {
            string tmpFile = null;

            using (OpenDocxAndPdfFileDialogController docxController = new OpenDocxAndPdfFileDialogController())
            {
                tmpFile = docxController.Execute();
            }
            return tmpFile;
        }

        /// <summary>
        /// The style controller is disposed as soon as the style has been returned.
        /// </summary>
        protected override Style GetStyle(Microsoft.Office.Interop.Word.Document document)
        {
            using (CreateOsrAttachmentStyleController controller = new CreateOsrAttachmentStyleController())
            {
                return controller.Execute(document);
            }
        }
    }
}

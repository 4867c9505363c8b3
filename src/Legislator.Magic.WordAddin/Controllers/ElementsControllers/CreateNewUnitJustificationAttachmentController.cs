/*
 * Supplies the justification-specific parts of the shared attachment flow: the file dialog, the
 * paragraph text prefix, the numbering flag and the paragraph style. The base class decides when
 * each override is called and how the results are combined.
 */
using Microsoft.Office.Interop.Word;
using Legislator.Magic.WordAddin.Controllers.DialogsControllers;
using Legislator.Magic.WordAddin.Controllers.StylesControllers;
using Legislator.Magic.WordAddin.Enumerations;

namespace Legislator.Magic.WordAddin.Controllers.ElementsControllers
{
    public class CreateNewUnitJustificationAttachmentController : CreateNewUnitAttachmentBasedWordDocumentController
    {
        /// <summary>
        /// Tells the shared flow that this attachment kind is unnumbered.
        /// </summary>
        protected override bool WithNumber => false;

        protected override string GetParagraphTextStartText()
        {
            // The trailing space separates the prefix from any text the base flow appends after
            // it.
            return "Uzasadnienie ";
        }

        /// <summary>
        /// Returns whatever path the dialog yields, which may be null when the user cancels. The
        /// base flow must handle that case.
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
            using (CreateJustificationAttachmentStyleController controller = new CreateJustificationAttachmentStyleController())
            {
                return controller.Execute(document);
            }
        }
    }
}

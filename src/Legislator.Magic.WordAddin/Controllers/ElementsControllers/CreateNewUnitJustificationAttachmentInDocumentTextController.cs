/*
 * Types the justification heading directly into the document text at the cursor. It ends the
 * current paragraph, inserts a page break, applies the page-break style that it finds by display
 * name, and types the heading and a paragraph mark. If the non-articled text style exists, it is
 * then applied to the paragraph that follows. Dispose does no work, so wrapping the controller in
 * a using block has no effect on cleanup.
 */
using CommonShared.Enums.Documents;
using Microsoft.Office.Interop.Word;
using System;
using System.Linq;
using Legislator.Magic.WordAddin.Controllers.StylesControllers;
using Legislator.Magic.Document.Model.LayoutAPI.Controllers;

namespace Legislator.Magic.WordAddin.Controllers.ElementsControllers
{
    public class CreateNewUnitJustificationAttachmentInDocumentTextController : IDisposable
    {
        public void Dispose()
        {
        }

        internal bool Execute(WordmlController wordmlController)
        {
            Style attachmentStyle = GetStyle(wordmlController.Document);
            // Matched by display name. FirstOrDefault yields null when no style has this name.
            var pageBreakStyle = wordmlController.Styles.Where(x => x.Name == "SOLMEREN PRO JustificationAttachmentInDocumentText").FirstOrDefault();
            wordmlController.TypeText("\r\n");
            // Character 12 is a form feed, which Word stores as a manual page break. The heading
            // therefore starts on a new page.
            wordmlController.TypeText(((char)12).ToString());
            wordmlController.SetStyle(pageBreakStyle);
            wordmlController.TypeText("UZASADNIENIE");
            wordmlController.TypeText("\r\n");
            // This style is matched by Id, not by Name. When it is missing, the following text
            // keeps whatever style is current.
            var tekstNieartykulowanyStyle = wordmlController.Styles.Where(x => x.Id == "NIEARTTEKSTtekstnieartykuowanynppodstprawnarozplubpreambua").FirstOrDefault();
            if (tekstNieartykulowanyStyle != null)
            {
                wordmlController.SetStyle(tekstNieartykulowanyStyle);
            }

            // Returns true whatever the lookups found.
            return true;
        }

        private Style GetStyle(Microsoft.Office.Interop.Word.Document document)
        {
            using (CreateJustificationAttachmentInDocumentTextStyleController controller = new CreateJustificationAttachmentInDocumentTextStyleController())
            {
                return controller.Execute(document);
            }
        }
    }
}

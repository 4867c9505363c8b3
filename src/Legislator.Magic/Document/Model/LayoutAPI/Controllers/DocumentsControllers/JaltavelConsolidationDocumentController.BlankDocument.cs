/*
 * Gives the controller a private CloseBlankDocument that passes the Word application to the
 * same-named extension method from LayoutAPI.Extensions.
 */
using Legislator.Magic.Document.Model.LayoutAPI.Extensions;
using Word = Microsoft.Office.Interop.Word;

namespace Legislator.Magic.Document.Model.LayoutAPI.Controllers.DocumentsControllers
{
    public partial class JaltavelConsolidationDocumentController
    {
        private void CloseBlankDocument(Word.Application application) => application.CloseBlankDocument();
    }
}

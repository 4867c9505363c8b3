/*
 * Closes a Word document without saving it or routing it to anyone.
 */
using System;

namespace Legislator.Magic.Document.Model.LayoutAPI.Controllers.DocumentsControllers
{
    public class CloseDocumentController: IDisposable
    {
        public void Dispose()
        {
          
        }

        public void Execute(Microsoft.Office.Interop.Word.Document document)
        {
            object saveChanges = false;
            object missing = Type.Missing;
            // The same false value is passed as both SaveChanges and RouteDocument, and
            // Type.Missing leaves OriginalFormat at its default.
            document.Close(ref saveChanges, ref missing, ref saveChanges);
           
        }
    }
}

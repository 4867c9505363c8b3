/*
 * Closes the document, if one is given, and then quits Word, discarding unsaved changes both
 * times. It returns true, and exceptions from either call reach the caller.
 */
using Microsoft.Office.Interop.Word;

namespace VELVENEX.Export.Word.WordControllers
{
    public class QuitWordApplicationController : IQuitWordApplicationController
    {
        public void Dispose()
        {
        }

        public bool QuitWordApplication(Application application, Document document = null)
        {
            if (document != null)
            {
                document.Close(false);
            }
            application.Quit(SaveChanges: false);
            return true;
        }
    }
}

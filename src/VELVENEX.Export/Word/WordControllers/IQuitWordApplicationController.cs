/*
 * Contract for closing an optional document and then quitting Word.
 */
using Microsoft.Office.Interop.Word;

namespace VELVENEX.Export.Word.WordControllers
{
    public interface IQuitWordApplicationController: System.IDisposable
    {
        bool QuitWordApplication(Application application, Document document = null);
    }
}

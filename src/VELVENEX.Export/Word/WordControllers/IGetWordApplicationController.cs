/*
 * Contract for obtaining a running Word Application instance.
 */
using Microsoft.Office.Interop.Word;

namespace VELVENEX.Export.Word.WordControllers
{
    public interface IGetWordApplicationController: System.IDisposable
    {
        Application GetWordApplication();
    }
}

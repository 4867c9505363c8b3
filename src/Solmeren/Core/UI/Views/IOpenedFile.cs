/*
 * Holds the settable result of opening a file: a success flag, path, editor form and a magic-file
 * flag.
 */
using System.Windows.Forms;

namespace Solmeren.Core.UI.Views
{
 
    public interface IOpenedFile
    {
        bool Succeed { get; set; }
        string FilePath { get; set; }
        Form EditorForm { get; set; }
        bool IsMagicFile { get; set; }

    }
}

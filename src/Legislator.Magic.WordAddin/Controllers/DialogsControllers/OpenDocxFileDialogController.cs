using System;
using System.Windows.Forms;

namespace Legislator.Magic.WordAddin.Controllers.DialogsControllers
{
    /// <summary>
    /// Kontroler reprezentujący okno dialogowe otwarcia dokumentów Microsoft Word
    /// </summary>
    public class OpenDocxFileDialogController : IDisposable
    {
        #region IDisposable members
        /// <summary>
        /// Zwalnia zasoby
        /// </summary>
        public void Dispose()
        {
        }
        #endregion

        #region Public methods
        /// <summary>
        /// Metoda wykonuje kontroler wyświetlający okno dialogowe otwarcia dokumentu Microsoft Word
        /// </summary>
        public String Execute()
        {
            // Only .docx can be chosen here, though callers that append attachments also accept
            // PDF in other paths.
            using (OpenFileDialog openFileDialog = new OpenFileDialog() {
                Title = "Otwórz dokument Microsoft Word",
                Filter = "Dokument Microsoft Word (*.docx)|*.docx",
            })
            {
                if (openFileDialog.ShowDialog() == DialogResult.OK)
                {
                    return openFileDialog.FileName;
                }
            }

            // Null means the user cancelled the dialog.
            return null;
        }
        #endregion
    }
}

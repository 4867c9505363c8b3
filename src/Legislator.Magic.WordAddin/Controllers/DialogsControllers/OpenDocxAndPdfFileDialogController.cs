using System;
using System.Windows.Forms;

namespace Legislator.Magic.WordAddin.Controllers.DialogsControllers
{
    /// <summary>
    /// Kontroler reprezentujący okno dialogowe otwarcia dokumentów Microsoft Word lub PDF
    /// </summary>
    public class OpenDocxAndPdfFileDialogController : IDisposable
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
        /// Metoda wykonuje kontroler wyświetlający okno dialogowe otwarcia określonych plików
        /// </summary>
        public String Execute()
        {
            // The last filter entry joins the three types so all of them can be listed together.
            using (OpenFileDialog openFileDialog = new OpenFileDialog() {
                Title = "Otwórz dokument Microsoft Word lub dokument PDF",
                Filter = "Dokumenty programu Word (*.docx)|*.docx|Dokumenty programu Word 97-2003 (*.doc)|*.doc|Dokumenty PDF (*.pdf)|*.pdf|Wszystkie dokumenty (*.docx;*.doc;*.pdf)|*.docx;*.doc;*.pdf",
            })
            {
                if (openFileDialog.ShowDialog() == DialogResult.OK)
                {
                    return openFileDialog.FileName;
                }
            }

            // Null means the user cancelled; callers treat it as a non-existent file.
            return null;
        }
        #endregion
    }
}

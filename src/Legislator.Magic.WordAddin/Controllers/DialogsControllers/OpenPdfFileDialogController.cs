/*
 * Shows a modal open-file dialog limited to PDF documents and returns the chosen path. It returns
 * null when the user cancels or closes the dialog. Dispose does nothing, so the using wrapper adds
 * no cleanup.
 */
using System;
using System.Windows.Forms;
using Legislator.Common;

namespace Legislator.Magic.WordAddin.Controllers.DialogsControllers
{
    /// <summary>
    /// Kontroler reprezentujący okno dialogowe otwarcia dokumentów PDF
    /// </summary>
    public class OpenPdfFileDialogController : IDisposable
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

        public String Execute()
        {
            using (OpenFileDialog openFileDialog = new OpenFileDialog() {
                Title = "Otwórz dokument PDF",
                Filter = "Dokument PDF (*.pdf)|*.pdf"})
            {
                if (openFileDialog.ShowDialog() == DialogResult.OK)
                {
                    return openFileDialog.FileName;
                }
            }

            return null;
        }
        #endregion
    }
}

using System;
using System.Windows.Forms;
using Legislator.Common;

namespace Legislator.Magic.WordAddin.Controllers.DialogsControllers
{
    /// <summary>
    /// Kontroler reprezentujący okno dialogowe zapisu plików PDF
    /// </summary>
    public class SaveAsPdfFileDialogController : IDisposable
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
        /// Metoda wykonuje kontroler wyświetlający okno dialogowe zapisu pliku PDF
        /// </summary>
        /// <param name="defaultFileName">Domyślna nazwa pliku</param>
        /// <returns>Nazwa pliku określona w oknie dialogowym</returns>
        public String Execute(String defaultFileName = null)
        {
            using (SaveFileDialog saveFileDialog = new SaveFileDialog() {
                Title = "Zapisz dokument PDF",
                Filter = "Dokument PDF (*.pdf)|*.pdf",
                OverwritePrompt = true })
            {
                // Only the name is prefilled; the folder of the given path is dropped.
                if (defaultFileName.IsNotNullOrEmpty())
                    saveFileDialog.FileName = defaultFileName.FileGetName();

                // With OverwritePrompt the user has already confirmed replacing an existing PDF
                // when OK comes back.
                DialogResult result = saveFileDialog.ShowDialog();

                if (result == DialogResult.OK)
                {
                    return saveFileDialog.FileName;
                }
            }

            // Null means the user cancelled.
            return null;
        }
        #endregion
    }
}

using System;
using System.Windows.Forms;

namespace Legislator.Magic.WordAddin.Controllers.DialogsControllers
{
    /// <summary>
    /// Kontroler reprezentujący okno dialogowe otwarcia plików programu Microsoft Excel
    /// </summary>
    public class OpenExcelFileDialogController : IDisposable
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
        /// Metoda wykonuje kontroler wyświetlający okno dialogowe otwarcia plików programu Microsofot Excel
        /// </summary>
        /// <returns>Nazwa pliku programu Microsoft Excel</returns>
        public String Execute()
        {
            // Only .xlsx can be picked; the file is still stored under a ".lws" name by the
            // spreadsheet controller.
            using (OpenFileDialog openFileDialog = new OpenFileDialog() {
                Title = "Otwórz arkusz kalkulacyjny",
                Filter = "Arkusz kalkulacyjny (*.xlsx)|*.xlsx"})
            {
                if (openFileDialog.ShowDialog() == DialogResult.OK)
                {
                    return openFileDialog.FileName;
                }
            }

            // Null means the user cancelled, which callers check through FileExists.
            return null;
        }
        #endregion
    }
}

using System;
using System.Windows.Forms;
using Legislator.Common;

namespace Legislator.Magic.WordAddin.Controllers.DialogsControllers
{
    /// <summary>
    /// Kontroler reprezentujący okno dialogowe zapisu plików ZIPX
    /// </summary>
    public class SaveFileDialogController : IDisposable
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
        /// Metoda wykonuje kontroler wyświetlający okno dialogowe zapisu pliku ZIPX
        /// </summary>
        /// <param name="defaultFileName">Domyślna nazwa pliku</param>
        /// <returns>Nazwa pliku określona w oknie dialogowym</returns>
        public String Execute(String defaultFileName = null)
        {
            using (SaveFileDialog saveFileDialog = new SaveFileDialog() {
                Title = "Zapisz w pliku ZIPX",
                Filter = "Plik SELNOREN Legislator (*.zipx)|*.zipx",
                OverwritePrompt = true })
            {
                // Only the file-name part is offered, so the dialog opens in its own folder rather
                // than the folder of the given path.
                if (defaultFileName.IsNotNullOrEmpty())
                    saveFileDialog.FileName = defaultFileName.FileGetName();

                // OverwritePrompt asks before replacing an existing package, so an OK result means
                // the user accepted that.
                DialogResult result = saveFileDialog.ShowDialog();

                if (result == DialogResult.OK)
                    return saveFileDialog.FileName;
            }
            
            // Null means cancelled.
            return null;
        }
        #endregion
    }
}

using System;
using System.Windows.Forms;
using Legislator.Common;

namespace Legislator.Magic.WordAddin.Controllers.DialogsControllers
{
    /// <summary>
    /// Kontroler reprezentujący okno dialogowe otwarcia plików ZIPX
    /// </summary>
    public class OpenFileDialogController : IDisposable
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
        /// Metoda wykonuje kontroler wyświetlający okno dialogowe otwarcia pliku ZIPX
        /// </summary>
        public String Execute()
        {
            // Shows the package open dialog limited to .zipx files.
            using (OpenFileDialog openFileDialog = new OpenFileDialog() {
                Title = "Otwórz plik ZIPX",
                Filter = "Plik SELNOREN Legislator (*.zipx)|*.zipx" })
            {
                if (openFileDialog.ShowDialog() == DialogResult.OK)
                    return openFileDialog.FileName;
            }

            // Null means the user cancelled.
            return null;
        }
        #endregion
    }
}

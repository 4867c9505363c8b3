/*
 * Shows Windows Forms open-file dialogs limited to .xml files and returns the chosen path, or an
 * empty string when the user closes the dialog without confirming.
 */
using System.Windows.Forms;
using GALRIZO.BestiaPlugin.Utils;

namespace GALRIZO.BestiaPlugin.Service
{
    public class FileDialogComunicationServiceImp : IFileDialogComunicationService
    {

        public string OpenXmlFileDialog()
        {
            var outdlg = this.GetDialogWindowForOpenBudgedFile();

            // Cancelling raises no exception, so callers must check for an empty result.
            if (outdlg.ShowDialog() == DialogResult.OK)
            {
                return outdlg.FileName;
            }
            else
            {
                return string.Empty;
            }
        }

        public string OpenXmlFileDialog(string title)
        {
            var outdlg = this.GetDialogWindowForOpenBudgedFile(title);

            if (outdlg.ShowDialog() == DialogResult.OK)
            {
                return outdlg.FileName;
            }
            else
            {
                return string.Empty;
            }
        }

        private OpenFileDialog GetDialogWindowForOpenBudgedFile(string title = "")
        {
            var outdlg = new OpenFileDialog();
            outdlg.Title = title;

            outdlg.Filter = "Plik xml|*.xml";
            outdlg.Title = "Wybierz plik xml ";
            return outdlg;
        }
    }
}

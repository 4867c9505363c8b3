/*
 * Shows one XML signature in a modal window. It writes the signature to a temporary .xml file, an
 * embedded web browser opens that file, and the file is deleted when the window closes.
 * ShowSignature is the entry point: it does nothing for null, otherwise it builds the form, shows
 * it as a dialog and disposes it.
 */
using System;
using Solmeren.Common.Extensions;
using System.IO;
using System.Windows.Forms;
using System.Xml.Linq;

namespace Solmeren.Security.Forms.SignatureInfos
{
    /// <summary>
    /// Okno podglądu jednego podpisu
    /// </summary>
    public partial class DigitalSignaturePreviewForm : DevExpress.XtraEditors.XtraForm
    {
        private string TempFilePath = string.Empty;

        public DigitalSignaturePreviewForm()
        {
            InitializeComponent();
            this.Text = "Podgląd sygnatury podpisu";
            this.Icon = Properties.Resources.XAdES;
        }

        /// <summary>
        /// Tworzy obiekt i wyświetla sygnaturę
        /// </summary>
        /// <param name="signature">Xml podpisu</param>
        public DigitalSignaturePreviewForm(XElement signature) : this()
        {
            // The file must exist before Navigate, which loads it by path.
            this.TempFilePath = CommonSharedStringExtensions.FileGetTempFilePath("xml", null);
            signature.Save(TempFilePath);
            this.wb.Navigate(TempFilePath);
        }

        private void DigitalSignaturePreviewForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            try {
                // Any failure while deleting is swallowed, so closing the window never throws and
                // the temporary file may be left behind.
                if (File.Exists(TempFilePath)) { File.Delete(TempFilePath); }
            }
            catch { }
        }

        /// <summary>
        /// Wyświetla podpis w oknie podglądu
        /// </summary>
        /// <param name="signature">Podpis do wyświetlenia</param>
        public static void ShowSignature(XElement signature)
        {
            if(signature != null)
            {
                using (DigitalSignaturePreviewForm preview = new DigitalSignaturePreviewForm(signature))
                {
                    preview.ShowDialog();
                }
            }
        }
    }
}

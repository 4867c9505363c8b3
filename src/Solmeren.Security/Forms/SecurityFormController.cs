using Solmeren.Security.SBXML.Common;
using Solmeren.Security.SBXML.Verification;
using Solmeren.Security.SBXML.Verification.ResultsInfo;
using Solmeren.Security.SBXML.Signing;
using SBX509;
using System;

namespace Solmeren.Security.Forms
{
    /// <summary>
    /// Kontroller odpowiedzialny za weryfikację podpisu oraz za wybór certyfikatu.
    /// </summary>
    public static class SecurityFormController
    {
        public static bool EpuapMode { get; set; }

        #region Methods

        /// <summary>
        /// Metoda pokazuje wynik weryfikacji.
        /// </summary>
        /// <param name="resultInfo"></param>
        public static void ShowResult(SignaturesVerifyInfo resultInfo)
        {
            VerificationResultsForm.ShowResult(resultInfo);
        }

        /// <summary>
        /// Metoda weryfikuje dokuemnt XML.
        /// </summary>
        /// <param name="xmlFilePath">Path do pliku XML</param>
        public static SignaturesVerifyInfo Verify(string xmlFilePath, bool showResultForm)
        {
            var resultInfo = VerificationController.Verify(xmlFilePath);
            if (showResultForm && resultInfo != null)
            {
                ShowResult(resultInfo);
            }
            // The wait cursor is set after the result form closes, so the caller has to restore
            // it.
            if (CommonShared.AssemblyInformation.IsGuiApplication)
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            }
            return resultInfo;
        }

        /// <summary>
        /// Metoda weryfikuje plik ZipX.
        /// </summary>
        /// <param name="zipxFile">Kontroller plik zipx</param>
        public static SignaturesVerifyInfo Verify(Zipx.IZipxFileController zipxFile, bool showResultForm)
        {
            var resultInfo = VerificationController.Verify(zipxFile);

            if (resultInfo != null)
            {
                if (showResultForm)
                {
                    ShowResult(resultInfo);
                }
            }
            if (CommonShared.AssemblyInformation.IsGuiApplication)
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            }
            return resultInfo;
        }

        /// <summary>
        /// Metoda pobiera ustawienia podpisu.
        /// </summary>
        /// <param name="qualifiedOnly">Pole określające, czy filtrować certyfikaty po kluczu UC w przypadku podpisu kwalifikowanego.</param>
        /// <param name="couterSign">Pole określające, czy to jest kontrasygnowanie lub początek sygnatury.</param>
        /// <returns>Ustawienia podpisu.</returns>
        public static Security.SBXML.Signing.SignSettings GetSignSettings(bool qualifiedOnly, Security.SBXML.Signing.CounterSignOption couterSign, bool initialsSign = false)
        {
            // The dialog defaults the document date to the current time.
            return GetSignSettings(qualifiedOnly, couterSign, DateTime.Now, initialsSign);
        }

        /// <summary>
        /// Metoda pobiera ustawienia podpisu.
        /// </summary>
        /// <param name="qualifiedOnly">Pole określające, czy filtrować certyfikaty po kluczu UC w przypadku podpisu kwalifikowanego.</param>
        /// <param name="couterSign">Pole określające, czy to jest kontrasygnowanie lub początek sygnatury.</param>
        /// <returns>Ustawienia podpisu.</returns>
        public static Security.SBXML.Signing.SignSettings GetSignSettings(bool qualifiedOnly, Security.SBXML.Signing.CounterSignOption couterSign, DateTime documentDate, bool initialsSign = false, bool documentDateEnabled = true)
        {
            // The signing controller is initialised on first use, so the certificate dialog can
            // also be opened before any signing.
            if (!SigningController.Initialized)
            {
                SigningController.Initialize();
            }

            return WinCertStorageForm.GetSettings(qualifiedOnly, couterSign, documentDate, initialsSign, documentDateEnabled);
        }

        /// <summary>
        /// Metoda pozwala na wybranie certyfikatu z magazynu systemowego Windows.
        /// </summary>
        /// <returns>Certyfikat.</returns>
        public static System.Security.Cryptography.X509Certificates.X509Certificate2 ChooseCertificate()
        {
            return WinCertStorageForm.ChooseCertificate();
        }

        /// <summary>
        /// Pobieranie certyfikatu wg. numeru seryjnego.
        /// </summary>
        /// <param name="serialNumber"></param>
        /// <returns></returns>
        public static TElX509Certificate GetCertificateBySerialNumber(string serialNumber)
        {
            return WinCertStorageForm.GetCertificateBySerialNumber(serialNumber);
        }

        /// <summary>
        /// Wyświetlanie certyfikatu
        /// </summary>
        /// <param name="certificate">Certyfikat SBXML</param>
        public static void ShowCertificate(TElX509Certificate certificate)
        {
            CertDetailsForm.ShowCertificate(certificate);
        }

        /// <summary>
        /// Wyświetlanie certyfikatu
        /// </summary>
        /// <param name="certificate">Certyfikat kryptograficzny</param>
        public static void ShowCertificate(System.Security.Cryptography.X509Certificates.X509Certificate2 certificate)
        {
            CertDetailsForm.ShowCertificate(certificate);
        }

        /// <summary>
        /// Wyświetlanie certyfikatu
        /// </summary>
        /// <param name="signedFileName">Nazwa pliku z podpisem</param>
        public static void ShowCertificate(string signedFileName)
        {
            // Each certificate found in the file opens its own details window, one after another.
            var certificates = CertificateHelper.GetCertificates(signedFileName);
            foreach (var certyfikat in certificates)
            {
                ShowCertificate(certyfikat);
            }
        }

        #endregion Methods
    }
}

/*
 * Holds display fields for one certificate, each with a Polish DisplayName label, together with
 * the underlying library certificate. AddCertificate attaches the certificate and returns the same
 * item, so it can be chained after construction. GetX509Certificate turns it into a .NET
 * X509Certificate2 and prefers a matching copy from the current user's My or AddressBook store
 * over the converted one. The display properties are set separately and are not filled from the
 * attached certificate by this class.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using CommonShared;
using Solmeren.Security.Properties;
using System.Security.Cryptography.X509Certificates;

namespace Solmeren.Security.SBXML.Signing
{
    /// <summary>
    /// Klasa/obiekt/kontener przechowujący krytyczne dane na temat certyfikatu.
    /// </summary>
    public sealed class WinCertStorageItem
    {
        #region Properties

        #region IssuerTo

        /// <summary>
        /// Wydano dla.
        /// </summary>
        [DisplayName("Wydany dla")]
        public string IssuerTo { get; set; }
        #endregion

        #region IssuerBy

        /// <summary>
        /// Wydano przez.
        /// </summary>
        [DisplayName("Wydany przez")]
        public string IssuerBy { get; set; }
        #endregion

        #region SerialNumber

        /// <summary>
        /// Numer seryjny certyfikatu.
        /// </summary>
        [DisplayName("Numer seryjny")]
        public string SerialNumber { get; set; }
        #endregion

        #region ValidTo

        /// <summary>
        /// Ważny do.
        /// </summary>
        [DisplayName("Ważny do")]
        public DateTime ValidTo { get; set; }
        #endregion

        #region Qualified

        /// <summary>
        /// Informacja czy certyfikat jest kwalifikowany.
        /// </summary>
        [DisplayName("Kwalifikowany")]
        public bool Qualified { get; set; }
        #endregion

        #region ShowCertificate

        /// <summary>
        /// Ikona pokaż szczegóły certyfikatu.
        /// </summary>
        [DisplayName("Pokaż")]
        public Image ShowCertificate
        {
	        // Every item returns the same resource image, and assignments to this property are
	        // discarded.
	        get { return Resources.Lupka; }
            set { }
        }
        #endregion
        #endregion

        #region Methods

        #region AddCertificate

        /// <summary>
        /// Replaces any previously attached certificate.
        /// </summary>
        public WinCertStorageItem AddCertificate(SBX509.TElX509Certificate cert)
        {
            m_Certificate = cert;
            return this;
        }
        #endregion

        #region GetCertificate

        public SBX509.TElX509Certificate GetCertificate()
        {
            return m_Certificate;
        }
        #endregion

        #region GetX509Certificate

        /// <summary>
        /// Returns null when no certificate is attached. The store lookup matches only on serial
        /// number and includes expired certificates because validOnly is false; it takes the first
        /// hit. When neither store has a match, the converted copy is returned.
        /// </summary>
        public X509Certificate2 GetX509Certificate()
        {
            if (m_Certificate != null)
            {
                X509Certificate2 compCert = m_Certificate.ToX509Certificate2(false);

                // po numerze seryjnym certyfikatu wyszukaj go w magazynie
                X509Store store = new X509Store(StoreName.My, StoreLocation.CurrentUser);
                store.Open(OpenFlags.ReadOnly);
                X509Certificate2Collection certCollection = store.Certificates.Find(X509FindType.FindBySerialNumber,
                    compCert.SerialNumber, false);

                if (certCollection != null && certCollection.Count > 0)
                    return certCollection[0];

                // wew. magazynu oprogramowania Outlook
                store = new X509Store(StoreName.AddressBook, StoreLocation.CurrentUser);
                store.Open(OpenFlags.ReadOnly);
                certCollection = store.Certificates.Find(X509FindType.FindBySerialNumber,
                    compCert.SerialNumber, false);

                if (certCollection != null && certCollection.Count > 0)
                    return certCollection[0];

                // zwróc tymczasowy certyfikat
                return compCert;
            }

            return null;
        }
        #endregion
        #endregion

        #region Private methods
        /// <summary>
        /// Assigned only through AddCertificate and stays null until then.
        /// </summary>
        SBX509.TElX509Certificate m_Certificate = null;
        #endregion
    }
}

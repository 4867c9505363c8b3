using CommonShared.Enumerations;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.IO;

namespace Solmeren.Security
{
    /// <summary>
    /// Interfejs z informacjami dotyczącymi danych do podpsiania.
    /// </summary>
    public interface ISigningDataSettings
    {
        #region Ustawienia podpisania dokumentów

        /// <summary>
        /// Parameters for java cryptography.
        /// </summary>
        string JavaParameters { get; }

        /// <summary>
        /// Numer seryjny certyfikatu TSA
        /// </summary>
        string TSASerialNumber { get; }

        /// <summary>
        /// Adres serwera TSA
        /// </summary>
        string TSAUrl { get; }

        /// <summary>
        /// Wykorzystywać certyfikat nieusługodawcy do podpisania dokumentów.
        /// </summary>
        bool UseUnqualifiedCertificates { get; }

        /// <summary>
        /// Uruchomienie procesu podpisujacego w osobnym procesie.
        /// </summary>
        bool SignInSeparatedProcess { get; }

        /// <summary>
        /// Uruchomienie procesu podpisujacego w osobnym procesie x86.
        /// </summary>
        bool SignInSeparatedProcessx86 { get; }

        /// <summary>
        /// Wykorzystywać szybki, uproszczony podpis.
        /// </summary>
        bool UseSimpleSigning { get; }

        /// <summary>
        /// Automatycznie nadawac status podpisywanego dokumentu.
        /// </summary>
        bool SimpleSigningAutoStatus { get; }

        /// <summary>
        /// Pokazać okno podglądu dokumentu.
        /// </summary>
        bool SimpleSigningPreviewWindow { get; }

        /// <summary>
        /// Certyfikat do szybkiego podpisu.
        /// </summary>
        string SimpleSigningCertificate { get; }

        /// <summary>
        /// Typ podpisywania xades.
        /// </summary>
        int SimpleSigningXadesType { get; }

        /// <summary>
        /// Typ commitment'u do podpisu.
        /// </summary>
        int SimpleSigningCommitmentType { get; }

        /// <summary>
        /// Typ hasha podpisu.
        /// </summary>
        int SimpleSigningHashType { get; }

        /// <summary>
        /// Format podpisu.
        /// </summary>
        int SimpleSigningTransformType { get; }

        /// <summary>
        /// Dodać do podpisu zewnętrzny plik.
        /// </summary>
        bool SimpleSigningAttachments { get; }

        /// <summary>
        /// Czy zamykac program po podpisaniu.
        /// </summary>
        bool SimpleSigningCloseAfterSign { get; }

        /// <summary>
        /// Czy wykorzystywac date z dokumentu jako date podpisu.
        /// </summary>
        bool UseDocumentDateAsSigningDate { get; }

        /// <summary>
        /// Czy dodać do podpisanego pliku PDF informacje o aspektach PDF podpisu
        /// </summary>
        bool AppendPadesToPDF { get; }
        
        /// <summary>
        /// Ustawienie do konfigurowania wyswietlania PDF podpisu w pliku PDF
        /// jesli nie dostarczono obrazka podpisu
        /// </summary>
        bool DoNotShowPadesInPdf { get; }

        /// <summary>
        /// Czy wykorzystywac w podpisie date przy podpisie uproszonym.
        /// </summary>
        bool SimpleSigningUseCurrentDate { get; }

        /// <summary>
        /// Typy aktów prawnych które nie wymagają podawania numerów.
        /// </summary>
        List<LegalActType> SimpleSigningTypesThatNotRequiredNumber { get; }
        #endregion
    }

}

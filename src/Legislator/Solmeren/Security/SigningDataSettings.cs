using CommonShared.Enumerations;
using System.Collections.Generic;

namespace Solmeren.Security
{
  /// <summary>
  /// Klasa zawierająca ustawienia podpisywania
  /// </summary>
  public class SigningDataSettings : ISigningDataSettings
  {
    /// <summary>
    /// Parametry Java
    /// </summary>
    public string JavaParameters { get; set; }

    /// <summary>
    /// Adres serwera znacznika czasu
    /// </summary>
    public string TSAUrl { get; set; }

    /// <summary>
    /// Numer seryjny certyfikatu do podpisania znacznika czasu
    /// </summary>
    public string TSASerialNumber { get; set; }


    /// <summary>
    /// Użyj prostego podpisywania XAdES
    /// </summary>
    public bool UseSimpleSigning { get; set; }

    /// <summary>
    /// Użyj certyfikatów niekwalifikowanych
    /// </summary>
    public bool UseUnqualifiedCertificates { get; set; }

    /// <summary>
    /// Użyj aktualnej daty
    /// </summary>
    public bool SimpleSigningUseCurrentDate { get; set; }

    /// <summary>
    /// Użyj daty dokumentu jako datę podpisania dokumentu
    /// </summary>
    public bool UseDocumentDateAsSigningDate { get; set; }

    /// <summary>
    /// Auto schowanie aplikacji po podpisaniu dokumentu
    /// </summary>
    public bool SimpleSigningAutoStatus { get; set; }

    /// <summary>
    /// Okno podglądu przed podpisaniem
    /// </summary>
    public bool SimpleSigningPreviewWindow { get; set; }

    /// <summary>
    /// Numer certyfikatu, którym ma być podpisany dokument
    /// </summary>
    public string SimpleSigningCertificate { get; set; }

    /// <summary>
    /// Rodzaj transformacji podczas podpisywania dla dokumentu załączonego do podpisu: bez transformacji, base64, b64+cmode
    /// </summary>
    public int SimpleSigningTransformType { get; set; }

    /// <summary>
    /// Rodzaj kodowania skrótu załączonego dokumentu w podpisie: SHA-1, SHA-256
    /// </summary>
    public int SimpleSigningHashType { get; set; }

    /// <summary>
    /// Zamknij aplikację po podpisaniu
    /// </summary>
    public bool SimpleSigningCloseAfterSign { get; set; }

    /// <summary>
    /// Rodzaj zobowiązania podpisu
    /// </summary>
    public int SimpleSigningCommitmentType { get; set; }

    /// <summary>
    /// Lista typów aktów/dokumentów, które nie wymagają podania numeru
    /// </summary>
    public List<LegalActType> SimpleSigningTypesThatNotRequiredNumber { get; set; }

    /// <summary>
    /// Pokaż załączniki?
    /// </summary>
    public bool SimpleSigningAttachments { get; set; }

    /// <summary>
    /// Rodzaj podpisu XAdES
    /// </summary>
    public int SimpleSigningXadesType { get; set; }

    /// <summary>
    /// Podpisywane wewnątrz osobnego procesu
    /// </summary>
    public bool SignInSeparatedProcess { get; set; }

    /// <summary>
    /// Podpisuj wewnątrz osobnego procesu 32-bit dla 32/64-bit bieżącej aplikacji
    /// </summary>
    public bool SignInSeparatedProcessx86 { get; set; }

    /// <summary>
    /// Nie pokazuj wizualizacji podpisu PAdES w PDF
    /// </summary>
    public bool DoNotShowPadesInPdf { get; set; }

    /// <summary>
    /// Dołącz podpis PAdES do pliku PDF
    /// </summary>
    public bool AppendPadesToPDF { get; set; }
  }
}

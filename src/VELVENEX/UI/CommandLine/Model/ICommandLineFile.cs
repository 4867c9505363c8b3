using System;
using System.Collections.Generic;

namespace VELVENEX.UI.CommandLine.Model
{
    /// <summary>
    /// The read side of a command file. Most members are read-only here, so changes made through
    /// the interface are limited to the settable members and to the contents of the two lists.
    /// </summary>
    public interface ICommandLineFile
    {
        /// <summary>
        /// Data ostatniej modyfikacji pliku wiersza poleceń
        /// </summary>
        DateTime ModifiedDate { get; }

        /// <summary>
        /// Data zakończenia przetwarzania
        /// </summary>
        DateTime ClosingDate { get; }

        /// <summary>
        /// Determinuje czy plik jest zamknięty do zapisu
        /// </summary>
        bool IsClosed { get; }

        /// <summary>
        /// Ścieżka preferowanego pliku
        /// </summary>
        string PrefferedFilePath { get; set; }

        /// <summary>
        /// Ścieżka istniejącego pliku
        /// </summary>
        string ExistingFilePath { get; }

        /// <summary>
        /// Properta określa czy należy utworzyć nowy plik
        /// </summary>
        bool CreateNewFile { get; }

        /// <summary>
        /// Properta określa czy należy utworzyć nowy plik KRBelteTo
        /// </summary>
        bool CreateNewMagicFile { get; }

        /// <summary>
        /// Properta określa czy należy utworzyć nowy plik noweli
        /// </summary>
        bool CreateNewAmendmentFile { get; }

        /// <summary>
        /// Properta określa czy należy utworzyć nowy plik noweli korzystający z funkcji zmian w dokumencie
        /// </summary>
        bool CreateNewAmendmentFileWithTrackingChangesMode { get; }

        /// <summary>
        /// Properta określa czy należy utworzyć nowy plik konsolidacji tekstu aktu prawnego
        /// </summary>
        bool CreateNewConsolidationFile { get; }

        /// <summary>
        /// Properta określa czy należy utworzyć nowy plik poprawki technicznej
        /// </summary>
        bool CreateNewTechnicalAmandmentFile { get; }

        /// <summary>
        /// Properta określa czy należy utworzyć nowy plik na podstawie istniejącego
        /// </summary>
        bool CreateNewFileBasedOnExisting { get; }

        /// <summary>
        /// Properta określa czy należy utworzyć nowy plik przekonwertowany na magiczny
        /// </summary>
        bool ConvertToLegislatorMagicFile { get; }

        /// <summary>
        /// Properta określa czy należy otworzyć plik
        /// </summary>
        bool OpenFile { get; }

        /// <summary>
        /// Properta określa czy należy otworzyć kreator MINERO
        /// </summary>
        bool OpenMineroWizard { get; }

        /// <summary>
        /// Properta określa czy należy otworzyć SOLLALOR Managera
        /// </summary>
        bool OpenSollalorManager { get; }

        /// <summary>
        /// Properta określa czy analizowany dokument należy opublikować w SOLLALOR, a następnie zamknąć aplikację Legislator
        /// </summary>
        bool PublishInSollalor { get; }

        /// <summary>
        /// Properta określa czy należy podpisać akt prawny
        /// </summary>
        bool SignDocument { get; }

        /// <summary>
        /// Properta określa czy należy zablokować akt prawny
        /// </summary>
        bool BlockDocument { get; }

        /// <summary>
        /// Properta określa czy należy utworzyć plik PDF
        /// </summary>
        bool CreatePdf { get; }

        /// <summary>
        /// Properta określa czy należy utworzyć plik HTML
        /// </summary>
        bool CreateHtml { get; }

        /// <summary>
        /// Properta określa czy należy utworzyć plik ESD z zestawem plików do publikacji
        /// </summary>
        bool CreateRequest { get; }

        /// <summary>
        /// Properta określa czy należy otworzyć plik w trybie wyświetlania zmian
        /// </summary>
        bool OpenFileInTrackingChangesMode { get; }

        /// <summary>
        /// Lista ścieżek plików, które należy opublikować w SOLLALOR
        /// </summary>
        List<string> FilesToPublish { get; }

        /// <summary>
        /// Właściwość określająca czy należy wyświetlić plik
        /// </summary>
        bool ShowFile { get; }

        /// <summary>
        /// Numer dokumentu
        /// </summary>
        string DocumentNumber { get; set; }

        /// <summary>
        /// Data powstania dokumentu
        /// </summary>
        DateTime DocumentDate { get; set; }

        /// <summary>
        /// Właściwość określająca tytuł dokumentu
        /// </summary>
        string DocumentTitle { get; set; }

        /// <summary>
        /// Wersja aktu prawnego, pod którą należy opublikować skonsolidowany akt prawny
        /// </summary>
        string LegalActId { get; set; }

        /// <summary>
        /// Nazwa użytkownika
        /// </summary>
        string UserId { get; set; }

        /// <summary>
        /// Lista ścieżek plików, które należy otworzyć
        /// </summary>
        List<string> FilesToOpen { get; }

        /// <summary>
        /// Metoda kopiuje plik otwarty z parametru pliku komendy do temp
        /// </summary>
        void MoveExistingFileToTemp();

        /// <summary>
        /// Metoda usuwa z istniejącego pliku atrybut ReadOnly
        /// </summary>
        void RemoveReadOnlyAttribute();
    }
}

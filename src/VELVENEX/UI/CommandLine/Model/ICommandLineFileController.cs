using System.Xml.Linq;

namespace VELVENEX.UI.CommandLine.Model
{
    /// <summary>
    /// Builds, reads, merges and saves command files. Each factory method returns a file with the
    /// flags set for one action; callers then save it with SaveCommandLineFile.
    /// </summary>
    public interface ICommandLineFileController
    {
        /// <summary>
        /// Ścieżka preferowanego katalogu (oddziel) dla Legislatora
        /// </summary>
        string LegislatorDirectory { get; }

        /// <summary>
        /// Metoda pobiera obiekt pliku wiersza poleceń z pliku.
        /// </summary>
        /// <param name="xmlFilePath">Ścieżka pliku .xml</param>
        ICommandLineFile GetCommandLineFile(string xmlFilePath);

        /// <summary>
        /// Metoda scala dwa pliki wiersza poleceń - bierzący i pochodzący z pliku metadane.xml
        /// w jeden obiekt
        /// </summary>
        /// <param name="x">Obiekt bieżący</param>
        /// <param name="y">Obiekt pochodzący z pliku metadane.xml</param>
        ICommandLineFile MergeCommandLineFiles(ICommandLineFile x, ICommandLineFile y);

        /// <summary>
        /// Metoda tworzy plik typu ICommandLineFile
        /// </summary>
        ICommandLineFile CreateCommandLineFile();

        /// <summary>
        /// Metoda ustawia właściwości pliku wiersza poleceń w taki sposób, aby istniejący plik został zablokowany.
        /// </summary>
        /// <param name="existingFilePath">Ścieżka istniejącego pliku</param>
        ICommandLineFile BlockDocument(string existingFilePath);

        /// <summary>
        /// Metoda ustawia właściwości pliku wiersza poleceń w taki sposób, aby wskazany istniejący
        /// plik został przekonwertowany na plik Magiczny.
        /// </summary>
        /// <param name="existingFilePath">Ścieżka istniejącego pliku</param>
        /// <param name="prefferedFilePath">Preferowana ścieżka pliku</param>
        ICommandLineFile ConvertToLegislatorMagicFile(string existingFilePath, string prefferedFilePath);

        /// <summary>
        /// Metoda ustawia właściwości pliku wiersza poleceń w taki sposób, aby został utworzony nowy plik 
        /// noweli.
        /// </summary>
        /// <param name="prefferedFilePath">Preferowana ścieżka pliku</param>
        ICommandLineFile CreateNewAmendmentFile(string prefferedFilePath);

        /// <summary>
        /// Metoda ustawia właściwości pliku wiersza poleceń w taki sposób, aby został utworzony nowy plik 
        /// noweli, który przy otwarciu przełączy się w tryb wyświetlania zmian w dokumencie
        /// </summary>
        /// <param name="prefferedFilePath">Preferowana ścieżka pliku</param>
        ICommandLineFile CreateNewAmendmentFileWithTrackingChangesMode(string prefferedFilePath);

        /// <summary>
        /// Metoda ustawia właściwości pliku wiersza poleceń w taki sposób, aby został utworzony nowy plik 
        /// konsolidacji aktu prawnego.
        /// </summary>
        /// <param name="prefferedFilePath">Preferowana ścieżka pliku</param>
        ICommandLineFile CreateNewConsolidationFile(string prefferedFilePath);

        /// <summary>
        /// Metoda ustawia właściwości pliku wiersza poleceń w taki sposób, aby został utworzony nowy plik.
        /// </summary>
        /// <param name="prefferedFilePath">Preferowana ścieżka pliku</param>
        ICommandLineFile CreateNewFile(string prefferedFilePath);

        /// <summary>
        /// Metoda ustawia właściwości pliku wiersza poleceń w taki sposób, aby został utworzony nowy plik na podstawie istniejącego.
        /// </summary>
        ICommandLineFile CreateNewFileBasedOnExisting(string existingFilePath, string prefferedFilePath);

        /// <summary>
        /// Metoda ustawia właściwości pliku wiersza poleceń w taki sposób, aby został utworzony nowy plik KRBelteTo.
        /// </summary>
        /// <param name="prefferedFilePath">Preferowana ścieżka pliku</param>
        ICommandLineFile CreateNewMagicFile(string prefferedFilePath);

        /// <summary>
        /// Metoda ustawia właściwości pliku wiersza poleceń w taki sposób, aby został utworzony nowy plik 
        /// poprawki technicznej.
        /// </summary>
        /// <param name="prefferedFilePath">Preferowana ścieżka pliku</param>
        ICommandLineFile CreateNewTechnicalAmandmentFile(string prefferedFilePath);

        /// <summary>
        /// Metoda ustawia właściwości pliku wiersza poleceń w taki sposób, aby okno SOLLALOR Managera zostało otwarte.
        /// </summary>
        ICommandLineFile OpenSollalorManager();

        /// <summary>
        /// Metoda ustawia właściwości pliku wiersza poleceń w taki sposób, aby istniejący plik został otwarty.
        /// </summary>
        /// <param name="existingFilePath">Ścieżka istniejącego pliku</param>
        ICommandLineFile OpenFile(string existingFilePath);

        /// <summary>
        /// Metoda ustawia właściwości pliku wiersza poleceń w taki sposób, aby wskazane pliki zostały otwarte.
        /// </summary>
        ICommandLineFile OpenFiles(params string[] files);

        /// <summary>
        /// Metoda ustawia właściwości pliku wiersza poleceń w taki sposób, aby okno MINERO Wizarda zostało otwarte.
        /// </summary>
        ICommandLineFile OpenMineroWizard();

        /// <summary>
        /// Metoda ustawia właściwości pliku wiersza poleceń w taki sposób, aby istniejący plik został opublikowany w SOLLALOR.
        /// </summary>
        /// <param name="existingFilePath">Ścieżka istniejącego pliku</param>
        ICommandLineFile PublishInSollalor(string existingFilePath);

        /// <summary>
        /// Metoda ustawia właściwości pliku wiersza poleceń w taki sposób, aby istniejący plik można było podpisać przy pomocy certyfikatu kwalifikowanego.
        /// </summary>
        /// <param name="existingFilePath">Ścieżka istniejącego pliku</param>
        ICommandLineFile SignDocument(string existingFilePath);

        /// <summary>
        /// Metoda zapisuje plik wiersza poleceń do wskazanego pliku.
        /// </summary>
        /// <param name="commandLineFile">Obiekt określający parametry pliku wiersza poleceń</param>
        /// <param name="filePath">Ścieżka, pod którą plik zostanie zapisany</param>
        void SaveCommandLineFile(ICommandLineFile commandLineFile, string filePath);

        /// <summary>
        /// Metoda zapisuje plik wiersza poleceń do wskazanego pliku.
        /// </summary>
        /// <param name="commandLineFile">Obiekt określający parametry pliku wiersza poleceń</param>
        /// <param name="filePath">Ścieżka, pod którą plik zostanie zapisany</param>
        /// <param name="close">Parametr określający czy plik ma być od razu zamkniety do zapisu w momencie zapsiania czy nie</param>
        void SaveCommandLineFile(ICommandLineFile commandLineFile, string filePath, bool close);

        /// <summary>
        /// Metoda zwraca reprezentację xml pliku wiersza poleceń
        /// </summary>
        /// <param name="commandLineFile">Plik wiersza poleceń</param>
        XElement GetXml(ICommandLineFile commandLineFile);

        /// <summary>
        /// Metoda ustawia właściwości pliku wiersza poleceń w taki sposób, aby istniejący plik można 
        /// został przekonwertowany na dokument PDF.
        /// </summary>
        /// <param name="existingFilePath">Ścieżka do pliku puntu wyjścia</param>
        /// <param name="prefferedFilePath">Ścieżka do pliku, który zostanie utworzony</param>
        /// <param name="showFile">Właściwość określająca czy plik ma być po uruchomieniu procedury wyświetlony czy nie</param>
        /// <param name="usingLegislatorApplication">Właściwość określająca czy plik ma być tworzony korzystając z aplikacji Legislator czy nie</param>
        ICommandLineFile CreatePdf(string existingFilePath, string prefferedFilePath, bool showFile, bool usingLegislatorApplication);

        /// <summary>
        /// Metoda ustawia właściwości pliku wiersza poleceń w taki sposób, aby istniejący plik można 
        /// został przekonwertowany na dokument HTML.
        /// </summary>
        /// <param name="existingFilePath">Ścieżka do pliku puntu wyjścia</param>
        /// <param name="prefferedFilePath">Ścieżka do pliku, który zostanie utworzony</param>
        /// <param name="showFile">Właściwość określająca czy plik ma być po uruchomieniu procedury wyświetlony czy nie</param>
        /// <param name="usingLegislatorApplication">Właściwość określająca czy plik ma być tworzony korzystając z aplikacji Legislator czy nie</param>
        ICommandLineFile CreateHtml(string existingFilePath, string prefferedFilePath, bool showFile, bool usingLegislatorApplication);

        /// <summary>
        /// Metoda ustawia właściwości pliku wiersza poleceń w taki sposób, aby ostwarzany był zestaw plików
        /// do publikacji w SOLLALOR za pomocą programu AutoUploader.
        /// </summary>
        /// <param name="filesToPublish">Lista plików do opublikuwania</param>
        ICommandLineFile CreateRequest(params string[] filesToPublish);

        /// <summary>
        /// Metoda ustawia właściwości pliku wiersza poleceń w taki sposób, aby wskazany plik
        /// został otwarty.
        /// </summary>
        /// <param name="filePath">Ścieżka do pliku wiersza poleceń</param>
        ICommandLineFile OpenRequest(string filePath);

        /// <summary>
        /// Metoda ustawia właściwości pliku wiersza poleceń w taki sposób, aby wskazany plik
        /// został otwarty w trybie wyświetlania zmian w dokumencie.
        /// </summary>
        /// <param name="existingFilePath">Ścieżka do pliku wiersza poleceń</param>
        ICommandLineFile OpenFileInTrackingChangesMode(string existingFilePath);
    }
}

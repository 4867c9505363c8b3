using Solmeren.Common.Interfeces;
using Solmeren.Common.Responses;
using Solmeren.Zipx.Common;
using Solmeren.Zipx.Package.Properties;
using Solmeren.Zipx.Package.Properties.AmendmentElements;
using Solmeren.Zipx.Package.Properties.FileProperiesElements;
using Solmeren.Zipx.Package.Properties.MarkElements;
using Solmeren.Zipx.Package.Properties.NotesElements;
using Solmeren.Zipx.Package.Properties.RelationsElements;
using Solmeren.Zipx.Package.RootElements.Common.Enumerations;
using Solmeren.Zipx.Package.RootElements.XmlFiles;
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Linq;

namespace Solmeren.Zipx.Package
{
    /// <summary>
    /// Interfejs obsługi pliku zipx
    /// </summary>
    internal interface IZipxFile : IDisposable
    {
        #region zarzadzanie plikiem zip

        /// <summary>
        /// Nazwa pliku zipx.
        /// </summary>
        string FileName { get; }

        /// <summary>
        /// Czy akt został podpisany.
        /// </summary>
        bool IsSigned { get; }

        /// <summary>
        /// Czy akt został częściowo podpisany.
        /// </summary>
        bool IsSignedPartial { get; }

        /// <summary>
        /// Czy doument został cały podpisany.
        /// </summary>
        bool IsSignedInFull { get; }

        /// <summary>
        /// True jeżeli dokument ma akceptacje.
        /// </summary>
        bool IsFrozen { get; }

        /// <summary>
        /// True jeżeli dokument jest redagowany.
        /// </summary>
        bool IsBlocked { get; }

        /// <summary>
        /// Czy akt ma parafę, czy jest ostateczny.
        /// </summary>
        bool HasInitials { get; }

        /// <summary>
        /// Czy akt jest ostateczny.
        /// </summary>
        bool IsFinally { get; }

        #region Files


        /// <summary>
        /// Odczyt aktu prawnego
        /// </summary>
        ILegalActXmlFile LegalAct { get; }

        /// <summary>
        /// Czy dokument jest tymczasowy?
        /// </summary>
        bool IsXmlTemp { get; }

        /// <summary>
        /// Dodaje plik do pakietu
        /// </summary>
        /// <param name="internalPath">Plik, na który chcemy dodać dodatkową zawartość</param>
        /// <param name="data">Informacja do dodania na koniec pliku</param>
        void AppendFile(string internalPath, byte[] data);

        /// <summary>
        /// Dodaje plik do pakietu
        /// </summary>
        /// <param name="internalPath">Plik, na który chcemy dodać dodatkową zawartość</param>
        /// <param name="data">Informacja do dodania na koniec pliku</param>
        void AppendFile(ZipxFileInfo fileInfo, byte[] data);

        /// <summary>
        /// Dodaje plik do pakietu
        /// </summary>
        /// <param name="internalPath">Plik, na który chcemy dodać dodatkową zawartość</param>
        /// <param name="data">Informacja do dodania na koniec pliku</param>
        void AppendFile(ZipxFileInfo fileInfo, XElement xml);

        /// <summary>
        /// Dodaje wskazany plik do pakietu.
        /// </summary>
        /// <param name="internalPath">Plik, na który chcemy dodać dodatkową zawartość</param>
        /// <param name="sourceFilePath">Plik, z którego mają być czytane dane</param>
		void AppendFile(string internalPath, string sourceFilePath);

        /// <summary>
        /// Dodaje wskazany plik do pakietu.
        /// </summary>
        /// <param name="internalPath">Plik, na który chcemy dodać dodatkową zawartość</param>
        /// <param name="sourceFilePath">Plik, z którego mają być czytane dane</param>
		void AppendFile(ZipxFileInfo fileInfo, string sourceFilePath);

        /// <summary>
        /// Funkcja dodaje wskazany plik XML do pakietu
        /// </summary>
        /// <param name="xml">Zawartość, którą chcemy dodać do pakietu</param>
        void AppendXml(XElement xml);

        /// <summary>
        /// Funkcja dodaje wskazany plik do pakietu.
        /// Uwaga! Nazwa pliku ma znaleźć się w WML
        /// </summary>
        /// <param name="sourceFilePath">Plik, z którego mają być czytane dane</param>
		void AppendXml(string sourceFilePath);

        /// <summary>
        /// Funkcja dodaje wskazany plik styli XML do pakietu
        /// </summary>
        /// <param name="xsl">Zawartość, którą chcemy dodać do pakietu</param>
        void AppendXsl(XElement xsl);

        /// <summary>
        /// Funkcja dodaje wskazany plik do pakietu.
        /// Uwaga! Nazwa pliku ma znaleźć się w WML
        /// </summary>
        /// <param name="sourceFilePath">Plik, z którego mają być czytane dane</param>
		void AppendXsl(string sourceFilePath);

        /// <summary>
        /// Funkcja dodaje wskazany plik XML do pakietu
        /// </summary>
        /// <param name="xslt">Zawartość, którą chcemy dodać do pakietu</param>
        void AppendXslt(XElement xslt);

        /// <summary>
        /// Funkcja dodaje wskazany plik do pakietu.
        /// Uwaga! Nazwa pliku ma znaleźć się w WML
        /// </summary>
        /// <param name="sourceFilePath">Plik, z którego mają być czytane dane</param>
		void AppendXslt(string sourceFilePath);

        /// <summary>
        /// Adds the main PDF part of the package.
        /// </summary>
        void AppendPdf(Byte[] data);

        void AppendPdf(String sourceFilePath);

        void AppendMetadata(XElement metadataXml);

        /// <summary>
        /// Tells which editor made the act, which sets how the content is read.
        /// </summary>
        LegalActEditorEnum GetLegalActEditorEnum();

        /// <summary>
        /// Pobiera dane z pakietu
        /// </summary>
        /// <param name="internalPath">Nazwa pliku wewnątrz pakietu</param>
        /// <returns>Plik w postaci tabeli bajtów</returns>
        Byte[] GetFile(String internalPath);

        /// <summary>
        /// Pobiera dane z pakietu
        /// </summary>
        /// <param name="internalPath">Nazwa pliku wewnątrz pakietu</param>
        /// <returns>Plik w postaci tabeli bajtów</returns>
        Byte[] GetFile(ZipxFileInfo fileInfo);

        /// <summary>
        /// Pobiera dane z pakietu jako Stream
        /// </summary>
        /// <param name="internalPath">Nazwa pliku wewnątrz pakietu</param>
        /// <returns>Plik w postaci tabeli bajtów</returns>
        Stream GetFileStream(String internalPath);

        /// <summary>
        /// Pobiera dane z pakietu jako Stream
        /// </summary>
        /// <param name="internalPath">Nazwa pliku wewnątrz pakietu</param>
        /// <returns>Plik w postaci tabeli bajtów</returns>
        Stream GetFileStream(ZipxFileInfo fileInfo);

        /// <summary>
        /// Each overload returns a hash of one internal file, the kind Validate compares with the
        /// stored checksum.
        /// </summary>
        string GetFileHash(ZipxFileInfo fileInfo);

        string GetFileHash(string fileInfo);

        /// <summary>
        /// Pobiera informacje XML z pakietu
        /// </summary>
        /// <returns>Informacje XML pakietu</returns>
        XElement GetXml();

        byte[] GetXmlData();

        /// <summary>
        /// Pobiera informacje XSL z pakietu
        /// </summary>
        /// <returns>Informacje XSL pakietu</returns>
        XElement GetXsl();

        /// <summary>
        /// Pobiera informacje XSLT z pakietu
        /// </summary>
        /// <returns>Informacje XSLT pakietu</returns>
        XElement GetXslt();

        /// <summary>
        /// Pobiera informacje PDF z pakietu
        /// </summary>
        /// <returns>Informacje PDF pakietu</returns>
        Byte[] GetPdf();

        Byte[] GetHtml();

        /// <summary>
        /// Pobiera informacje metadatach pakietu
        /// </summary>
        /// <returns>Informacje Xml o metadatach pakietu</returns>
        XElement GetMetadata();

        /// <summary>
        /// Returns the act XML brought together into one document.
        /// </summary>
        XElement GetUnifiedXml();

        /// <summary>
        /// Builds a new package for the act given by id at destFilePath, and the result must be
        /// disposed by the caller.
        /// </summary>
        IZipxFile GetUnifiedLapx(int sollalorLegalActId, String destFilePath);

        IZipxFile GetSourceAmendmentLapx(int sollalorLegalActId, String destFilePath);

        #region Wysokiego poziomu narzędzia dotupu do processing i folder metadata

        /// <summary>
        /// Zwraca serializowaną na obiekt zawartość pliku ProcessingInfo
        /// </summary>
        FileProperties GetProperties();

        /// <summary>
        /// Zwraca serializowaną na obiekt zawartość pliku ProjectInfo
        /// </summary>
        Mark GetMark();

        /// <summary>
        /// Returns the tracked-change records stored in the package configuration.
        /// </summary>
        UnitTrackingChanges GetTrackingChanges();

        AmendmentWorkingFolder GetWorkingFolder();

        /// <summary>
        /// Reports whether track-changes mode is on for the document.
        /// </summary>
        Boolean GetTrackingChangesMode();

        /// <summary>
        /// Zapisuje obiekt do pliku ProjectInfo
        /// </summary>
        /// <param name="metadata">Metadane do podmienienia</param>
        void SetMark(Mark mark);

        /// <summary>
        /// Internal relations link the main document to its attachments, islands and justification.
        /// </summary>
        InternalRelations GetInternalRelations();

        ExternalLinks GetExternalLinks();

        /// <summary>
        /// Zapisuje zmiany dotyczące projektu
        /// </summary>
        void SaveProperties();

        /// <summary>
        /// Zapisuje zmiany dotyczące projektu do wskazanego pliku
        /// </summary>
        /// <param name="fileName"></param>
        void SaveProperties(string fileName);

        #endregion

        /// <summary>
        /// Usuwa plik z paczki
        /// </summary>
        /// <param name="internalPath">Plik do usunięcia</param>
        void DeleteFile(ZipxFileInfo fileInfo);

        /// <summary>
        /// Usuwa plik z paczki
        /// </summary>
        /// <param name="internalPath">Plik do usunięcia</param>
        void DeleteFile(String internalPath);

        /// <summary>
        /// Usunięcie wszystkich załączników z pliku zipx.
        /// </summary>
        void RemoveAttachments();

        /// <summary>
        /// Usunięcie wszystkich podpisów z pliku zipx.
        /// </summary>
        Boolean RemoveSignatures();

        /// <summary>
        /// Usunięcie wszystkich podpisów z pliku zipx.
        /// </summary>
        /// <param name="removeNonDigitalSignatures">Czy usunąć podpisy niecyfrowe.</param>
        Boolean RemoveSignatures(bool removeNonDigitalSignatures);

        /// <summary>
        /// Weryfikacja akceptacji (podpisów) pliku zipx względem sumy wyliczonej w pliku properties.
        /// </summary>
        /// <returns>Wynik weryfikacji podpisów.</returns>
        ActionResult Validate();

        #endregion

        #endregion

        #region zarzadzanie zawartoscia

        /// <summary>
        /// Wypakowuje całą paczkę
        /// </summary>
        /// <param name="path">Ścieżka gdzie wypakować paczkę</param>
        void Extract(String path);

        /// <summary>
        /// Wypakowuje wskazaną listę plików z paczki
        /// </summary>
        /// <param name="list">Lista plików do rozpakowania</param>
        /// <param name="path">Ścieżka gdzie wypakować paczkę</param>
        void Extract(IEnumerable<string> list, String path);

        /// <summary>
        /// Wypakowuje wskazany plik do wskazanej ścieżki na dysku.
        /// </summary>
        /// <param name="internalPath">Ścięzka wewnętrzna pliku.</param>
        /// <param name="filePath">Ścieżka na dysku.</param>
        Boolean Extract(ZipxFileInfo fileInfo, String filePath);


        /// <summary>
        /// Wypakowuje wszystkie załączniki do wskazanego katalogu
        /// </summary>
        /// <param name="path">Ścieżka gdzie wypakować paczkę</param>
        void ExtractAttachments(String path);

        /// <summary>
        /// Wypakowuje uzasadnienie do podanej lokalizacji
        /// </summary>
        /// <param name="path">Ścieżka gdzie wypakować paczkę</param>
        void ExtractJustification(String path);

        /// <summary>
        /// Wypakowuje załączniki binarne do podanej lokalizacji
        /// </summary>
        /// <param name="path">Ścieżka gdzie wypakować paczkę</param>
        void ExtractBinaryAttachments(String path);

        /// <summary>
        /// Wypakowuje 'wyspy w treści binarne" do podanej lokalizacji
        /// </summary>
        /// <param name="path">Ścieżka gdzie wypakować paczkę</param>
        void ExtractInlineIslandAttachments(String path);

        /// <summary>
        /// Wypakowuje załączniki nowelizacyjne do podanej lokalizacji
        /// </summary>
        /// <param name="directory">Ścieżka gdzie wypakować paczkę</param>
        void ExtractVelvenexAmendments(String directory);

        /// <summary>
        /// Wypakowuje wszystkie wyspy do wskazanego katalogu
        /// </summary>
        /// <param name="path">Ścieżka gdzie wypakować paczkę</param>
        void ExtractIslands(String path);

        /// <summary>
        /// Zamyka archiwum zip
        /// Niektóre operacje wykonywane w funkcji finalizator muszą zostać uruchomione jawnie
        /// </summary>
        void Close(Boolean forceGC);

        /// <summary>
        /// Pobiera listę plików w paczce
        /// </summary>
        /// <returns>Lista plików w paczce</returns>
        IEnumerable<string> GetAll();

        /// <summary>
        /// Pobiera listę plików graficznych w rodzaju jpg i  jpeg w paczce
        /// </summary>
        /// <returns>Lista plików w paczce</returns>
        IEnumerable<string> GetImagesList();

        /// <summary>
        /// Pobiera listę wszystkich załączników
        /// </summary>
        IEnumerable<string> GetAttachmentsList();

        /// <summary>
        /// Pobiera listę wszystkich załączników binarnych
        /// </summary>
        IEnumerable<string> GetBinaryAttachmentsList();

        /// <summary>
        /// Pobiera listę wszystkich 'wysp binarnych w trści' załączników binarnych
        /// </summary>
        IEnumerable<string> GetInlineIslandsList();

        /// <summary>
        /// Pobiera listę wszystkich 'wysp w trści' załączników binarnych i tekstowych z zipx
        /// </summary>
        IEnumerable<string> GetIslandsList();

        /// <summary>
        /// Pobiera listę wszystkich załączników binarnych wraz ze swoim typem
        /// </summary>
        IEnumerable<ZipxFileInfo> GetBinaryAttachments();

        /// <summary>
        /// Pobiera listę wszystkich załączników nowelizacyjnych
        /// </summary>
        IEnumerable<string> GetAmendmentsList();

        /// <summary>
        /// Pobiera listę plików w paczce pasujących do wzorca
        /// </summary>
        /// <param name="pattern">Wzorzec</param>
        /// <returns>Lista plików odpowiadających wzorcowi</returns>
        IEnumerable<string> FindPattern(String pattern);

        /// <summary>
        /// Wyszukuje plik po wzorcu podanym jako wektor parametrów.
        /// Wzorzec jest dobierany dla każdego paramtera osobno tj.  nie jest to wzorzec złozony z elementów prawo i lewostronnego przycięcia np. ‘X’, co mogło by obejmować szukanie dowolnego ciągu
        /// zawierającego duże X, natomiast  wyszukiwany jest ciąg zawierający wzorzec X (w InternalPath, InternaName dowolnego zasobu Zipx)
        /// </summary>
        /// <param name="fileNameFragments"></param>
        IEnumerable<string> Find(params string[] fileNameFragments);

        /// <summary>
        /// Sprawdza czy plik istnieje w paczce
        /// </summary>
        /// <param name="fileName">Nazwa pliku</param>
        Boolean FileExists(ZipxFileInfo fileInfo);

        /// <summary>
        /// Sprawdza czy plik istnieje w paczce
        /// </summary>
        /// <param name="fileName">Nazwa pliku</param>
        Boolean FileExists(String internalPath);

        /// <summary>
        /// Zmiana nazwy istniejącego pliku w środku ZIPX.
        /// </summary>
        /// <param name="previousFileName">Stara nazwa.</param>
        /// <param name="newFileName">Nowa nazwa.</param>
        Boolean RenameFile(String previousFileName, String newFileName);

        #endregion

        /// <summary>
        /// True when the package holds a Word document and not act XML.
        /// </summary>
        Boolean IsWordZipx();

        /// <summary>
        /// Sprawdza czy plik Zipx posiada załączniki lub uzasadnienie w pliku xml
        /// </summary>
        Boolean HasAttachemntsOrJustificationInXml();

        /// <summary>
        /// Sprawdza czy plik Zipx posiada załączniki w pliku xml
        /// </summary>
        Boolean HasAttachemntsInXml();

        /// <summary>
        /// Sprawdza ilość załączników w pliku Zipx
        /// </summary>
        int GetAttachemntsCountInXml();

        /// <summary>
        /// Blokada pliku
        /// </summary>
        void LockFile();

        /// <summary>
        /// Usunięcie blokady pliku
        /// </summary>
        void UnlockFile();

        /// <summary>
        /// Sprawdza czy plik jest blokowany
        /// </summary>
        Boolean IsLocked();

        /// <summary>
        /// Czy plik jest zabezpieczony hasłem?
        /// </summary>
        Boolean IsProtected();

        /// <summary>
        /// Chroni plik podanym hasłem.
        /// </summary>
        /// <param name="password"></param>
        void ProtectFile(String password);

        /// <summary>
        /// Usuwa hasło pliku.
        /// </summary>
        /// <param name="password"></param>
        void UnprotectFile(String password);

        /// <summary>
        /// Raised before LockDocument starts, so that handlers can get ready first.
        /// </summary>
        event EventHandler BeforeLockDocument;

        /// <summary>
        /// Funkcja obsługuje znacznik etype: metoda pozwalająca uruchomić funkcjonalność eType w Instytucji.
        /// </summary>
        void LockDocument();
    }
}

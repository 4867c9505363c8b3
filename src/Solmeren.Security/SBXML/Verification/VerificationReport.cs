using Solmeren.Security.SBXML.Signing;
using CommonShared;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;

namespace Solmeren.Security.SBXML.Verification
{
  /// <summary>
  /// Informacje o załączniku
  /// </summary>
  public sealed class AttachmentInfo
  {
    /// <summary>
    /// Identyfikator bloku referencji
    /// </summary>
    [DisplayName("Id")]
    public string ID { get; private set; }

    /// <summary>
    /// Adres wskazywany przez URI referencji
    /// </summary>
    [DisplayName("Nazwa pliku")]
    public string URI { get; private set; }

    /// <summary>
    /// Algorytm szyfrowania (do wyliczenia skrótu)
    /// </summary>
    [DisplayName("Algorytm")]
    public string Algorithm { get; private set; }

    /// <summary>
    /// Skrót załącznika
    /// </summary>
    [DisplayName("Skrót")]
    public string DigestValue { get; private set; }

    /// <summary>
    /// Format obiektu danych którego dotyczy obiekt referencjonowany przez podpisany URI (wskazuje właściwości obiektu danych)
    /// </summary>
    [DisplayName("Format obiektu danych")]
    public List<DataObjectFormatInfo> DataObjectsFormat { get; private set; }

    /// <summary>
    /// Pokaż załącznik
    /// </summary>
    [DisplayName("Pokaż")]
    public bool ShowAttachment
    {
      // Always returns true and ignores assigned values, so the grid column shows a fixed value.
      get { return true; }
      set { }
    }

    /// <summary>
    /// Załadowanie informacji o załączniku
    /// </summary>
    /// <param name="id">Identyfikator bloku referencji</param>
    /// <param name="uri">Adres wskazywany przez URI referencji</param>
    /// <param name="algorithm">Algorytm szyfrowania (do wyliczenia skrótu)</param>
    /// <param name="digestValue">Skrót załącznika</param>
    /// <param name="format">format obiektu danych</param>
    /// <returns></returns>
    public AttachmentInfo LoadData(string id, string uri, string algorithm, string digestValue, DataObjectFormatInfo format)
    {
      this.ID = id;
      this.URI = uri;
      this.Algorithm = algorithm;
      this.DigestValue = digestValue;
      // Each call with a format appends to the list, and the list stays null when no format is
      // ever given.
      if (format != null)
      {
        if (this.DataObjectsFormat == null) this.DataObjectsFormat = new List<DataObjectFormatInfo>();
        this.DataObjectsFormat.Add(format);
      }

      return this;
    }
  }

  /// <summary>
  /// Controller weryfikacji
  /// </summary>
  public static class VerificationController
  {
    /// <summary>
    /// Weryfikacja pliku XMLSEC
    /// </summary>
    /// <param name="xmlFilePath">Ścieżka do pliku XMLSEC</param>
    /// <param name="hideErrors">Bez pokazywania błędów</param>
    /// <param name="doNotVerifyTimeStamp">Weryfikacja podpisów bez weryfikacji znacznika czasu</param>
    /// <param name="doNotVerifyReference">Weryfikacja podpisów bez weryfikacji odwołania</param>
    /// <returns>Wynik weryfikacji</returns>
    public static SignaturesVerifyInfo Verify(string xmlFilePath, bool hideErrors = false, bool doNotVerifyTimeStamp = false, bool doNotVerifyReference = false)
    {
      // The wait cursor is set only for GUI hosts, and this method never restores it.
      if (AssemblyInformation.IsGuiApplication)
      {
        //Zmienienie kurosra na oczekujący
        Cursor.Current = Cursors.WaitCursor;
      }

      // Initialization is lazy and runs before the first verification in every entry point.
      if (!SigningController.Initialized)
        SigningController.Initialize();

      var result = new SignaturesVerifyInfo().Verify(xmlFilePath, hideErrors, doNotVerifyTimeStamp, doNotVerifyReference, null);

      return result;
    }

    /// <summary>
    /// Weryfikacja pliku XMLSEC
    /// </summary>
    /// <param name="xmlFilePath">Ścieżka do pliku XMLSEC</param>
    /// <param name="customStorage">Prywatne przechowywanie zaufanych certyfikatów wystawcy</param>
    /// <param name="hideErrors">Bez pokazywania błędów</param>
    /// <param name="doNotVerifyTimeStamp">Weryfikacja podpisów bez weryfikacji znacznika czasu</param>
    /// <param name="doNotVerifyReference">Weryfikacja podpisów bez weryfikacji odwołania</param> 
    /// <returns>Wynik weryfikacji</returns>
    public static SignaturesVerifyInfo Verify(string xmlFilePath, Solmeren.Security.Common.PrivateCertStorage customStorage, bool hideErrors = false, bool doNotVerifyTimeStamp = false, bool doNotVerifyReference = false)
    {
      if (AssemblyInformation.IsGuiApplication)
      {
        //Zmienienie kurosra na oczekujący
        Cursor.Current = Cursors.WaitCursor;
      }

      if (!SigningController.Initialized)
        SigningController.Initialize();

      var result = new SignaturesVerifyInfo().Verify(xmlFilePath, hideErrors, doNotVerifyTimeStamp, doNotVerifyReference, customStorage);

      return result;
    }

    /// <summary>
    /// Weryfikacja pliku XMLSEC bez załączników
    /// </summary>
    /// <param name="xmlFilePath">Ścieżka do pliku XMLSEC</param>
    /// <param name="customStorage">Prywatne przechowywanie zaufanych certyfikatów wystawcy</param>
    /// <param name="hideErrors">Bez pokazywania błędów</param>
    /// <param name="doNotVerifyTimeStamp">Weryfikacja podpisów bez weryfikacji znacznika czasu</param>
    /// <param name="doNotVerifyReference">Weryfikacja podpisów bez weryfikacji odwołania</param> 
    /// <returns>Wynik weryfikacji</returns>
    public static SignaturesVerifyInfo VerifyWithoutAttachments(string xmlFilePath, Solmeren.Security.Common.PrivateCertStorage customStorage, bool hideErrors = false, bool doNotVerifyTimeStamp = false, bool doNotVerifyReference = false)
    {
      if (AssemblyInformation.IsGuiApplication)
      {
        //Zmienienie kurosra na oczekujący
        Cursor.Current = Cursors.WaitCursor;
      }

      if (!SigningController.Initialized)
        SigningController.Initialize();

      var result = new SignaturesVerifyInfo().VerifyWithoutAttachments(xmlFilePath, hideErrors, doNotVerifyTimeStamp, doNotVerifyReference, customStorage);

      return result;
    }

    /// <summary>
    /// Weryfikacja pliku XMLSEC
    /// </summary>
    /// <param name="zipxFile">Plik ZIPX z którego zostanie pobrany wewnętrzny plik XMLSEC</param>
    /// <returns>Wynik weryfikacji</returns>
    public static SignaturesVerifyInfo Verify(Solmeren.Zipx.IZipxFileController zipxFile)
    {
      return Verify(zipxFile, false, false);
    }

    /// <summary>
    /// Weryfikacja pliku XMLSEC
    /// </summary>
    /// <param name="zipxFile">Plik ZIPX z którego zostanie pobrany wewnętrzny plik XMLSEC</param>
    /// <param name="hideErrors">Bez pokazywania błędów</param>
    /// <param name="doNotVerifyTimeStamp">Weryfikacja podpisów bez weryfikacji znacznika czasu</param>
    /// <returns>Wynik weryfikacji</returns>
    public static SignaturesVerifyInfo Verify(Solmeren.Zipx.IZipxFileController zipxFile, bool hideErrors, bool doNotVerifyTimeStamp)
    {
      if (AssemblyInformation.IsGuiApplication)
      {
        //Zmienienie kurosra na oczekujący
        Cursor.Current = Cursors.WaitCursor;
      }

      if (!SigningController.Initialized)
        SigningController.Initialize();

      // The XMLSEC file is expected under the fixed name inside the unpacked ZIPX directory.
      var xmlFilePath = System.IO.Path.Combine(zipxFile.Directory, Solmeren.Zipx.ZipxFiles.XML.FileName);

      var result = new SignaturesVerifyInfo().Verify(xmlFilePath, hideErrors, doNotVerifyTimeStamp);

      return result;
    }

    /// <summary>
    /// Pobranie wszystkich podpisów
    /// </summary>
    /// <param name="zipxFile"></param>
    /// <param name="tempPath"></param>
    /// <returns></returns>
    public static List<string> GetSignersNames(Solmeren.Zipx.IZipxFileController zipxFile, string tempPath)
    {
      if (!SigningController.Initialized)
        SigningController.Initialize();

      List<string> result = new List<string>();

      var xmlFilePath = System.IO.Path.Combine(zipxFile.Directory, Solmeren.Zipx.ZipxFiles.XML.FileName);

      // Errors are hidden and time stamps are not checked, because only the signer names are
      // wanted here.
      var ver = new SignaturesVerifyInfo().Verify(xmlFilePath, true, true);

      if (ver.Signatures.IsNotNull())
      {
        foreach (var s in ver.Signatures)
        {
          var signerPrefix = @"Certyfikat wydany dla """;

          // The signer name is cut out of the result text between the prefix and the next double
          // quote; for "Certyfikat wydany dla "Jan"" it yields Jan. Without the prefix IndexOf
          // gives -1, so the search starts at offset 21 of the text.
          int nameStart = s.ResultText.IndexOf(signerPrefix) + signerPrefix.Length;
          int nameEnd = s.ResultText.IndexOf(@"""", nameStart);
          string signerName = s.ResultText.Substring(nameStart, nameEnd - nameStart);

          result.Add(signerName);
        }
      }

      return result;
    }
  }

  /// <summary>
  /// Informacje o formacie obiektu danych
  /// </summary>
  [DisplayName("Format obiektu danych")]
  public sealed class DataObjectFormatInfo
  {
    /// <summary>
    /// Wersja MIME
    /// </summary>
    [DisplayName("Wersja MIME")]
    public string MimeVersion { get; private set; }

    /// <summary>
    /// Typ MIME
    /// </summary>
    [DisplayName("Typ MIME")]
    public string MimeType { get; private set; }

    /// <summary>
    /// Typ zawartości
    /// </summary>
    [DisplayName("Typ zawartości")]
    public string ContentType { get; private set; }

    /// <summary>
    /// Kodowanie
    /// </summary>
    [DisplayName("Kodowanie")]
    public string ContentTransferEncoding { get; private set; }

    /// <summary>
    /// Nazwa pliku
    /// </summary>
    [DisplayName("Nazwa pliku")]
    public string ContentDisposition { get; private set; }

    /// <summary>
    /// Kwalifikator identyfikatora
    /// </summary>
    [DisplayName("Kwalifikator identyfikatora")]
    public string IdentifierQualifier { get; private set; }

    /// <summary>
    /// Identyfikat
    /// </summary>
    [DisplayName("Identyfikat")]
    public string Identifier { get; private set; }

    /// <summary>
    /// Opis
    /// </summary>
    [DisplayName("Opis")]
    public string Description { get; private set; }

    /// <summary>
    /// Dokumentacja
    /// </summary>
    [DisplayName("Dokumentacja")]
    public string DocumentationReference { get; private set; }

    /// <summary>
    /// Załadowanie danych o obiekcie załącznika
    /// </summary>
    /// <param name="reference">Referencja, określająca węzeł referencjonowanego obiektu</param>
    /// <param name="document">Dokument XML</param>
    /// <returns>Załadowany obiekt jako <see cref="DataObjectFormatInfo"/></returns>
    public DataObjectFormatInfo LoadData(SBXMLSec.TElXMLReference reference, SBXMLCore.TElXMLDOMDocument document)
    {
      try
      {
        // The SecureBlackbox DOM is serialized and re-parsed so LINQ to XML can search it.
        var rootElement = XElement.Parse(document.DocumentElement.OuterXML.Trim());

        if (rootElement.IsNotNull())
        {
          //pobranie dataobjectformat XElement
          var dataObjectFormat = rootElement.DescendantsAndSelf().Where(xe => xe.Name.LocalName == "DataObjectFormat" && xe.Attribute("ObjectReference").Value() == "#" + reference.ID);

          if (dataObjectFormat.Count() > 0)
          {
            var data = dataObjectFormat.First();

            // Child elements are looked up in the namespace of DataObjectFormat itself.
            var objectIdenifier = data.Element(XName.Get("ObjectIdentifier", data.Name.NamespaceName));

            if (objectIdenifier != null)
            {
              var identifier = objectIdenifier.Element(XName.Get("Identifier", data.Name.NamespaceName));
              // Identifier is read without a null check; a missing Identifier throws, and the
              // catch below leaves the object partly filled.
              this.Identifier = identifier.Value().Trim();
              this.IdentifierQualifier = identifier.Attribute("Qualifier").Value();

              var descripiton = objectIdenifier.Element(XName.Get("Description", data.Name.NamespaceName));
              if (descripiton != null)
              {
                this.Description = descripiton.Value();
              }

              var documentationReferences = objectIdenifier.Element(XName.Get("DocumentationReferences", data.Name.NamespaceName));
              if (documentationReferences != null)
              {
                var documentationReference = documentationReferences.Element(XName.Get("DocumentationReference", data.Name.NamespaceName));
                if (documentationReference != null)
                {
                  this.DocumentationReference = documentationReference.Value();
                }
              }
            }

            var mimeType = data.Element(XName.Get("MimeType", data.Name.NamespaceName));
            if (mimeType != null)
            {
              this.MimeType = mimeType.Value();
            }

            var description = data.Element(XName.Get("Description", data.Name.NamespaceName));
            // The Description holds MIME-style header lines, one "Name:value" pair per line.
            if (description.Value() != string.Empty)
            {
              var descriptionValues = description.Value().Split('\n');

              if (descriptionValues != null && descriptionValues.Length > 0)
              {
                foreach (var descriptionItem in descriptionValues)
                {
                  var descriptionItemValues = descriptionItem.Split(':');
                  // A line with more or fewer than one colon is skipped, so values containing ':'
                  // are dropped; values keep their leading space and any trailing '\r'.
                  if (descriptionItemValues != null && descriptionItemValues.Length == 2)
                  {
                    if (descriptionItemValues[0] == "MIME-Version")
                      this.MimeVersion = descriptionItemValues[1];

                    if (descriptionItemValues[0] == "Content-Type")
                      this.ContentType = descriptionItemValues[1];

                    if (descriptionItemValues[0] == "Content-Disposition")
                      this.ContentDisposition = descriptionItemValues[1].Remove(@"filename=").Remove(@"""");

                    if (descriptionItemValues[0] == "Content-Transfer-Encoding")
                      this.ContentTransferEncoding = descriptionItemValues[1];
                  }
                }
              }
            }
          }
        }
      }
      catch
      {
      }

      // Any parsing failure is swallowed and the object is returned with whatever fields were set.
      return this;
    }
  }
}

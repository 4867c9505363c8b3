namespace LegislatorWord.Document.Main.Providers
{
    /// <summary>
    /// Extracts XML from a document's zipx into xmlDirectoryMain. The bool reports success.
    /// </summary>
    public interface IDocumentXmlManager
    {
        bool GetXmlFromZipx(Microsoft.Office.Interop.Word.Document doc, string xmlDirectoryMain);
    }
}

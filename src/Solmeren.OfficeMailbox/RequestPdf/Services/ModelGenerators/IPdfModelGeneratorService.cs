namespace Solmeren.OfficeMailbox.RequestPdf.Services.ModelGenerators
{
    using Solmeren.OfficeMailbox.RequestPdf.Model;

    /// <summary>
    /// Interface for generating Pdf model
    /// </summary>
    public interface IPdfModelGeneratorService
    {
        /// <summary>
        /// Generates the document model.
        /// </summary>
        /// <param name="xmlRequestContent">Content of the XML request file.</param>
        /// <param name="hideSignatureData">If true excluded the signature infos in the pdf</param>
        /// <returns>The document model.</returns>
        DocumentModel GenerateModel(byte[] xmlRequestContent, bool hideSignatureData);
    }
}

/*
 * Declares XML-to-PDF conversions: each takes XML as a file path or byte array, and either writes
 * the PDF to a path or returns its bytes.
 */
namespace Solmeren.OfficeMailbox.Upp
{
    public interface IUppVisualizationService
    {
        void GenerateUppPdf(string soureFile, string destFile);

        void GenerateUpoPdf(string soureFile, string destFile);

        byte[] GenerateUppPdf(string soureFile);

        byte[] GenerateUpoPdf(string soureFile);

        byte[] GenerateUppPdf(byte[] xmlBytes);

        byte[] GenerateUpoPdf(byte[] xmlBytes);

        byte[] GenerateEPUAPProposalPdf(byte[] xmlProposalBytes);

    }
}

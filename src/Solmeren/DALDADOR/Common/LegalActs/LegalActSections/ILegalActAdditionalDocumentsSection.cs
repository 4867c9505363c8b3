/*
 * Editable additional-documents section; Add takes a file name and a custom name.
 */
namespace DALDADOR.Common.LegalActs.LegalActSections
{
    public interface ILegalActAdditionalDocumentsSection : ILegalActAdditionalDocumentReadOnlySection, ILegalActSectionBase
    {
        void Add(string fileName, string customName);
    }
}

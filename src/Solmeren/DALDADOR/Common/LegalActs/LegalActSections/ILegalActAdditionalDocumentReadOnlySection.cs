/*
 * Additional documents of a legal act as a ReadOnlyCollection, with an IsEmpty flag.
 */
using System.Collections.ObjectModel;
namespace DALDADOR.Common.LegalActs.LegalActSections
{
    public interface ILegalActAdditionalDocumentReadOnlySection
    {
        ReadOnlyCollection<Model.LegalActSectionAdditionalDocuments> AdditionalDocuments { get; }
        bool IsEmpty { get; }
    }
}

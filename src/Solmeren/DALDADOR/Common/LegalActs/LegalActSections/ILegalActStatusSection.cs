/*
 * Status section with a read-only view of an optional status and description, and a setter that
 * requires the status.
 */
namespace DALDADOR.Common.LegalActs.LegalActSections
{
    public interface ILegalActStatusReadOnlySection
    {
        bool IsEmpty { get; }
        LegalActStatus? Status { get; }
        string Description { get; }
    }

    public interface ILegalActStatusSection : ILegalActStatusReadOnlySection, ILegalActSectionBase
    {
        void Set(LegalActStatus status, string description);
    }
}

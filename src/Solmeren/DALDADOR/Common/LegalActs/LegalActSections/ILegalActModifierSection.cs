/*
 * Writable modifier section whose login and institution user id can be set directly or passed
 * together through Add.
 */
using DALDADOR.Common.LegalActs.Model;

namespace DALDADOR.Common.LegalActs.LegalActSections
{
    public interface ILegalActModifierSection : ILegalActModifierReadOnlySection, ILegalActSectionBase
    {
        string Login { get; set; }
        int InstitutionUserId { get; set; }

        void Add(string login, int institutionUserId);
    }
}

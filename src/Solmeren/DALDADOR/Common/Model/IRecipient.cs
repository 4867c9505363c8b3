/*
 * Recipient person with name, position, email, tree element and institution ids, and an external
 * flag. Every property is writable.
 */
using DALDADOR.Common.LegalActs.LegalActSections;

namespace DALDADOR.Common.Model
{
    public interface IRecipient
    {
        string FirstName { get; set; }
        string LastName { get; set; }
        int TreeElementId { get; set; }
        int InstitutionId { get; set; }
        bool IsExternal { get; set; }
        string Email { get; set; }
        string Position { get; set; }
    }
}

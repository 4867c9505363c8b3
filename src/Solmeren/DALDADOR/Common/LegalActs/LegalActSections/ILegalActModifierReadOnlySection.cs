namespace DALDADOR.Common.LegalActs.LegalActSections
{
    /// <summary>
    /// The act's last editor: the login and the institution user's id.
    /// </summary>
    public interface ILegalActModifierReadOnlySection
    {
        string Login { get; }
        int InstitutionUserId { get; }
    }
}

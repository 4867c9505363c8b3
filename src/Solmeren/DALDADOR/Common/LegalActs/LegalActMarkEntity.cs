/*
 * Carries an optional numeric identifier that is null when none is set.
 */
namespace DALDADOR.Common.LegalActs
{
    /// <summary>
    /// LegalActMarkEntity
    /// </summary>
    public class LegalActMarkEntity : ILegalActMarkEntity

    {

        public int? Id { get; set; }

    }

}

/*
 * Kinds of institution address; Invalid is a separate fourth member.
 */
namespace Legislator.Configuration.Models
{
    public enum InstitutionAddressType
    {
        Correspondence,
        General,
        Home,
        Invalid
    };
}

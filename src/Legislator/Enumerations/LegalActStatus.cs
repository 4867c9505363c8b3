/*
 * Lists legal act statuses. Each member carries a lowercase Description value and a capitalized
 * Category text through System.ComponentModel attributes.
 */
using System.ComponentModel;

namespace Legislator.Enumerations
{
    public enum LegalActStatus
    {
        [Description("projekt")]
        [Category("Projekt")]
        Project,
        [Description("uchwalony")]
        [Category("Uchwalony")]
        Passed,
        [Description("przyjety")]
        [Category("Przyjęty")]
        Accepted,
        [Description("ogloszony")]
        [Category("Ogłoszony")]
        Published,
        [Description("podpisany")]
        [Category("Podpisany")]
        Signed
    }
}

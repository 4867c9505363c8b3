/*
 * Wording choices for legal-basis text. Each Description attribute holds the text its changes-info
 * option stands for.
 */
using System.ComponentModel;

namespace Legislator.Configuration.Models
{
    public enum DefaultLegalBasisFinishText
    {
        Full,
        Short
    }

    public enum LegalBasisChangesInfoText
    {
        [Description("z późn. zm.")]
        Default,
        [Description("ze zm.")]
        Short
    }
}

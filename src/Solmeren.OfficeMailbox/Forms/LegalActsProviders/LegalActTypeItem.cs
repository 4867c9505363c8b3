/*
 * Wraps one LegalActType value; ToString yields that type's GetDescription text instead of the
 * enum name.
 */
using CommonShared.Enumerations;
using CommonShared.Extensions;

namespace Solmeren.OfficeMailbox.Forms.LegalActsProviders
{
    public sealed class LegalActTypeItem
    {
        public LegalActType LegalActType { get; set; }

        public override string ToString()
        {
            return LegalActType.GetDescription();
        }
    }
}

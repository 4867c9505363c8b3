/*
 * Wraps a LegalActType so that its ToString shows the enum's description instead of the member
 * name.
 */
using CommonShared.Enumerations;
using CommonShared.Extensions;

namespace Legislator.Enumerations
{
    public class LegalActTypeItem
    {
        public LegalActType Value { get; set; }
        public LegalActTypeItem()
        {

        }

        public LegalActTypeItem(LegalActType value) : this()
        {
            Value = value;
        }

        public override string ToString()
        {
            return Value.GetDescription();
        }
    }
}

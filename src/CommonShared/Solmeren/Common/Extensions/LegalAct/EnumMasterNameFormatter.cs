/*
 * Formats a LegalActRelationType argument as its master name from GetMasterName, any other
 * non-null argument with ToString, and null as an empty string; the format string and provider are
 * not consulted.
 */
using CommonShared.Enumerations;
using CommonShared.Extensions;
using System;

namespace Solmeren.Common.Extensions.LegalAct
{
    public sealed class EnumMasterNameFormatter : System.EnumFormatter
    {
        public override string Format(string format, object arg, IFormatProvider formatProvider)
        {
            if (arg != null)
            {
                if (arg is LegalActRelationType)
                {
                    return ((LegalActRelationType)arg).GetMasterName();
                }
                else
                {
                    return arg.ToString();
                }
            }
            else
            {
                return string.Empty;
            }
        }
    }
}

using System;
using System.Collections.Generic;
using System.Linq;
using CommonShared.Enumerations;
using CommonShared.Extensions;

namespace Legislator.ePUAP.UI.Controls
{
    /// <summary>
    /// A type of act as the request's attachment lists offer it: the type, shown by its description.
    /// </summary>
    public class LegalActTypeInfo
    {
        public LegalActType Type { get; set; }

        public override string ToString() => Type.GetDescription();

        public static List<LegalActTypeInfo> GetList()
        {
            return Enum.GetValues(typeof(LegalActType)).Cast<LegalActType>().Distinct().Select(x => new LegalActTypeInfo { Type = x }).ToList();
        }
    }
}

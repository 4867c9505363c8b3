/*
 * Finds the first info whose relation type is Main. It returns null instead of throwing when the
 * sequence is null or no entry qualifies.
 */
using System;
using Solmeren.Zipx.Package.Properties.RelationsElements;
using CommonShared;
using System.Collections.Generic;
using System.Linq;

namespace Solmeren.Zipx.Common
{
    public static class XmlInfoEx
    {
        public static IXmlInfo GetMainInfo(this IEnumerable<IXmlInfo> infos)
        {
            if (infos.IsNotNull())
            {
                return infos.Where(x => x.RelationType == InternalRelationType.Main).FirstOrDefault();
            }

            return null;
        }
    }
}

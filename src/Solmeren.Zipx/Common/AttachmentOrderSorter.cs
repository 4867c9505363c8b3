using System;
using System.Collections.Generic;
using System.Linq;
using CommonShared.Extensions;

namespace Solmeren.Zipx.Common
{
    public class AttachmentOrderSorter : IDisposable
    {
        public List<IXmlInfo> SetAttachmentsOrder(List<IXmlInfo> xmlInfoList)
        {
            if (xmlInfoList.IsNotNull() && xmlInfoList.Count > 0)
            {
                // Numbers are padded right with '_' to three characters and then left with '0' to
                // six, so "1" becomes "0001__" and "12" becomes "00012_". Numbers with fewer leading
                // digits sort first, so "3a" stays before "10", and a null Number throws.
                return xmlInfoList.OrderBy(x => x.Number.TakeWhile(char.IsDigit).Count()).ThenBy(x => x.Number.PadRight(3, '_').PadLeft(6, '0')).ToList();
            }

            // A null or empty list is returned as it is.
            return xmlInfoList;
        }

        public void Dispose()
        {

        }

    }
}

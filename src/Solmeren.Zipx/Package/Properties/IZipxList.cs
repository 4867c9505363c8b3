/*
 * Non-generic list contract over ZipxXmlBase items that reports its item Type.
 */
using System;
using System.Collections.Generic;

namespace Solmeren.Zipx.Package.Properties
{
    public interface IZipxList
    {
        void Add(ZipxXmlBase item);

        void AddRange(IEnumerable<ZipxXmlBase> items);

        Type GetItemType();
    }
}

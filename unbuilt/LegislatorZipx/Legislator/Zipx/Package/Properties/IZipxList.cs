/*
 * Non-generic view of an XML item collection that can add items and report their type.
 */
using System;
using System.Collections.Generic;

namespace Legislator.Zipx.Package.Properties
{
    public interface IZipxList
    {
        void Add(ZipxXmlBase item);

        void AddRange(IEnumerable<ZipxXmlBase> items);

        Type GetItemType();
    }
}

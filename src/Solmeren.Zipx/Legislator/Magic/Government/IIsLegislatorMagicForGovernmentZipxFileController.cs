/*
 * Disposable check whether a zipx file, given by path or by open controller, is a Legislator Magic
 * for Government file.
 */
using Solmeren.Zipx;
using System;

namespace Solmeren.Zipx.Legislator.Magic.Government
{
    public interface IIsLegislatorMagicForGovernmentZipxFileController : IDisposable
    {
        bool IsLegislatorMagicForGovernmentZipxFile(string zipxFilePath);

        bool IsLegislatorMagicForGovernmentZipxFile(IZipxFileController zipx);
    }
}

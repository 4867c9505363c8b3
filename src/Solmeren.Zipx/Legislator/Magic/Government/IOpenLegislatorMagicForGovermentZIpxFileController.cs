/*
 * Disposable opener for a government zipx path, returning a bool and a docx path.
 */
using System;

namespace Solmeren.Zipx.Legislator.Magic.Government
{
    public interface IOpenLegislatorMagicForGovermentZIpxFileController : IDisposable
    {
        bool OpenLegislatorMagicForGovermentZipxFile(string zipxFilePath, out string docxFilePath);
    }
}

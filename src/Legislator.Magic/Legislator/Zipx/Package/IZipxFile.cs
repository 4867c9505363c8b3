/*
 * Contract for an opened ZIPX archive whose entries are addressed either by an internal path
 * string or by ZipxFileInfo. Entries can be appended from bytes, XML or a file on disk, read as
 * bytes, looked up by pattern, removed or extracted to a file. The interface also exposes the
 * owning open controller and the password.
 */
namespace Legislator.Zipx.Package
{
    using Legislator.Zipx.Controllers;

    using System;
    using System.Collections.Generic;
    using System.Xml.Linq;

    public interface IZipxFile : IDisposable
    {
        ZipxFileOpenController OpenController { get; }

        string Password { get; set; }

        bool IsModified { get; }

        void AppendFile(string internalPath, byte[] data, string comment = "");

        void AppendFile(ZipxFileInfo fileInfo, byte[] data, string comment = "");

        void AppendFile(ZipxFileInfo fileInfo, XElement xml, string comment = null);

        void AppendFile(string internalPath, string sourceFilePath, string comment = null);

        void AppendFile(ZipxFileInfo fileInfo, string sourceFilePath, string comment = null);

        byte[] GetFile(string internalPath);

        byte[] GetFile(ZipxFileInfo fileInfo);

        bool FileExists(ZipxFileInfo fileInfo);

        IList<ZipxFileInfo> FindWithPattern(string pattern);

        bool RemoveFile(string internalPath);

        bool RemoveFile(ZipxFileInfo fileInfo);

        bool ExtractFileTo(string internalPath, string destFileName);

        bool ExtractFileTo(ZipxFileInfo fileInfo, string destFileName);
    }
}

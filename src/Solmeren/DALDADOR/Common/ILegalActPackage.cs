/*
 * Contract for a disposable bundle of files that make up one legal act, such as HTML, PDF, XML, a
 * mark, a zipx and other named files. Content is added from byte arrays or file paths,
 * CreatePackage builds the package, and each kind of file is read back as a FileInfo.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Linq;

namespace DALDADOR.Common
{
    public interface ILegalActPackage : IDisposable
    {
        IEnumerable<FileInfo> Files { get; }

        void AddHtml(byte[] data);
        void AddMark(XElement xml);
        void AddOtherFile(byte[] data, string fileName);
        void AddOtherFile(string filePath, string fileName);
        void AddPdf(byte[] data);
        void AddPdf(string filePath);
        void AddXml(byte[] data);
        void AddZipx(string filePath);
        void CreatePackage();
        FileInfo GetHtml();
        FileInfo GetMark();
        IEnumerable<FileInfo> GetOtherFiles();
        FileInfo GetFile(string name);
        FileInfo GetPdf();
        FileInfo GetXml();
        FileInfo GetZipx();
    }
}

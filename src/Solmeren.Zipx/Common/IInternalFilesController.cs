/*
 * Disposable controller that creates internal files in a zipx package and supplies default
 * formatting as XML; footnote removal is opt-in.
 */
using Solmeren.Zipx.Package.RootElements.XmlFiles;
using System;
using System.Xml.Linq;

namespace Solmeren.Zipx.Common
{
    public interface IInternalFilesController : IDisposable
    {
        void CreateInternalFiles(IZipxFileController zipx, bool removeAllFootnotes = false);

        XElement GetDefaultFormatting();
    }
}

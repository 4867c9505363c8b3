using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Solmeren.Common;
using Solmeren.Zipx.Common;
using Solmeren.Zipx.Package;
using Solmeren.Zipx.Package.Properties;
using Solmeren.Zipx.Package.Properties.MarkElements;
using Solmeren.Zipx.Package.RootElements.Common;

namespace Solmeren.Zipx
{
    internal static partial class ZipxController
    {
        /// <summary>
        /// A new package for the mark: the act skeleton built from the mark (with the issuing
        /// body's footnote when its text is given), temporary metadata and the mark itself. With
        /// no path the package goes to the temp folder.
        /// </summary>
        public static IZipxFile Create(Mark mark, string filePath, string legislativeBodyFootnoteText)
        {
            if (mark.IsNull())
            {
                throw new ArgumentNullException("mark");
            }

            IZipxFile res = filePath.IsNullOrEmpty() ? Create(new ZipxConfigurationBase() { Mark = mark }, false) : Create(filePath);

            var xml = mark.GetEmptyLegalAct();
            xml.Add(new XElement(NamespaceHelper.N("podstawa-prawna"),
                new XAttribute("id", string.Empty.GenerateId()),
                new XElement(NamespaceHelper.N("fragment"), new XText("Na podstawie "))));

            if (legislativeBodyFootnoteText.IsNotNullOrEmpty())
            {
                var body = xml.Descendants().FirstOrDefault(x => x.Name.LocalName == "organ-wydajacy");
                if (body.IsNotNull())
                {
                    var footnoteId = string.Empty.GenerateId();
                    body.Add(new XElement(NamespaceHelper.N("przypis"), new XAttribute("id", footnoteId), new XAttribute("nr", "1")));
                    xml.Add(new XElement(NamespaceHelper.N("tresc-przypisow"),
                        new XAttribute("id", string.Empty.GenerateId()),
                        new XElement(NamespaceHelper.N("tresc-przypisu"),
                            new XAttribute("id", string.Empty.GenerateId()),
                            new XAttribute("ref", footnoteId),
                            new XAttribute("nr", "1"),
                            new XText(legislativeBodyFootnoteText))));
                }
            }

            res.AppendXml(xml);
            res.SetMark(mark);
            return res;
        }

        /// <summary>
        /// Copies the source package to zipxFilePath (by default the source path with the .zipx
        /// extension) and completes its configuration parts. A failure is written to logPath when
        /// one is given, and rethrown otherwise.
        /// </summary>
        public static IZipxFile ConvertToZipx(string sourceFilePath, string zipxFilePath, IInternalFilesController controller, string logPath)
        {
            try
            {
                if (zipxFilePath.IsNullOrEmpty())
                {
                    zipxFilePath = Path.ChangeExtension(sourceFilePath, ZipxFiles.EXT);
                }

                if (!string.Equals(Path.GetFullPath(sourceFilePath), Path.GetFullPath(zipxFilePath), StringComparison.OrdinalIgnoreCase))
                {
                    File.Copy(sourceFilePath, zipxFilePath, true);
                }

                return updateZipx(zipxFilePath, controller);
            }
            catch (Exception ex)
            {
                if (!Utils.WriteException(ex, logPath))
                {
                    throw;
                }
            }
            return null;
        }

        /// <summary>
        /// Gives a package without a mark its configuration: the mark read from its act (or a new
        /// one), empty relations, notes and settings, and the formatting of the controller.
        /// </summary>
        private static void CreateMetadatas(IZipxFile zip, string fileName, IInternalFilesController controller)
        {
            if (controller.IsNull())
            {
                controller = new BaseInternalFilesController();
            }

            var configuration = new ZipxConfigurationBase(null);
            var legalAct = zip.LegalAct;
            if (legalAct.IsNotNull() && legalAct.Mark.IsNotNull())
            {
                configuration.Mark = legalAct.Mark;
                if (legalAct.Id.IsNotNullOrEmpty())
                {
                    configuration.Mark.Id = legalAct.Id;
                }
            }
            configuration.DocumentOptions.LoadNode(controller.GetDefaultFormatting());
            configuration.AddToZipx(zip);

            (controller as BaseInternalFilesController ?? new BaseInternalFilesController()).CreateInternalFiles(zip);
        }

        /// <summary>
        /// A package that has its mark keeps every part it holds; only the parts it lacks are
        /// added, with the mark's id.
        /// </summary>
        private static void updateMetadatas(IZipxFile zip, string fileName, IEnumerable<string> files, IInternalFilesController controller)
        {
            var existing = new HashSet<string>((files ?? Enumerable.Empty<string>()).Select(x => x.Replace('\\', '/')), StringComparer.OrdinalIgnoreCase);
            var mark = zip.GetMark();
            var configuration = new ZipxConfigurationBase(null);
            var id = mark.IsNotNull() ? mark.Id : string.Empty.GenerateId();

            var parts = new List<KeyValuePair<ZipxFileInfo, object>>
            {
                new KeyValuePair<ZipxFileInfo, object>(ZipxFiles.SETTINGS, configuration.Settings),
                new KeyValuePair<ZipxFileInfo, object>(ZipxFiles.EXTERNAL, configuration.ExternalRelations),
                new KeyValuePair<ZipxFileInfo, object>(ZipxFiles.FORMATTING, configuration.DocumentOptions),
                new KeyValuePair<ZipxFileInfo, object>(ZipxFiles.FOOTNOTES, configuration.Footnotes),
                new KeyValuePair<ZipxFileInfo, object>(ZipxFiles.INTERNAL, configuration.InternalRelations),
                new KeyValuePair<ZipxFileInfo, object>(ZipxFiles.NOTES, configuration.Descriptions),
                new KeyValuePair<ZipxFileInfo, object>(ZipxFiles.AMENDMENTS, configuration.WorkingFolder),
                new KeyValuePair<ZipxFileInfo, object>(ZipxFiles.COMMENTS, configuration.Comments),
                new KeyValuePair<ZipxFileInfo, object>(ZipxFiles.UNIT_ANNOTATION, configuration.UnitAnnotations),
                new KeyValuePair<ZipxFileInfo, object>(ZipxFiles.UNIT_TRACKINGCHANGES, configuration.UnitTrackingChanges),
                new KeyValuePair<ZipxFileInfo, object>(ZipxFiles.WORD_FORMATTING, configuration.WordFormatting),
            };

            foreach (var part in parts.Where(x => !existing.Contains(x.Key.Path.Replace('\\', '/'))))
            {
                if (part.Value is ZipxXmlBase xmlBase)
                {
                    xmlBase.Id = id;
                }
                configuration.AddToZipx(zip, part.Value);
            }

            (controller as BaseInternalFilesController ?? new BaseInternalFilesController()).CreateInternalFiles(zip);
        }
    }
}

using Solmeren.Common.Enumerations;
using Solmeren.ProjectsCommon.Sute;
using Solmeren.Zipx.Package.Properties;

namespace VELVENEX.Export
{
    /// <summary>
    /// The arguments of one export of an act's XML file: where it goes, in which format and view, with which
    /// configuration and redaction settings.
    /// </summary>
    public class ExportDocumentArgs
    {
        public string XmlFilePath { get; set; }

        public string DestFilePath { get; set; }

        public ExportSaveFormat Format { get; set; }

        public SuteViewType SuteViewType { get; set; }

        public IZipxConfiguration ZipxConfiguration { get; set; }

        public IRedactionSettings RedactionSettings { get; set; }

        public bool WithoutBinaryAttachments { get; set; }

        public bool SaveOriginalImageFileNames { get; set; }

        public bool LandscapeSupport { get; set; }
    }
}

/*
 * Declares the settings carried through an export: a temp folder, merged document options, the
 * redaction settings with their XML form, the legal act XML and an XML file path.
 */
using Solmeren.Zipx.Package.Properties.Formatting;
using VELVENEX.Export;
using VELVENEX.Export.Redaction.Abstract;
using System.Xml.Linq;


namespace VELVENEX.Export.Redaction.Abstract
{
    public interface IExportConfiguration
    {
        string TempFolder { get; set; }

        DocumentOptionsData MargedOptionsLapxAndRedaction { get;set;}

        IRedactionSettings RedactionSettings { get; set; }

        XElement RedactionSettinsXml { get; set; }

        XElement LegalActXml { get; set;}

        string XmlFilePath { get; set; }
    }
}

/*
 * Contract for converting a zipx package into a Word document, given a temp folder.
 */
using Solmeren.Zipx.Package.Properties;

namespace VELVENEX.Export.Redaction
{
    public interface IConvertZipxToWordMagicService
    {
        ConvertZipxToMagicResult ConvertZipxToWordDocument(string zipxFilePath, string tempFolder, IZipxConfiguration zipxConf );
    }
}

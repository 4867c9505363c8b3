using Solmeren.Zipx.Package.Properties.Formatting;

namespace VELVENEX.Export.Pdf
{
    /// <summary>
    /// Merges the redaction's document options with an act's own: the act keeps the formatting of its units, the
    /// journal's redaction gives the page setup and the font (those it has), unless the merge configuration keeps the act's.
    /// </summary>
    public class MargedRedactionDocumentOptionsService
    {
        public DocumentOptionsData MargedRedactionDocumentOptionsData(DocumentOptionsData redactionOptions, DocumentOptionsData actOptions, MargeConfigurationOptions configuration)
        {
            if (actOptions == null)
                return redactionOptions?.Clone();
            if (redactionOptions == null)
                return actOptions.Clone();
            var merged = actOptions.Clone();
            configuration = configuration ?? new MargeConfigurationOptions();
            if (!configuration.KeepActMargins && redactionOptions.PageSetup != null)
                merged.PageSetup = redactionOptions.Clone().PageSetup;
            if (!configuration.KeepActFont && redactionOptions.LegalActFormatting != null && merged.LegalActFormatting != null)
            {
                merged.LegalActFormatting.FontFamily = redactionOptions.LegalActFormatting.FontFamily;
                merged.LegalActFormatting.FontSize = redactionOptions.LegalActFormatting.FontSize;
            }
            return merged;
        }
    }
}

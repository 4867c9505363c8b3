/*
 * Groups the configuration parts of a zipx package as settable properties and declares how the
 * group is filled with defaults, loaded from a package or file, written back, given an id and
 * cloned.
 */
using Solmeren.Zipx.Package.Properties.AmendmentElements;
using Solmeren.Zipx.Package.Properties.FootnotesElements;
using Solmeren.Zipx.Package.Properties.Formatting;
using Solmeren.Zipx.Package.Properties.MarkElements;
using Solmeren.Zipx.Package.Properties.NotesElements;
using Solmeren.Zipx.Package.Properties.RelationsElements;
using Solmeren.Zipx.Package.Properties.SettingsElements;
using Solmeren.Zipx.Package.Properties.WordFormatting;

namespace Solmeren.Zipx.Package.Properties
{
    public interface IZipxConfiguration
    {
        Mark Mark { get; set; }

        Settings Settings { get; set; }

        AmendmentWorkingFolder WorkingFolder { get; set; }

        Notes Descriptions { get; set; }

        ExternalRelations ExternalRelations { get; set; }

        Footnotes Footnotes { get; set; }

        InternalRelations InternalRelations { get; set; }

        DocumentOptionsData DocumentOptions { get; set; }

        Comments Comments { get; set; }

        UnitAnnotations UnitAnnotations { get; set; }

        UnitTrackingChanges UnitTrackingChanges { get; set; }

        /// <summary>
        /// Qualified with the WordFormatting namespace, which keeps it apart from names in the
        /// also-imported Formatting namespace.
        /// </summary>
        WordFormatting.Formatting WordFormatting { get; set; }

        /// <summary>
        /// Each loader returns an IZipxConfiguration, so a call can be chained onto creation.
        /// </summary>
        IZipxConfiguration LoadDefaultSettings();

        IZipxConfiguration LoadConfigurationFromZipx(IZipxFileController zipx);

        IZipxConfiguration LoadConfigurationFromZipx(string fileName, string dir = null);

        void AddToZipx(IZipxFileController zipx, bool saveToZipx = false);

        void AddToZipx(string fileName, bool saveToZipx = false);

        /// <summary>
        /// The generic overload carries the same constraint as SaveConfig, so any IProducesXml part
        /// with a parameterless constructor fits.
        /// </summary>
        void AddToZipx<T>(IZipxFileController zipx, T zipxConfigurationObject, bool saveToZipx = false) where T : IProducesXml, new();

        void SetId(IZipxFileController zipx, string id = null);

        Comments CreateComments();

        IZipxConfiguration Clone();
    }
}

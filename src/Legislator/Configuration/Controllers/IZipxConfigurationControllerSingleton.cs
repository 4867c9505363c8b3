/*
 * Declares the ways a package configuration is produced: bare, assembled from eight given parts,
 * read from an opened package, or filled with defaults for a document id. It also exposes the
 * configuration-file controller whose settings feed those defaults.
 */
using System;
using Solmeren.Zipx;
using Solmeren.Zipx.Package.Properties;
using Solmeren.Zipx.Package.Properties.MarkElements;
using Solmeren.Zipx.Package.Properties.SettingsElements;
using Solmeren.Zipx.Package.Properties.FootnotesElements;
using Solmeren.Zipx.Package.Properties.NotesElements;
using Solmeren.Zipx.Package.Properties.Formatting;
using Solmeren.Zipx.Package.Properties.RelationsElements;
using Solmeren.Zipx.Package.Properties.AmendmentElements;

namespace Legislator.Configuration.Controllers
{
    public interface IZipxConfigurationControllerSingleton : IDisposable
    {
        IConfigFileControllerSingleton ConfigFileController { get; }

        IZipxConfiguration CreateZipxConf();
        IZipxConfiguration CreateZipxConf(
            Mark mark,
            Settings settings,
            Footnotes footnotes,
            Notes notes,
            DocumentOptionsData formatting,
            ExternalRelations externalRelations,
            InternalRelations internalRelations,
            AmendmentWorkingFolder workingFolder);
        IZipxConfiguration LoadZipxConf(IZipxFileController zipx);
        /// <summary>
        /// The id is optional. The implementation generates one when none is given and stamps it on
        /// every default part.
        /// </summary>
        IZipxConfiguration GetDefaultSettings(string id = null);
    }
}

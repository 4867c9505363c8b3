using System.Xml.Linq;
using Legislator.Configuration.Controllers;
using Solmeren.Zipx.Common;

namespace VELVENEX.Editor.Import.Legislator
{
    /// <summary>
    /// Makes the internal files of a package converted to ZIPX (relations, footnotes), its default formatting being
    /// the editor's default configuration.
    /// </summary>
    public class InternalFileCreator : BaseInternalFilesController
    {
        private readonly IZipxConfigurationControllerSingleton zipxConfigurationController;

        public InternalFileCreator(IZipxConfigurationControllerSingleton zipxConfigurationController)
        {
            this.zipxConfigurationController = zipxConfigurationController;
        }

        public override XElement GetDefaultFormatting()
        {
            return zipxConfigurationController.GetDefaultSettings().DocumentOptions.SaveAsNode();
        }
    }
}

using System;

namespace Solmeren.Zipx.Common
{
    public partial class BaseInternalFilesController
    {
        /// <summary>
        /// The package variant works through the package's working folder: the package is opened,
        /// the part is written there and the folder is packed back into the package.
        /// </summary>
        private void AppendFootnotes(Package.IZipxFile zipx, IXmlInfo info)
        {
            WithController(zipx, controller => AppendFootnotes(controller, info));
        }

        private void AppendAttachmentsMetadata(Package.IZipxFile zipx, IXmlInfo info)
        {
            WithController(zipx, controller => AppendAttachmentsMetadata(controller, info));
        }

        private static void WithController(Package.IZipxFile zipx, Action<IZipxFileController> action)
        {
            using (var controller = ZipxFileController.Open(zipx.FileName, forceExtractAll: true))
            {
                if (controller.IsNotNull())
                {
                    action(controller);
                    controller.SaveAll();
                }
            }
        }
    }
}

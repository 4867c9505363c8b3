using System;
using System.IO;
using System.Linq;
using System.Net;
using ICSharpCode.SharpZipLib.Zip;
using Legislator.Configuration.Controllers;
using Legislator.DependencyInjection;

namespace Legislator.Magic.Setup.Controllers
{
    /// <summary>
    /// The predefined templates of Legislator Magic: the Templates folder of the program's folder in
    /// LocalApplicationData, filled from the templates package of the download folder.
    /// </summary>
    public class TemplatesInstallerController : IDisposable
    {
        public const string TEMPLATES_PACKAGE = CommonShared.Utils.CYVERA_DOWNLOAD + "magic/Templates.zip";

        private string TemplatesDirectory => Path.Combine(DependencyInjectionController.Instance.GetInstance<IConfigFileControllerSingleton>().DefaultDirectory, "Templates");

        /// <summary>
        /// Whether the templates folder holds a template.
        /// </summary>
        public bool TemplatesInstalled => Directory.Exists(TemplatesDirectory) && Directory.EnumerateFiles(TemplatesDirectory, "*.docx", SearchOption.AllDirectories).Any();

        /// <summary>
        /// Downloads the templates package through the proxy and unpacks it into the templates folder.
        /// </summary>
        public void Execute(IWebProxy proxy)
        {
            string zipFilePath = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".zip");
            try
            {
                using (var client = new WebClient { Proxy = proxy })
                {
                    client.DownloadFile(TEMPLATES_PACKAGE, zipFilePath);
                }
                new FastZip().ExtractZip(zipFilePath, TemplatesDirectory, null);
            }
            finally
            {
                File.Delete(zipFilePath);
            }
        }

        public void Dispose()
        {
        }
    }
}

/*
 * Locates the shared license file and tells whether the program runs from the shared application
 * folder. Both answers start from ConfigFileController.DefaultDirectory. GetLicFile reads the
 * application directory from App\AppPath.xml under it and opens Legislator.lic there as a LicFile.
 * WasRunningFromNetworkShare compares the entry assembly's folder with DefaultDirectory\App.
 */
using System;
using System.IO;
using System.Reflection;
using System.Xml.Linq;
using Legislator.Security.Network.Models;

namespace Legislator.Security.Network.Controllers
{
	public class LicFileControllerSingleton : ILicFileControllerSingleton
	{
		private const string APP = "App";


        public Legislator.Configuration.Controllers.IConfigFileControllerSingleton ConfigFileController { get; private set; }


        public LicFileControllerSingleton(
            Legislator.Configuration.Controllers.IConfigFileControllerSingleton configFileController)
		{
			ConfigFileController = configFileController;
		}


		public LicFile GetLicFile()
		{
			return new LicFile(Path.Combine(GetApplicationPath(), "Legislator.lic"));
		}


		public bool WasRunningFromNetworkShare()
		{
            string runningPath = Path.GetDirectoryName(Assembly.GetEntryAssembly().Location).RemoveLastChar("\\").ToLower();

			string sharedPath = Path.Combine(ConfigFileController.DefaultDirectory, APP).RemoveLastChar("\\").ToLower();

			// Lower-casing both sides makes the test case-insensitive, and Contains also matches
			// any subfolder of the shared App folder.
			return runningPath.Contains(sharedPath);
		}


		private string GetApplicationPath()
		{
            var fileName = Path.Combine(
                Path.Combine(ConfigFileController.DefaultDirectory, APP),
                "AppPath.xml");

			if (File.Exists(fileName))
			{
				// Value joins all text inside the root element, so the whole content of the file
				// is taken as the directory.
				return XElement.Load(fileName).Value;
			}
			
			return null;
		}
	}
}

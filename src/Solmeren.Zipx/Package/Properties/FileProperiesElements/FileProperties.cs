/*
 * Holds a document package's descriptive metadata: category, status, creator and last editor,
 * timestamps, version and file name. The constructor fills defaults. Element names are built by
 * passing the local name with the "properties" key to the base Get.
 */
using System;
using System.Reflection;
using System.Xml.Linq;

namespace Solmeren.Zipx.Package.Properties.FileProperiesElements
{
	public class FileProperties : ZipxXmlBase
	{
		public const string COMMENT = "Właściwości dokumentu";
		public string Category { get; set; }
		public string ContentStatus { get; set; }
		public DateTime Created { get; set; }
		public DateTime Modified { get; set; }
		public string Creator { get; set; }
		public string Modifier { get; set; }
		public string Description { get; set; }
		public string Version { get; set; }
		public string FileName { get; set; }

		protected override bool IsMainElement => true;

		public FileProperties()
		{
			var assembly = Assembly.GetEntryAssembly();
			Category = "Akt prawny";
			ContentStatus = "Wersja robocza";
			// Created and Modified each read the clock separately, so they can differ by a few
			// ticks.
			Created = DateTime.Now;
			Creator = Environment.UserName;
			Description = "Dokument projektu aktu prawnego";
			Modified = DateTime.Now;
			Modifier = Environment.UserName;
			// GetEntryAssembly returns null when there is no managed entry point, and Version then
			// falls back to "1". Otherwise Version is the entry assembly's four-part version
			// string.
			Version = assembly == null ? "1" : assembly.GetName().Version.ToString();
		}

		protected override XName N(string localName)
		{
			return Get(localName, "properties");
		}
	}
}

/*
 * Finds the active configuration file and reads settings from it. GetCurrentConfigFilePath is also
 * used by the sibling controllers. It reads a path from ChooseConfigurationFile.xml in the local
 * application data Legislator folder and uses that path only when it names an existing file.
 * Otherwise it returns Legislator.Data.conf in the same folder. GetAuthors lists the legislative
 * bodies marked as IsBelongToUs, and the browser setting reads one flag. Dispose is empty, so the
 * using blocks around this class release nothing.
 */
using Solmeren.Zipx.Package.Properties.MarkElements;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using System.IO;

namespace Legislator.Magic.Document.Model.LayoutAPI.Controllers.UtilsControllers
{
    public class LegislatorDataConfController : IDisposable
    {
        public List<MarkLegislativeBody> GetAuthors()
        {
            var authors = new List<MarkLegislativeBody>();

            string confPath = GetCurrentConfigFilePath();

            if (confPath.FileExists())
            {
                // Only a LegislativeBodies element that is a direct child of the root is read.
                // There is no try/catch here, so a load or parse error reaches the caller.
                var xml = XElement.Load(confPath).Element("LegislativeBodies");
                if (xml.IsNotNull() && xml.HasElements)
                {
                    foreach (var author in xml.Elements())
                    {
                        // Children whose IsBelongToUs is not true are skipped; for example, three
                        // bodies with one marked true give a one-item list.
                        if (author.Attribute("IsBelongToUs").Value().ToBool())
                        {
                            authors.Add(new MarkLegislativeBody()
                            {
                                Nominative = author.Attribute("Name").Value(),
                                Genetive = author.Attribute("NameGenetive").Value(),
                                IsDefault = author.Attribute("IsDefault").Value().ToBool(),
                            });
                        }
                    }
                }
            }
            return authors;
        }

        public bool GetOpenMeltazaInDefaultBrowserSettings()
        {
            try
            {
                string confPath = GetCurrentConfigFilePath();

                if (confPath.FileExists())
                {
                    var element = XElement.Load(confPath)
                        .Descendants()
                        .Where(x => x.Name.LocalName == "OpenMeltazaInDefaultBrowser")
                        .FirstOrDefault();

                    // This uses the element's own text, not an attribute, and the first match at
                    // any depth.
                    if (element.IsNotNull())
                        return element.Value.ToBool();
                }
            }
            catch
            {
            }

            // False covers a missing file, a missing element and any exception.
            return false;
        }

        public void Dispose()
        {
        }

        public string GetCurrentConfigFilePath()
        {
            var currentSelectedConfigFilePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), @"Legislator\ChooseConfigurationFile.xml");

            if (currentSelectedConfigFilePath.FileExists())
            {
                try
                {
                    // The whole trimmed text of the chooser file is taken as the path. If that
                    // file does not exist or parsing throws, the default path below is used.
                    var path = XElement.Load(currentSelectedConfigFilePath).Value().Trim();

                    if (path.FileExists())
                    {
                        return path;
                    }
                }
                catch { }
            }

            // The default is returned even when this file does not exist, which is why callers
            // check FileExists themselves.
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), @"Legislator\Legislator.Data.conf");
        }
    }
}

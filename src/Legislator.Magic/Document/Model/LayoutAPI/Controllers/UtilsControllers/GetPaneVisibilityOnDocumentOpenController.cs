/*
 * Reads and writes two pane-visibility flags in the active configuration file. The reader takes
 * AllStylesPaneVisibility and StructurePaneVisibility through GetAnyElement. If the file is
 * missing or loading or converting throws, it returns both flags as true. The writer puts the
 * bool.ToString text of both flags into the same elements and saves the file in place. When the
 * file is missing it does nothing, and it ignores all errors. PaneVisibility carries the pair
 * between them and their callers.
 */
using Legislator.Extensions;
using System;
using System.Xml.Linq;

namespace Legislator.Magic.Document.Model.LayoutAPI.Controllers.UtilsControllers
{
    public class GetPaneVisibilityOnDocumentOpenController : IDisposable
    {
        public void Dispose()
        {
            
        }
        public PaneVisibility Execute()
        {
            string confPath = null;
            using (LegislatorDataConfController configController = new LegislatorDataConfController())
            {
                // The path is resolved again on every call, so a change of the chosen
                // configuration file applies to the next read.
                confPath = configController.GetCurrentConfigFilePath();
            }

            if (confPath.FileExists())
            {
                try
                {
                    var configurationFile = XElement.Load(confPath);
                    
                    var visibility = new PaneVisibility()
                    {
                        AllStylesPaneVisibility = configurationFile.GetAnyElement("AllStylesPaneVisibility").Value().ToBool(),
                        StructurePaneVisibility = configurationFile.GetAnyElement("StructurePaneVisibility").Value().ToBool()
                    };

                    return visibility;
                }
                catch
                {
                }
            }
            // This is the fallback, for example when the XML is malformed: both panes are shown.
            return new PaneVisibility()
            {
                AllStylesPaneVisibility = true,
                StructurePaneVisibility = true
            };
        }
    }

    public class SetPaneVisibilityController : IDisposable
    {
        public void Dispose()
        {

        }
        public void Execute(PaneVisibility visibility)
        {
            string confPath = null;
            using (LegislatorDataConfController configController = new LegislatorDataConfController())
            {
                confPath = configController.GetCurrentConfigFilePath();
            }

            if (confPath.FileExists())
            {
                try
                {
                    var configurationFile = XElement.Load(confPath);

                    // Save runs only after both assignments succeed, so a failure on either leaves
                    // the file on disk unchanged.
                    configurationFile.GetAnyElement("AllStylesPaneVisibility").Value = visibility.AllStylesPaneVisibility.ToString();
                    configurationFile.GetAnyElement("StructurePaneVisibility").Value = visibility.StructurePaneVisibility.ToString();

                    configurationFile.Save(confPath);
                }
                catch
                {
                }
            }
        }
    }

    /// <summary>
    /// Plain holder for the two flags; it has no defaults of its own, so a new instance starts with
    /// both false.
    /// </summary>
    public class PaneVisibility
    {
        public bool StructurePaneVisibility { get; set; }
        public bool AllStylesPaneVisibility { get; set; }
    }
}

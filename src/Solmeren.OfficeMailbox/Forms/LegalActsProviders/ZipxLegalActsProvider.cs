/*
 * Supplies legal acts for the RDU receiver from .zipx, .lapx and .zip files. SelectLegalActs takes
 * the paths registered through AddLegalActs or, when none are set, asks the user through GetFiles,
 * then wraps each path by extension and stamps it with the RDU symbol. Registered paths stay in
 * the field, so every later call reuses them without opening a dialog.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Solmeren.OfficeMailbox.Providers;
using Solmeren.OfficeMailbox.Providers.LegalActs;
using Solmeren.OfficeMailbox.Providers.LegalActs.Interfaces;
using Solmeren.Zipx.Package;
using Solmeren.Common;
using Solmeren.OfficeMailbox.Providers.LegalActs.Base;
using Solmeren.Zipx;
using System.Xml.Linq;

namespace Solmeren.OfficeMailbox.Forms.LegalActsProviders
{
    public class ZipxLegalActsProvider : Providers.ILegalActsProvider
    {
        public Providers.LegalActsProviderTypes Type { get { return Providers.LegalActsProviderTypes.legalNodeZipx; } }

        private String[] LegalActFullPaths = null;

        public ZipxLegalActsProvider() 
        {
        }

        public IEnumerable<Providers.LegalActs.Interfaces.ILegalActInfo> SelectLegalActs()
        {
            List<ILegalActInfo> legalActInfos = new List<ILegalActInfo>();
            
            var filesNames = new List<String>();
            if (LegalActFullPaths.IsNotNull() && LegalActFullPaths.Length > 0)
            {
                filesNames.AddRange(LegalActFullPaths);
            }
            else
            {
                filesNames.AddRange(GetFiles());
            }
            
                var SymbolInfo = new ReceiverSymbols()
                {
                    Text = "RDU",
                    Value = "RDU"
                };

                foreach (String path in filesNames)
                {

                    // A .lapx file is converted to .zipx first and added only if the converted
                    // file exists and is not empty; the .lapx path then matches none of the
                    // branches below. For example, a.lapx gives one act for its package, b.zipx
                    // one LapxLegalActInfo, c.zip one EdapLegalActInfo, and d.txt nothing.
                    if (path.ToLower().EndsWith(".lapx"))
                    {
                        string zipName = null; 
                        zipName = ZipxFileController.ConvertToZipx(path, zipName, null);
                        if (zipName.FileExistsAndIsNotEmpty())
                        {
                            var actInfo = new LapxLegalActInfo(zipName, String.Empty);
                            actInfo.ReceiverSymbol = SymbolInfo;
                            legalActInfos.Add(actInfo);
                        }

                    }
                    if(path.ToLower().EndsWith(".zipx"))
                    {
                        var actInfo = new LapxLegalActInfo(path, String.Empty);
                        actInfo.ReceiverSymbol = SymbolInfo;
                        legalActInfos.Add(actInfo);
                    }
                    else if(path.ToLower().EndsWith(".zip"))
                    {
                        var legalActInf = new EdapLegalActInfo(path);
                        legalActInf.ReceiverSymbol = SymbolInfo;
                        legalActInfos.Add(legalActInf);
                    }
                }

            return legalActInfos;
        }

        public void ShowLegalAct(Providers.LegalActs.Interfaces.ILegalActInfo legalAct)
        {
        }

        public void AddLegalActs(params String[] legalActFullPaths)
        {
            // Null or empty arrays are ignored, leaving any paths registered earlier in place.
            if (legalActFullPaths.IsNotNull() && legalActFullPaths.Length > 0)
            {
                this.LegalActFullPaths = legalActFullPaths;
            }
        }

        private List<String> GetFiles()
        {
            var files = new List<String>();

            using (var dialog = new System.Windows.Forms.OpenFileDialog())
            {
                // InitialDirectory is set only when the legislator configuration gives a non-empty
                // DefaultDirectory; otherwise the dialog keeps its own starting folder.
                string defaultPath = string.Empty;
                if (Solmeren.Common.Utils.IsLegislator())
                {
                    System.Xml.Linq.XElement xData = Solmeren.Common.Utils.GetLegislatorConfig();
                    if (xData != null)
                    {
                        string xDirectory = System.Xml.Linq.XElementExtensions.Value(xData.GetAnyElement("DefaultDirectory"));
                        if (!String.IsNullOrEmpty(xDirectory))
                        {
                            defaultPath = xDirectory;
                        }
                    }
                }
                if (defaultPath.IsNotNullOrEmpty())
                {
                    dialog.InitialDirectory = defaultPath;
                }
                dialog.Multiselect = true;
                dialog.Title = "Otwórz plik aktu prawnego";
                dialog.DefaultExt = "*.zipx";
                dialog.Filter = "Plik VELVENEX Legislator (*.zipx)|*.zipx|" +
                    "Plik VELVENEX XML  (*.lapx)|*.lapx|" +
                    "Plik ZIP EDAP (*.zip)|*.zip";
                // Cancelling returns an empty list, so SelectLegalActs then returns no acts.
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    foreach (var fileName in dialog.FileNames)
                    {
                        files.Add(fileName);
                    }
                }

            }
            return files;
        }

    }
}

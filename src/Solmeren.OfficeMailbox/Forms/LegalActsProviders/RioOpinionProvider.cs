/*
 * Supplies legal acts addressed to RIO. SelectLegalActs first asks
 * LegalSupervisionLegalActDialogForm which kind of act to add. For the Zipx type it lets the user
 * pick files and wraps each one by extension; otherwise it builds a new request act and keeps it
 * only if its edit form closes with OK. Every act returned is then stamped with the RIO receiver
 * symbol, and ShowLegalAct reopens the same edit form for acts whose main file is not .zipx.
 */
using System;
using System.Collections.Generic;
using CommonShared.Enumerations;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Solmeren.OfficeMailbox.Providers.LegalActs;
using Solmeren.OfficeMailbox.Providers.LegalActs.Interfaces;
using Solmeren.Zipx.Package;
using Solmeren.Common;
using System.Xml.Linq;
using Solmeren.Zipx;

namespace Solmeren.OfficeMailbox.Forms.LegalActsProviders
{
    public class RioOpinionProvider : Providers.ILegalActsProvider
    {
        protected IOfficeMailboxController Controller { get; private set; }

        public Providers.LegalActsProviderTypes Type { get { return Providers.LegalActsProviderTypes.rioOpinion; } }

        private String[] LegalActFullPaths = null;

        public RioOpinionProvider(IOfficeMailboxController controller)
        {
            this.Controller = controller;
        }

        public IEnumerable<Providers.LegalActs.Interfaces.ILegalActInfo> SelectLegalActs()
        {
            List<ILegalActInfo> legalActInfos = new List<ILegalActInfo>();

            // A null result means the choice dialog was dismissed, so an empty list is returned
            // and no file dialog opens.
            LegalSupervisionLegalActInfo legalActInfo = LegalSupervisionLegalActDialogForm.GetLegalSupervisionLegalActInfo();
            if (legalActInfo == null)
            {
                return legalActInfos;
            }
            if (legalActInfo.ProviderType == Providers.LegalActsProviderTypes.legalNodeZipx)
            {
                List<string> filesNames = new List<string>();
                filesNames.AddRange(GetFiles());
                foreach (string path in filesNames)
                {

                    // A .lapx file is first converted to a .zipx package, and the act is added
                    // only when the converted file exists and is not empty; because the next check
                    // is a separate if, the .lapx path itself matches neither branch below.
                    if (path.ToLower().EndsWith(".lapx"))
                    {
                        string zipName = null;
                        zipName = ZipxFileController.ConvertToZipx(path, zipName, null);
                        if (zipName.FileExistsAndIsNotEmpty())
                        {
                            LapxLegalActInfo legalActivateInfo = new LapxLegalActInfo(zipName, string.Empty);
                            legalActInfos.Add(legalActivateInfo);
                        }

                    }
                    // .zipx paths become LapxLegalActInfo as they are and .zip paths become
                    // EdapLegalActInfo; any other extension is skipped.
                    if (path.ToLower().EndsWith(".zipx"))
                    {
                        var legalActInf = new LapxLegalActInfo(path, String.Empty);
                        legalActInfos.Add(legalActInf);
                    }
                    else if (path.ToLower().EndsWith(".zip"))
                    {
                        var legalActInf = new EdapLegalActInfo(path);
                        legalActInfos.Add(legalActInf);
                    }
                }
            }
            else
            {

                // The new request act is added only when its edit form returns OK; otherwise the
                // list stays empty.
                var act = new NonLapxLegalActInfo(LegalActType.wniosek);
                XtraForm form = GetEditForm(act);
                var result = form.ShowDialog();
                if (result == DialogResult.OK)
                {
                    legalActInfos.Add(act);
                }
            }

            // One shared ReceiverSymbols instance is assigned to every act in the list, converted
            // packages included.
            var SymbolInfo = new ReceiverSymbols()
            {
                Text = "RIO",
                Value = "RIO"
            };

            foreach (var item in legalActInfos)
            {
                item.ReceiverSymbol = SymbolInfo;
            }


            return legalActInfos;
        }

        public void ShowLegalAct(Providers.LegalActs.Interfaces.ILegalActInfo legalAct)
        {
            if (!legalAct.MainFile.FileName.ToLower().EndsWith(".zipx"))
            {
                XtraForm form = GetEditForm(legalAct);
                form.ShowDialog();
            }
        }

        public void AddLegalActs(params String[] legalActFullPaths)
        {
            if (legalActFullPaths.IsNotNull() && legalActFullPaths.Length > 0)
            {
                this.LegalActFullPaths = legalActFullPaths;
            }
        }
        private XtraForm GetEditForm(ILegalActInfo legalAct)
        {
            // The as cast hands the form null for any act that is not a NonLapxLegalActInfo.
            return new LegalActInfoForm(Controller, legalAct as NonLapxLegalActInfo, Type);
        }

        private List<String> GetFiles()
        {
            var files = new List<String>();

            using (var dialog = new System.Windows.Forms.OpenFileDialog())
            {
                // The dialog starts in the user's Documents folder unless the legislator
                // configuration names a non-empty DefaultDirectory.
                string defaultPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                if (Solmeren.Common.Utils.IsLegislator())
                {
                    XElement xData = Solmeren.Common.Utils.GetLegislatorConfig();
                    if (xData != null)
                    {
                        string xDirectory = XElementExtensions.Value(xData.GetAnyElement("DefaultDirectory"));
                        if (!String.IsNullOrEmpty(xDirectory))
                        {
                            defaultPath = xDirectory;
                        }
                    }
                }
                dialog.InitialDirectory = defaultPath;
                dialog.Multiselect = true;
                dialog.Title = "Otwórz plik aktu prawnego";
                dialog.DefaultExt = "*.zipx";
                dialog.Filter = "Plik VELVENEX Legislator (*.zipx)|*.zipx|" +
                    "Plik VELVENEX XML  (*.lapx)|*.lapx|" +
                    "Plik ZIP EDAP (*.zip)|*.zip";
                // Multiselect is on, so every chosen name is returned; cancelling yields an empty
                // list.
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

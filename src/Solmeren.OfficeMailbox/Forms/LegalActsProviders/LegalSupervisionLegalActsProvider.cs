/*
 * Collects legal-act files for legal supervision and wraps each one as an ILegalActInfo.
 * SelectLegalActs takes paths stored by AddLegalActs, or opens a multi-select open dialog when no
 * paths are stored, then sorts the files by extension. Before a .lapx file is added, it is
 * converted to zipx. ShowLegalAct opens an edit form for acts whose main file is not .zipx.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Solmeren.OfficeMailbox.Forms.LegalActsProviders.Dialogs;
using Solmeren.OfficeMailbox.Providers;
using Solmeren.OfficeMailbox.Providers.LegalActs;
using Solmeren.OfficeMailbox.Providers.LegalActs.Interfaces;
using Solmeren.OfficeMailbox.Providers.LegalActs.Systems;
using DevExpress.XtraEditors;
using Solmeren.Zipx;
using Solmeren.Common;
using System.Windows.Forms;
using System.Xml.Linq;
using Solmeren.Zipx.Extensions;
using Solmeren.OfficeMailbox.Forms.LegalActsProviders.Dialogs;

namespace Solmeren.OfficeMailbox.Forms.LegalActsProviders
{
	public class LegalSupervisionLegalActsProvider : ILegalActsProvider
	{
		protected IOfficeMailboxController Controller { get; private set; }
		public LegalActsProviderTypes Type => LegalActsProviderTypes.LegalSupervision;

		/// <summary>
		/// While set and non-empty, these paths replace the dialog on every SelectLegalActs call,
		/// since nothing here clears them.
		/// </summary>
		private string[] LegalActFullPaths = null;
		public LegalSupervisionLegalActsProvider(IOfficeMailboxController controller)
		{
			Controller = controller;
		}

		public IEnumerable<ILegalActInfo> SelectLegalActs()
		{
			var result = new List<ILegalActInfo>();
			var files = new List<string>();

			if (LegalActFullPaths.IsNotNull() && LegalActFullPaths.Length > 0)
				files.AddRange(LegalActFullPaths);
			else
				files.AddRange(GetFiles());

			foreach (var file in files)
			{
				// The path is lower-cased, so FILE.LAPX also matches. A .lapx path ends in neither
				// .zipx nor .zip, so the checks below never add it a second time.
				if (file.ToLower().EndsWith(".lapx"))
				{
					String mainFile = null;
					// The converted zipx path is returned. If it does not name an existing,
					// non-empty file, the act is skipped.
					mainFile = ZipxFileController.ConvertToZipx(file, mainFile, null);

					//file was not successfuly converted - abort action
					if (!mainFile.FileExistsAndIsNotEmpty())
						continue;

					LapxLegalActInfo lapx = new LapxLegalActInfo(mainFile, "");
					result.Add(lapx);
				}

				if (file.ToLower().EndsWith(".zipx"))
				{
					LapxLegalActInfo lapx = new LapxLegalActInfo(file, "");
					result.Add(lapx);
				}
				else if (file.ToLower().EndsWith(".zip"))
				{
					// Plain .zip files are treated as EDAP packages. Files with any other
					// extension are dropped without notice.
					EdapLegalActInfo edap = new EdapLegalActInfo(file);
					result.Add(edap);
				}
			}

			return result;
		}

		public void ShowLegalAct(ILegalActInfo legalAct)
		{
			// Zipx acts get no form. Every other act opens a modal LegalActInfoForm.
			if (!legalAct.MainFile.FileName.ToLower().EndsWith(".zipx"))
			{
				XtraForm form = GetEditForm(legalAct);
				form.ShowDialog();
			}
		}

		public void AddLegalActs(params string[] legalActFullPaths)
		{
			// Null or empty input is ignored, so any earlier stored paths stay in place.
			if (legalActFullPaths.IsNotNull() && legalActFullPaths.Length > 0)
				LegalActFullPaths = legalActFullPaths;
		}

		private XtraForm GetEditForm(ILegalActInfo legalAct)
		{
			// The as cast passes null to the form when the act is not a NonLapxLegalActInfo.
			return new LegalActInfoForm(Controller, legalAct as NonLapxLegalActInfo, Type);
		}

		private List<string> GetFiles()
		{
			var files = new List<string>();

			using (OpenFileDialog dialog = new OpenFileDialog())
			{
				// The dialog starts in the user's Documents folder unless the legislator
				// configuration gives a non-empty DefaultDirectory.
				var docsPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
				if (Solmeren.Common.Utils.IsLegislator())
				{
					var legislatorPath = Solmeren.Common.Utils.GetLegislatorConfig();
					if (legislatorPath != null)
					{
						var defAPDir = legislatorPath.GetAnyElement("DefaultDirectory").Value();
						if (!string.IsNullOrEmpty(defAPDir))
						{
							docsPath = defAPDir;
						}
					}
				}

				dialog.InitialDirectory = docsPath;
				dialog.Multiselect = true;
				dialog.Title = "Otwórz plik aktu prawnego";
				dialog.DefaultExt = "*.zipx";
				dialog.Filter = "Plik VELVENEX Legislator (*.zipx)|*.zipx|Plik VELVENEX XML  (*.lapx)|*.lapx|Plik ZIP EDAP (*.zip)|*.zip";

				// Cancelling returns an empty list, so SelectLegalActs yields no acts.
				if (dialog.ShowDialog() == DialogResult.OK)
				{
					foreach (string filename in dialog.FileNames)
					{
						files.Add(filename);
					}
				}
			}

			return files;
		}
	}
}

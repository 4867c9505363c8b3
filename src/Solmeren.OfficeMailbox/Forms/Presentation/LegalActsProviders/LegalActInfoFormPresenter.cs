/*
 * Edits the mark and file list of a NonLapxLegalActInfo through view events wired in Initialize.
 * View_SetValues copies the act into the view and builds files with the main file first, then its
 * attachments. The other file handlers work on that list, so they rely on SetValues having run.
 * Every change to files ends in SetFilesView, which renumbers AttachmentNr to the list index and
 * refreshes the view. Only Submit writes back, setting the act's mark from the view and its files
 * from the list.
 */
using Solmeren.OfficeMailbox.Forms.LegalActsProviders;
using Solmeren.OfficeMailbox.Forms.Presentation.Views.LegalActsProviders;
using Solmeren.OfficeMailbox.Forms.Services;
using Solmeren.OfficeMailbox.Providers.LegalActs;
using Solmeren.OfficeMailbox.Providers.LegalActs.Helpers;
using Solmeren.OfficeMailbox.Providers.LegalActs.Interfaces;
using Solmeren.Zipx.Package.RootElements.XmlFiles;
using CommonShared.Enumerations;
using DevExpress.XtraEditors;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace Solmeren.OfficeMailbox.Forms.Presentation.LegalActsProviders
{
    public class LegalActInfoFormPresenter : BasePresenter<ILegalActInfoFormView>
    {
        private List<ILegalActFileInfo> files;
        private ZipxFileAttachmentService zipxAttachmentService = new ZipxFileAttachmentService();
        private LegalActMarkFromFileService legalActMarkFromFileService = new LegalActMarkFromFileService();
        private IEnumerable<LegislativeBody> legislativeBodies;
        private NonLapxLegalActInfo legalAct;

        /// <summary>
        /// The controller may be null, which leaves the legislative body list null. A missing act
        /// throws at once.
        /// </summary>
        public LegalActInfoFormPresenter(ILegalActInfoFormView view, IOfficeMailboxController controller, NonLapxLegalActInfo legalActInfo)
            : base(view)
        {
            if (controller != null)
            {
                legislativeBodies = controller.LegislativeBodies;
            }

            if (legalActInfo == null)
            {
                throw new Exception("Nie podano aktu prawnego!");
            }

            legalAct = legalActInfo;
        }

        protected override void Initialize()
        {
            View.LoadDictionaries += View_LoadDictionaries;
            View.SetValues += View_SetValues;
            View.Submit += View_Submit;
            View.AddFile += View_AddFile;
            View.RemoveFile += View_RemoveFile;
            View.Cancel += View_Cancel;
            View.UpdateFile += View_UpdateFile;
            View.SortItems += View_SortItems;
        }

        private void View_SortItems(object sender, Solmeren.Common.Interfeces.EventArgs<ILegalActFileInfo, ILegalActFileInfo> e)
        {
            var source = e.Entity;
            if (files.Count <= 1)
            {
                return;
            }

            var target = e.Entity2;
            if (source.AttachmentNr == 0)
            {
                return;
            }

            // AttachmentNr equals the list index here because SetFilesView keeps it so, and the
            // main file at index 0 never moves. Moving down, the source lands just after the
            // target: dragging A onto C in [M,A,B,C] gives [M,B,C,A]. Moving up, the source goes
            // before the target but never ahead of the main file: dragging C onto M gives
            // [M,C,A,B].
            if (source.AttachmentNr < target.AttachmentNr)
            {
                files.RemoveAt(source.AttachmentNr);
                files.Insert(target.AttachmentNr, source);
            }
            else
            {
                files.RemoveAt(source.AttachmentNr);
                var position = target.AttachmentNr;
                if (target.AttachmentNr == 0)
                {
                    position++;
                }
                files.Insert(position, source);
            }
            SetFilesView();
        }

        private void View_UpdateFile(object sender, EventArgs e)
        {
            // The event's sender is the file itself. The main file's title is not edited here.
            // Other titles change in AttachmentTitleForm, and the list refreshes only on OK.
            var file = sender as ILegalActFileInfo;
            if (file != null)
            {
                if (file.AttachmentNr == 0)
                {
                    BetterDialog.ShowDialog("Tytuł dla głównego pliku będzie ustalony na podstawie metadanych wpisanych powyżej", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                var form = new AttachmentTitleForm(file);
                DialogResult result = form.ShowDialog();

                if (result == DialogResult.OK)
                {
                    SetFilesView();
                }
            }
        }

        private void Submit()
        {
            // View.Type must hold a value, because reading Value of an empty nullable throws.
            legalAct.SetMark(View.Type.Value, View.LegislativeBody, View.Date, View.Number, View.Title);
            legalAct.SetFiles(files);
        }

        private void View_AddFile(object sender, EventArgs e)
        {
            // Tells the file picker whether a main file already exists.
            bool isAnyFileAdded = files.Count() > 0;

            var selectedFiles = View.ShowSelectFileForm(isAnyFileAdded);
            foreach (var path in selectedFiles)
            {
                // Paths already in the list are skipped without a message, and names longer than
                // 100 characters are rejected with one. For a ZIPX file the title is read from its
                // own mark when one is found; otherwise the file name stays as the title.
                var file = files.Where(f => f.FilePath == path).FirstOrDefault();
                if (file == null)
                {
                    var legalActFile = new LegalActFileInfo(path, "");
                    legalActFile.AttachmentTitle = Path.GetFileName(path);
                    if (legalActFile.FileName.Length > 100)
                    {
                        var messageNameTooLong = String.Format("Za długa nazwa pliku: {0}{1}Plik nie został dodany!", legalActFile.FileName, Environment.NewLine);
                        View.ShowErrorMessage(messageNameTooLong);
                        continue;
                    }
                    if (zipxAttachmentService.IsZipxFileSelected(path))
                    {
                        var legalActMark = legalActMarkFromFileService.GetLegalActMarkFromFile(path);
                        if (legalActMark != null)
                        {
                            legalActFile.AttachmentTitle = legalActMark.FullTitle.GetFullTitleText();
                        }
                    }
                    files.Add(legalActFile);
                }
            }

            SetFilesView();
        }

        private void View_RemoveFile(object sender, Solmeren.Common.Interfeces.EventArgs<List<ILegalActFileInfo>> e)
        {
            if (e.Entity == null)
            {
                return;
            }

            // Files are handled in selection order, and the result depends on it. With [M,A] both
            // selected, M first stops the loop and removes nothing. A first removes A, leaves M
            // alone at index 0, and then removes M.
            foreach (var file in e.Entity)
            {
                int index = files.IndexOf(file);
                // Only the main file is guarded, and only while attachments exist. The method
                // refreshes before returning, so files removed earlier in the same loop are
                // renumbered and shown.
                if (index == 0 && files.Count() > 1)
                {
                    View.ShowErrorMessage("Nie można usunąć pliku głównego, gdyż posiada on załączniki!");
                    SetFilesView();
                    return;
                }
                files.Remove(file);
            }

            SetFilesView();
        }

        private void SetFilesView()
        {
            // Keeps AttachmentNr equal to each file's index, which View_SortItems and the main
            // file checks depend on. A main file can be added only to an empty list, and
            // attachments only after one exists.
            for (int i = 0; i < files.Count; i++)
            {
                files[i].AttachmentNr = i;
            }
            View.Files = files;
            View.CanAddMainFile = files.Count() == 0;
            View.CanAddAttachmentFile = files.Count() > 0;
        }

        private void View_SetValues(object sender, EventArgs e)
        {
            // An act without a nominative body name shows no body, and a DateTime.MinValue date is
            // shown as the current date and time.
            if (String.IsNullOrEmpty(legalAct.LegislativeBodyNominative))
            {
                View.LegislativeBody = null;
            }
            else
            {
                View.LegislativeBody = new LegislativeBody(legalAct.LegislativeBodyNominative, legalAct.LegislativeBodyGenetive);
            }
            View.Type = legalAct.Type;
            View.Title = legalAct.Title;
            View.Number = legalAct.Number;
            if (legalAct.Date == DateTime.MinValue)
            {
                View.Date = DateTime.Now;
            }
            else
            {
                View.Date = legalAct.Date;
            }

            files = new List<ILegalActFileInfo>();
            // Attachments are loaded only together with a main file, so the first entry is the
            // main file.
            if (legalAct.MainFile != null)
            {
                files.Add(legalAct.MainFile);
                foreach (var attachment in legalAct.Attachments)
                {
                    files.Add(attachment);
                }
            }

            SetFilesView();
        }

        /// <summary>
        /// Nothing to undo, since the act is changed only in Submit.
        /// </summary>
        private void View_Cancel(object sender, EventArgs e)
        {
        }

        private void View_Submit(object sender, EventArgs e)
        {
            Submit();
        }

        private void View_LoadDictionaries(object sender, EventArgs e)
        {
            View.LegislativeBodies = legislativeBodies;

            List<LegalActType> types = new List<LegalActType>();
            // Offers every LegalActType value.
            var typesArr = Enum.GetValues(typeof(LegalActType));
            foreach (LegalActType type in typesArr)
            {
                types.Add(type);
            }

            View.Types = types;
        }
    }
}

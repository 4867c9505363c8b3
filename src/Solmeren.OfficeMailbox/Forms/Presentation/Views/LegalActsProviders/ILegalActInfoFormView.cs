using System;
using System.Collections.Generic;
using Solmeren.Common.Interfeces;
using Solmeren.OfficeMailbox.Providers.LegalActs.Helpers;
using Solmeren.OfficeMailbox.Providers.LegalActs.Interfaces;
using CommonShared.Enumerations;

namespace Solmeren.OfficeMailbox.Forms.Presentation.Views.LegalActsProviders
{
    /// <summary>
    /// Dialog view for editing one legal act: title, number, date, legislative body, optional type
    /// and attached files. The presenter supplies dictionary lists and add-file permissions through
    /// write-only members. Events cover submit, cancel, loading dictionaries, setting values, and
    /// adding, updating, reordering and removing files.
    /// </summary>
    public interface ILegalActInfoFormView
    {

        bool CanAddMainFile { set; }
        bool CanAddAttachmentFile { set; }
        
        string Title { get; set; }
        
        string Number { get; set; }

        DateTime Date { get; set; }

        LegislativeBody LegislativeBody { get; set; }

        /// <summary>
        /// Nullable, unlike LegislativeBody, so an act may have no type selected.
        /// </summary>
        LegalActType? Type { get; set; }

        IEnumerable<LegalActType> Types { set; }

        IEnumerable<LegislativeBody> LegislativeBodies { set; }

        IEnumerable<ILegalActFileInfo> Files { set; }

        event EventHandler<EventArgs> Submit;
        event EventHandler<EventArgs> Cancel;
        event EventHandler<EventArgs> LoadDictionaries;
        event EventHandler<EventArgs> SetValues;
        event EventHandler<EventArgs> AddFile;
        /// <summary>
        /// Carries two ILegalActFileInfo values, a pair of files involved in one reorder step.
        /// </summary>
        event EventHandler<EventArgs<ILegalActFileInfo, ILegalActFileInfo>> SortItems;
        event EventHandler<EventArgs> UpdateFile;
        /// <summary>
        /// Carries a list, so several files can be removed in one event.
        /// </summary>
        event EventHandler<EventArgs<List<ILegalActFileInfo>>> RemoveFile;
        void Close();

        /// <summary>
        /// The flag decides whether more than one path may be returned in the resulting sequence.
        /// </summary>
        IEnumerable<string> ShowSelectFileForm(bool isMultiselect);

        void ShowErrorMessage(string message);
    }
}

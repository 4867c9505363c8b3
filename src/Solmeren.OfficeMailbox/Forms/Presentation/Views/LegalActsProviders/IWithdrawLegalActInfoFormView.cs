using System;
using System.Collections.Generic;
using Solmeren.Common.Interfeces;
using Solmeren.OfficeMailbox.Providers.LegalActs.Helpers;
using Solmeren.OfficeMailbox.Providers.LegalActs.Interfaces;
using CommonShared.Enumerations;

namespace Solmeren.OfficeMailbox.Forms.Presentation.Views.LegalActsProviders
{
    /// <summary>
    /// Dialog view for a legal act being withdrawn. It has the same descriptive fields and
    /// dictionary setters as ILegalActInfoFormView but no file list or file permissions. Its events
    /// are submit, cancel, loading dictionaries and setting values.
    /// </summary>
    public interface IWithdrawLegalActInfoFormView
    {

        string Title { get; set; }

        string Number { get; set; }

        DateTime Date { get; set; }

        LegislativeBody LegislativeBody { get; set; }

        /// <summary>
        /// Nullable, so a withdrawn act may carry no type while LegislativeBody always holds a
        /// value.
        /// </summary>
        LegalActType? Type { get; set; }

        IEnumerable<LegalActType> Types { set; }

        IEnumerable<LegislativeBody> LegislativeBodies { set; }


        event EventHandler<EventArgs> Submit;
        event EventHandler<EventArgs> Cancel;
        event EventHandler<EventArgs> LoadDictionaries;
        event EventHandler<EventArgs> SetValues;

        void Close();
    }
}

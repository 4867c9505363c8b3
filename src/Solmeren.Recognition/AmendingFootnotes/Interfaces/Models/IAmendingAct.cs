using Solmeren.Recognition.AmendingFootnotes.Models;
using CommonShared.Enumerations;
using System;
using System.Collections.Generic;

namespace Solmeren.Recognition.AmendingFootnotes.Interfaces.Models
{
    /// <summary>
    /// Result of one recognised amending footnote: the act that made the change and the provisions
    /// it affected.
    /// </summary>
    public interface IAmendingAct
    {
        /// <summary>
        /// Data aktu
        /// </summary>
        DateTime? DocumentDate { get; set; }

        /// <summary>
        /// Typ aktu
        /// </summary>
        LegalActType Type { get; set; }

        /// <summary>
        /// Przepisy
        /// </summary>
        List<IRegulationAmendment> Regulations { get; set; }

        /// <summary>
        /// Adres dziennika
        /// </summary>
        AmendingActJournalReference Journal { get; set; }

        /// <summary>
        /// Data obowiązywania
        /// </summary>
        DateTime? ValidFrom { get; set; }

        /// <summary>
        /// Cały tekst przypisu
        /// </summary>
        string FullMatchValue { get; set; }

        /// <summary>
        /// Tytuł
        /// </summary>
        string Title { get; set; }

        /// <summary>
        /// Numer
        /// </summary>
        string Number { get; set; }

        /// <summary>
        /// Organ prawodawczy
        /// </summary>
        string LegislativeBody { get; set; }

    }
}

using Solmeren.Recognition.AmendingFootnotes.Interfaces.Models;
using Solmeren.Recognition.Shared.Models;
using CommonShared.Enumerations;
using System;
using System.Collections.Generic;

namespace Solmeren.Recognition.AmendingFootnotes.Models
{
    /// <summary>
    /// Implementacja aktu zmieniającego
    /// </summary>
    public class AmendingAct : IAmendingAct, IDisposable
    {
        /// <summary>
        /// Data aktu
        /// </summary>
        public DateTime? DocumentDate { get; set; }

        /// <summary>
        /// Typ aktu
        /// </summary>
        public LegalActType Type { get; set; }

        /// <summary>
        /// Przepisy
        /// </summary>
        public List<IRegulationAmendment> Regulations { get; set; }

        /// <summary>
        /// Adres dziennika
        /// </summary>
        public AmendingActJournalReference Journal
        {
            // Null when the footnote carried no journal address.
            get;
            set;
        }

        /// <summary>
        /// Data obowiązywania
        /// </summary>
        public DateTime? ValidFrom { get; set; }

        /// <summary>
        /// Cały tekst przypisu
        /// </summary>
        public string FullMatchValue { get; set; }

        /// <summary>
        /// Tytuł
        /// </summary>
        public string Title { get; set; }

        /// <summary>
        /// Numer
        /// </summary>
        public string Number { get; set; }

        /// <summary>
        /// Organ prawodawczy
        /// </summary>
        public string LegislativeBody { get; set; }
        /// <summary>
        /// Holds no resources; Dispose does nothing and exists only to allow using blocks.
        /// </summary>
        public void Dispose()
        {
        }
    }
}

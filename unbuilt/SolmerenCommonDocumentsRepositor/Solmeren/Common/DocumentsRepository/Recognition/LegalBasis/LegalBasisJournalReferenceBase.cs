using CommonShared.Enumerations;
using System;

namespace Solmeren.Common.DocumentsRepository.Recognition.LegalBasis
{
    /// <summary>
    /// Reprezentuje abstrakcyjną klasę dziennika.
    /// </summary>
    public abstract class LegalBasisJournalReferenceBase
    {
        /// <summary>
        /// Zawiera typ publikatora (Dz.U. lub M.P.).
        /// </summary>
        public JournalType Type { get; set; }
        /// <summary>
        /// Zawiera rok dziennika.
        /// </summary>
        public int Year { get; set; }
        /// <summary>
        /// Zawiera numer dziennika.
        /// </summary>
        public int Number { get; set; }
        /// <summary>
        /// Zawiera numer pozycji w dzienniku.
        /// </summary>
        public int Position { get; set; }
        /// <summary>
        /// Określa czy dziennika określany jest także za pomocą numeru w danym roku.
        /// Dla dzienników wcześniejszych niż 2012 określany był rok i numer.
        /// </summary>
        public bool UseNumber
        {
            get { return this.Year < 2012; }
        }
        /// <summary>
        /// Gets or sets a value indicating whether this instance is zero t j.
        /// </summary>
        /// <value><c>true</c> if this instance is zero t j; otherwise, <c>false</c>.</value>
        public bool IsTj { get; set; }
        /// <summary>
        /// Gets or sets the document date.
        /// </summary>
        /// <value>The document date.</value>
        public DateTime DocumentDate { get; set; }
    }
}

using System;

namespace Solmeren.Common.DocumentsRepository.Recognition.LegalBasis
{
    /// <summary>
    /// Informacja wewnętrzna dla plików house, występuje np. jako: Dz. U. 99 poz. 888 art. 99 ust.2 pkt. 1 zd. 2 tirety
    /// </summary>
    public class LegalBasisInfo
    {
        /// <summary>
        /// nazwa izby np: "Sejmu"
        /// </summary>
        public string LegislativeBodyName { get; set; }


        /// <summary>
        /// Numer uchwały lub rezolucji
        /// </summary>
        public string DocumentNumber { get; set; }


        /// <summary>
        /// Data uchwały lub rezolucji
        /// </summary>
        public System.Nullable<DateTime> DocumentDate { get; set; }

    }
}

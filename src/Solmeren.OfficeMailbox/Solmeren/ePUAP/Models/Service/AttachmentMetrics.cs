using System;

namespace Solmeren.ePUAP.Models.Service
{
    /// <summary>
    /// Metadane załącznika.
    /// </summary>
    public class AttachmentMetrics
    {
        /// <summary>
        /// Numer załącznika.
        /// </summary>
        public string Number { get; set; }

        /// <summary>
        /// Numer nazwa organu w mianowniku.
        /// </summary>
        public string NominativeBodyName { get; set; }

        /// <summary>
        /// Numer nazwa organu w dopełniaczu.
        /// </summary>
        public string GenitiveBodyName { get; set; }

        /// <summary>
        /// Data wystawienia.
        /// </summary>
        public DateTime Date { get; set; }

        /// <summary>
        /// Tytuł załącznika.
        /// </summary>
        public string Title { get; set; }
        
    }
}

/*
 * Settable implementation of ILegalActTitle, produced by the title parser and the creator.
 * ValidFrom is not part of the interface, so it is reachable only through this concrete type.
 */
using System;

namespace Solmeren.Domain.LegalActs.Model
{
    /// <summary>
    /// Aggregate Root represent defines structure representing legal act title
    /// </summary>
    public class LegalActTitle : ILegalActTitle
    {
        #region ILegalActTitle

        public ILegalActType Type { get; set; }

        public string Subject { get; set; }

        public ILegislativeBody LegislativeBody { get; set; }

        public DateTime? Date { get; set; }

        public string Number { get; set; }

        public DateTime? ValidFrom { get; set; }

        public string Signature { get; set; }

        public string AttachmentNumber { get; set; }

        #endregion ILegalActTitle
    }
}

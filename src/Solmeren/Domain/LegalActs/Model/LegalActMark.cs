/*
 * Mutable implementation of ILegalActMark that ActXmlReader fills. The type is given at
 * construction and every other field is assigned afterwards, so Date and Basis stay null and the
 * strings stay null until set.
 */
namespace Solmeren.Domain.LegalActs.Model
{
    using System;

    public class LegalActMark : ILegalActMark
    {
        #region ILegalActMark Members

        public ILegalActType LegalActType { get; set; }

        public string Number { get; set; }

        public string Subject { get; set; }

        public string LegislativeBodyNominative { get; set; }

        public string LegislativeBodyGenitive { get; set; }

        public DateTime? Date { get; set; }

        public string Basis { get; set; }

        #endregion ILegalActMark Members

        #region Konstruktory

        public LegalActMark(ILegalActType type)
        {
            this.LegalActType = type;
        }

        #endregion Konstruktory
    }
}

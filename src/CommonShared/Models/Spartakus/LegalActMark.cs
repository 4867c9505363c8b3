/*
 * Identifies a legal act by type, number, optional date and title, with the legislative body in
 * nominative and genitive forms.
 */
using CommonShared.Enumerations;
using System;

namespace CommonShared.Models.Spartakus
{
    public class LegalActMark
    {
        public LegalActType Type { get; set; }

        public string Number { get; set; }

        public DateTime? Date { get; set; }

        public string LegislativeBodyNominative { get; set; }

        public string LegislativeBodyGenitive { get; set; }

        public string Title { get; set; }
    }
}

/*
 * Identifying mark of a legal act: type, number, optional date, title, and legislative body in
 * nominative and genitive forms.
 */
using System;

namespace CommonShared.Models.Spartakus
{
    public class LegalActMark
    {
        public CommonShared.Enumerations.LegalActType Type { get; set; }
        public string Number { get; set; }
        public DateTime? Date { get; set; }
        public string LegislativeBodyNominative { get; set; }
        public string LegislativeBodyGenitive { get; set; }
        public string Title { get; set; }
    }
}

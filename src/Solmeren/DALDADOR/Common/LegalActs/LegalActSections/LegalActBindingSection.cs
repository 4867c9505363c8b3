/*
 * Holds five nullable dates of a legal act mark as child elements of a binding XML element. Set
 * rebuilds that element from scratch with one child per date it is given, then calls Load. Parse
 * reads the same five element names back into the properties, and SetDefault clears them all.
 * GetPropertyName gives a display label for each of those element names.
 */
using System;
using System.Xml.Linq;


using Solmeren.Common.Extensions;

using DALDADOR.Common.Model;

using CommonShared.Enumerations;
using CommonShared.Extensions;

using CommonShared.Attributes;

namespace DALDADOR.Common.LegalActs.LegalActSections
{
    public class LegalActBindingSection : LegalActSectionBase<LegalActBindingSection>, ILegalActBindingSection
    {
        [ElementName("from")]
        public DateTime? ValidFrom { get; private set; }

        [ElementName("to")]
        public DateTime? ValidTo { get; private set; }

        [ElementName("retrospective")]
        public DateTime? Retrospective { get; private set; }

        public DateTime? Execution { get; private set; }

        public DateTime? Termination { get; private set; }

        internal LegalActBindingSection(LegalActMark legalActMark)
            : base(legalActMark, LegalActSection.Binding)
        { }

        /// <summary>
        /// Replaces the whole section, so a date passed as null is dropped rather than kept from an
        /// earlier call. DateTime.MinValue counts as absent: Set(d, DateTime.MinValue, null, null,
        /// null) yields a binding element with only a from child. Each date present is written as
        /// text by ToShortDateStringPL.
        /// </summary>
        public void Set(DateTime? from, DateTime? to, DateTime? retrospective, DateTime? execution, DateTime? termination)
        {
            Xml = new XElement("binding");
            if(from.HasValue && from.Value != DateTime.MinValue)
                Xml.Add(new XElement("from", from.Value.ToShortDateStringPL()));
            if (to.HasValue && to.Value != DateTime.MinValue)
                Xml.Add(new XElement("to", to.Value.ToShortDateStringPL()));
            if (retrospective.HasValue && retrospective.Value != DateTime.MinValue)
                Xml.Add(new XElement("retrospective", retrospective.Value.ToShortDateStringPL()));
            if (execution.HasValue && execution.Value != DateTime.MinValue)
                Xml.Add(new XElement("execution", execution.Value.ToShortDateStringPL()));
            if (termination.HasValue && termination.Value != DateTime.MinValue)
                Xml.Add(new XElement("termination", termination.Value.ToShortDateStringPL()));

            Load();
        }

        protected override void Parse()
        {
            // Each property is read from the child element of the same name that Set writes; the
            // reads do not depend on one another.
            ValidFrom = GetDate("from");
            ValidTo = GetDate("to");
            Retrospective = GetDate("retrospective");
            Termination = GetDate("termination");
            Execution = GetDate("execution");
        }

        protected override void SetDefault()
        {
            // All five go back to null, the same state Set produces when it is given no dates.
            ValidFrom = default(DateTime?);
            ValidTo = default(DateTime?);
            Retrospective = default(DateTime?);
            Termination = default(DateTime?);
            Execution = default(DateTime?);
        }
        /// <summary>
        /// Keys match the element names written by Set; any other name maps to an empty string.
        /// </summary>
        protected override string GetPropertyName(string name)
        {
            switch (name)
            {
                case "from":
                    return "Data wejścia w życie";
                case "to":
                    return "Data utraty mocy";
                case "retrospective":
                    return "Moc wsteczna";
                case "execution":
                    return "Data wykonania";
                case "termination":
                    return "Data wygaśnięcia";
                default:
                    return string.Empty;
            }
        }
    }
}

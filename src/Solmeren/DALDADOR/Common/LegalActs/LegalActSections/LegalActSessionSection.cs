/*
 * Holds the session section of a legal act mark: an id, a TermType, a number, a date, and a term
 * name with its id. Set writes a new session element in a fixed layout and calls Load. Parse reads
 * the values back from that same layout, and SetDefault resets them all.
 */
using System;
using System.Xml.Linq;


using Solmeren.Common.Extensions;

using CommonShared.Enumerations;
using CommonShared.Extensions;

using CommonShared.Attributes;

namespace DALDADOR.Common.LegalActs.LegalActSections
{
    public class LegalActSessionSection : LegalActSectionBase<LegalActSessionSection>, ILegalActSessionSection
    {
        [ElementName("id")]
        public int? Id { get; private set; }

        [ElementName("type")]
        public TermType? Type { get; private set; }

        [ElementName("date")]
        public DateTime? Date { get; private set; }

        [ElementName("number")]
        public string Number { get; private set; }

        [ElementName("term")]
        public string TermName { get; private set; }

        [ElementName("term")]
        public int? TermId { get; private set; }

        internal LegalActSessionSection(LegalActMark legalActMark)
            : base(legalActMark, LegalActSection.Session)
        { }

        /// <summary>
        /// Replaces the whole section. The id goes on the root as an attribute. The type and term
        /// elements each carry text (the type's description, the term name) plus an id attribute.
        /// </summary>
        public void Set(int id, TermType type, string number, DateTime date, string term, int termId)
        {
            Xml = new XElement("session");
            Xml.Add(new XAttribute("id", id));
            var typeNode = new XElement("type", type.GetDescription());
            typeNode.Add(new XAttribute("id", type.ToInt()));
            Xml.Add(typeNode);
            Xml.Add(new XElement("number", number));
            Xml.Add(new XElement("date", date.ToShortDateStringPL()));
            var termNode = new XElement("term", term);
            termNode.Add(new XAttribute("id", termId));
            Xml.Add(termNode);
            Load();
        }

        protected override void Parse()
        {
            // Id is optional on the root: a missing attribute gives null, and a non-numeric one
            // makes int.Parse throw.
            Id = Xml.Attribute("id") == null ? default(int?) : int.Parse(Xml.Attribute("id").Value);
            // The type is taken from the numeric id attribute of the type element, not from its
            // description text.
            Type = (TermType)(GetAttributeId("type").Value);
            Date = GetDate("date");
            Number = GetString("number");
            // TermName and TermId both come from the single term element, from its text and its id
            // attribute respectively. That is why both properties carry the term element name.
            TermName = GetString("term");
            TermId = GetAttributeId("term");
        }
        protected override void SetDefault()
        {
            Id = default(int?);
            Type = default(TermType?);
            Date = default(DateTime?);
            Number = null;
            TermName = null;
            TermId = default(int?);
        }

        /// <summary>
        /// Labels exist only for the child elements; the root id and any other name map to an empty
        /// string.
        /// </summary>
        protected override string GetPropertyName(string name)
        {
            switch (name)
            {
                case "type":
                    return "Rodzaj posiedzenia";
                case "date":
                    return "Data";
                case "number":
                    return "Numer";
                case "term":
                    return "Kadencja";
                default:
                    return string.Empty;
            }
        }
    }
}

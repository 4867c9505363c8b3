/*
 * Holds an act's official-journal publication data, meaning journal, journal type, number, year,
 * position, date, link, archive flag, publish status and the entry-into-force rule as a day count
 * or a date, stored as a "journal" XML element. Each Set overload discards the previous XML,
 * writes a status element, then for a published act the journal fields, and last a "binding"
 * element, before calling Load. Parse reads the status first: a pending act has only its binding
 * rule loaded, everything else goes through FullLoad. The diff overrides add entries for the
 * binding day and date on top of what the base class reports, using the helper creation methods
 * and the labels from GetPropertyName.
 */
#region Using

using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Solmeren.Common;
using Solmeren.Common.Enumerations;
using Solmeren.Common.Extensions;
using CommonShared.Attributes;
using CommonShared.Extensions;

#endregion

namespace DALDADOR.Common.LegalActs.LegalActSections
{
    public class LegalActJournalSection : LegalActSectionBase<LegalActJournalSection>, ILegalActJournalSection
    {
        [ElementName("name")]
        public OfficialJournal? Journal { get; private set; }

        [ElementName("type")]
        public OfficialJournalType? Type { get; private set; }

        [ElementName("number")]
        public int? Number { get; private set; }

        [ElementName("link")]
        public string Url { get; set; }

        [ElementName("position")]
        public int? Position { get; private set; }

        [ElementName("year")]
        public int? Year { get; private set; }

        [ElementName("date")]
        public DateTime? Date { get; private set; }

        public int? BindingDays { get; private set; }

        public DateTime? BindingDate { get; private set; }

        [ElementName("is-archive")]
        public bool? IsArchive { get; private set; }

        [ElementName("status")]
        public OfficialJournalPublishStatus? Status { get; private set; }

        internal LegalActJournalSection(LegalActMark legalActMark)
            : base(legalActMark, LegalActSection.Journal)
        {
        }


        /// <summary>
        /// Records a published act; the XML is rebuilt from scratch, so any field not passed here
        /// is lost.
        /// </summary>
        public void Set(OfficialJournalType type, OfficialJournal? journal, int? number, int year, int position,
            DateTime? date, string link, int? bindingDays, DateTime? bindingDate, bool isArchive)
        {
            Xml = new XElement("journal");

            Generate(OfficialJournalPublishStatus.Published);

            Generate(type, journal, number, year, position, date, link, isArchive);

            Generate(bindingDays, bindingDate);

            Load();
        }

        /// <summary>
        /// Records an act that is not yet published: only the Pending status and the binding rule
        /// are written, so no type, journal, year or position elements exist.
        /// </summary>
        public void Set(int? bindingDays, DateTime? bindingDate)
        {
            Xml = new XElement("journal");

            Generate(OfficialJournalPublishStatus.Pending);

            Generate(bindingDays, bindingDate);

            Load();
        }

        /// <summary>
        /// Builds a citation such as Year 2010, Number 5, Position 12 giving "(&lt;category&gt; z
        /// 2010 r. Nr 5, poz. 12)"; from 2012 on the "Nr" part is left out. Without a journal the
        /// result is an empty string.
        /// </summary>
        public override string ToString()
        {
            if (Journal.HasValue)
            {
                var text = string.Format("({0} z {1} r. ", Journal.GetCategory(), Year);

                if (Year.HasValue && Year.Value < 2012 && Number != 0)
                    text += string.Format("Nr {0}, ", Number);

                text += string.Format("poz. {0})", Position);

                return text;
            }

            return string.Empty;
        }


        /// <summary>
        /// Adds binding differences to the base result: a binding only on the changed side becomes
        /// additions, one only on the current side becomes deletions, and when both exist day and
        /// date are compared separately.
        /// </summary>
        protected override IEnumerable<LegalActMarkModification> GetDiffer(XElement currentXml, XElement changerXml)
        {
            var diffs = base.GetDiffer(currentXml, changerXml).ToList();

            var current = currentXml.Element("binding");
            var changer = changerXml.Element("binding");

            if (changer != null || current != null)
            {
                if (current == null && changer != null)
                {
                    SetNewSection(diffs, changer);
                }
                else if (current != null && changer == null)
                {
                    SetDeletedSection(diffs, current);
                }
                else if (current != changer)
                {
                    var currentDay = current.Element("day");
                    var currentDate = current.Element("date");

                    var changerDay = changer.Element("day");
                    var changerDate = changer.Element("date");

                    GetDiff(diffs, "day", currentDay, changerDay);
                    GetDiff(diffs, "date", currentDate, changerDate);
                }
            }
            return diffs;
        }

        /// <summary>
        /// Always appends a "binding" element, even an empty one when neither value is given.
        /// </summary>
        private void Generate(int? bindingDays, DateTime? bindingDate)
        {
            
            var binding = new XElement("binding");

            // DateTime.MinValue is treated like no date, so it never reaches the XML.
            if (bindingDate.HasValue && bindingDate != DateTime.MinValue)
                binding.Add(new XElement("date", bindingDate?.ToShortDateStringPL()));

            if (bindingDays.HasValue)
                binding.Add(new XElement("day", bindingDays.Value));

            Xml.Add(binding);
        }

        private void Generate(OfficialJournalPublishStatus status)
        {
            // Element text is the status description and the id attribute its numeric value; Parse
            // reads the status back from that id attribute.
            var journalElement = new XElement("status", status.GetDescription());
            journalElement.Add(new XAttribute("id", status.ToInt()));

            Xml.Add(new XElement(journalElement));
        }

        /// <summary>
        /// Type and journal are written with the same description-plus-id pattern, so FullLoad can
        /// read them back from the id attribute.
        /// </summary>
        private void Generate(OfficialJournalType type, OfficialJournal? journal, int? number, int year, int position, DateTime? date, string link, bool isArchive)
        {
            var typeElement = new XElement("type", type.GetDescription());
            typeElement.Add(new XAttribute("id", type.ToInt()));

            Xml.Add(new XElement(typeElement));

            if (journal != null)
            {
                var journalElement = new XElement("name", journal.Value.GetDescription());
                journalElement.Add(new XAttribute("id", journal.Value.ToInt()));

                Xml.Add(new XElement(journalElement));
            }

            // A null, zero or negative number is omitted rather than written.
            if (number != null && number > 0)
                Xml.Add(new XElement("number", number));

            Xml.Add(new XElement("year", year));
            Xml.Add(new XElement("position", position));

            // The date element is written even when date is null, in which case it is empty.
            Xml.Add(new XElement("date", date?.ToShortDateStringPL()));

            Xml.Add(new XElement("is-archive", isArchive));
            if (!string.IsNullOrEmpty(link) && !link.ToLower().StartsWith("http://") && !link.ToLower().StartsWith("https://"))
                link = "http://" + link;
            Xml.Add(new XElement("link", link));
        }


        /// <summary>
        /// Emits a new, deleted or changed modification for one binding child; both missing gives
        /// nothing.
        /// </summary>
        private void GetDiff(List<LegalActMarkModification> result, string name, XElement current, XElement changer)
        {
            if (changer != null || current != null)
            {
                if (current == null && changer != null)
                {
                    var diff = CreateNewPropertyModification(name, changer.Value);
                    result.Add(diff);
                }
                else if (current != null && changer == null)
                {
                    var diff = CreateDeleteProprtyModification(name, current.Value);
                    result.Add(diff);
                }
                else if (current.ToString() != changer.ToString())
                {
                    var diff = CreateProprtyModification(name, current.Value, changer.Value);
                    result.Add(diff);
                }
            }
        }

        /// <summary>
        /// Extends the base deletion report with the binding rule of the removed section.
        /// </summary>
        protected override IEnumerable<LegalActMarkModification> SetDeletedSection(XElement xml)
        {
            var diffs = base.SetDeletedSection(xml).ToList();

            var binding = xml.Element("binding");
            SetDeletedSection(diffs, binding);

            return diffs;
        }

        private void SetDeletedSection(List<LegalActMarkModification> result, XElement binding)
        {
            if (binding != null)
            {
                if (binding.Element("day") != null)
                {
                    var diff = CreateDeleteProprtyModification("day", binding.Element("day").Value);
                    result.Add(diff);
                    // When a day count exists, only the day is reported and a date in the same
                    // binding is not.
                    return;
                }

                if (binding.Element("date") != null)
                {
                    var diff = CreateDeleteProprtyModification("date", binding.Element("date").Value);
                    result.Add(diff);
                }
            }
        }

        /// <summary>
        /// Extends the base addition report with the binding rule of the new section.
        /// </summary>
        protected override IEnumerable<LegalActMarkModification> SetNewSection(XElement xml)
        {
            var diffs = base.SetNewSection(xml).ToList();

            var binding = xml.Element("binding");
            SetNewSection(diffs, binding);

            return diffs;
        }

        private void SetNewSection(List<LegalActMarkModification> result, XElement binding)
        {
            if (binding != null)
            {
                if (binding.Element("day") != null)
                {
                    var diff = CreateNewPropertyModification("day", binding.Element("day").Value);
                    result.Add(diff);
                    // As for deletion, a day count takes precedence and the date is then not
                    // reported.
                    return;
                }

                if (binding.Element("date") != null)
                {
                    var diff = CreateNewPropertyModification("date", binding.Element("date").Value);
                    result.Add(diff);
                }
            }
        }

        /// <summary>
        /// The status id decides how much is read: Pending loads only the binding, any other status
        /// or a missing status element runs the full load.
        /// </summary>
        protected override void Parse()
        {
            var statusId = GetAttributeId("status");

            if (statusId != null)
            {
                Status = (OfficialJournalPublishStatus)statusId.Value;

                if (Status == OfficialJournalPublishStatus.Pending)
                    LoadBinding();
                else
                    FullLoad();
            }
            else
                FullLoad();

            // Older XML without a status is treated as Published when the type is not Internal, or
            // is Internal and a journal was resolved; otherwise Status stays as it was.
            if (statusId == null &&
                (Type == OfficialJournalType.Internal && Journal != null || Type != OfficialJournalType.Internal))
                Status = OfficialJournalPublishStatus.Published;
        }

        protected override void SetDefault()
        {
            Journal = null;
            Type = null;
            Number = null;
            Url = null;
            Position = null;
            Year = null;
            Date = null;
            BindingDays = null;
            BindingDate = null;
            IsArchive = null;
            Status = null;
        }

        /// <summary>
        /// The "date" label is shared by the journal date and the binding date; names without a
        /// case, such as "status", get an empty label.
        /// </summary>
        protected override string GetPropertyName(string name)
        {
            switch (name)
            {
                case "type":
                    return "Typ dziennika urzędowego";
                case "name":
                    return "Nazwa dziennika";
                case "number":
                    return "Numer dziennika";
                case "position":
                    return "Pozycja w dzienniku";
                case "date":
                    return "Data";
                case "is-archive":
                    return "Czy dziennik jest archiwalny";
                case "year":
                    return "Rocznik";
                case "link":
                    return "Adres publikacji";
                case "day":
                    return "Reguła wejścia w życie - liczba dni";
                default:
                    return string.Empty;
            }
        }


        private void FullLoad()
        {
            // The journal comes from the id attribute when present; otherwise the element text is
            // compared case-insensitively with each enum value's description.
            var journalId = GetAttributeId("name");

            if (journalId != null)
                Journal = (OfficialJournal)journalId;
            else
            {
                var name = GetString("name").ToLower();

                var journals = (OfficialJournal[])Enum.GetValues(typeof(OfficialJournal));

                // If no description matches, Journal keeps its earlier value.
                foreach (var j in journals)
                    if (j.GetDescription().ToLower() == name)
                    {
                        Journal = j;
                        break;
                    }
            }

            var typeId = GetAttributeId("type");

            // A missing type id defaults to Internal, which the status inference in Parse relies
            // on.
            if (typeId != null)
                Type = (OfficialJournalType)typeId;
            else
                Type = OfficialJournalType.Internal;

            Number = GetInt("number");
            Url = GetString("link");
            Date = GetDate("date");
            // Year and Position take .Value, so if GetInt yields null for either, an
            // InvalidOperationException is thrown.
            Year = GetInt("year").Value;
            Position = GetInt("position").Value;
            IsArchive = GetBool("is-archive");

            LoadBinding();
        }

        /// <summary>
        /// A missing binding element leaves BindingDays and BindingDate unchanged.
        /// </summary>
        private void LoadBinding()
        {
            var binding = Xml.Element("binding");

            if (binding != null)
            {
                BindingDays = GetInt(binding, "day");
                BindingDate = GetDate(binding, "date");
            }
        }
    }
}

/*
 * Records who changed a legal act mark and what changed, as entry elements inside an entries
 * collection of the section XML. GetXml gathers modification records from nine other sections of
 * the same mark and appends one entry holding a change element per record. A mark with no stored
 * XML gets a bare entry with only user and date. Parse reads the entries back into read-only
 * LegalActSectionHistoryEntry objects and falls back to an empty list when the collection is
 * absent. The written and read formats must match: entry has user and date attributes, and changes
 * holds change elements with old-value and new-value children.
 */
using System;
using DALDADOR.Common.Base;
using DALDADOR.Common.LegalActs.LegalActSections;
using System.Xml.Linq;
using System.Collections.Generic;
using DALDADOR.Common.LegalActs.Model;
using DALDADOR.Common.LegalActs.LegalActSections.Attachments;
using System.Collections.ObjectModel;
using Solmeren.Common.Extensions;
using CommonShared.Extensions;

namespace DALDADOR.Common.LegalActs.LegalActSections
{
    public class LegalActHistorySection:LegalActSectionBase<LegalActHistorySection>, ILegalActHistorySection
    {        
        #region ILegalActHistorySection Members

        public ReadOnlyCollection<LegalActSectionHistoryEntry> Entries { get; private set; }

        #endregion

        internal LegalActHistorySection(LegalActMark legalActMark) : base(legalActMark, LegalActSection.History)
        {
        }

        protected override void Parse()
        {
            XElement entriesCollection = XmlFileBase.GetCollection(Xml, "entries");
            if (entriesCollection != null) LoadEntries(entriesCollection);
            else SetDefault();
        }
                
        protected override void SetDefault()
        {
            Entries = new List<LegalActSectionHistoryEntry>().AsReadOnly();
        }

        /// <summary>
        /// With no BaseXml the act is treated as new and gets one entry with user and date and no
        /// changes. Otherwise an entry is appended only when at least one section reports a
        /// modification, so an unchanged mark gains no history.
        /// </summary>
        internal XElement GetXml()
        {
            Xml = BaseXml.Clone();

            if (Xml == null) Xml = new XElement(Section.GetElementName());
            XElement entriesCollection = XmlFileBase.GetCollection(Xml, "entries", true);
            
            if (BaseXml == null)
            {
                XElement entry = CreateEntry(LegalActMark.UserName);
                entriesCollection.Add(entry);
            }
            else
            {
                var modifications = GetSectionsModifications();
                if (modifications.Count > 0)
                {
                    XElement entry = CreateEntry(LegalActMark.UserName);
                    
                    foreach (var modification in modifications)
                    {                        
                        XElement ent = CreateEvent(modification);
                        AddEvent(entry, ent);
                    }
                    entriesCollection.Add(entry);
                }
            }

            return Xml;
        }

        protected override string GetPropertyName(string name)
        {
            return string.Empty;
        }

        /// <summary>
        /// This order sets the order of change elements inside an entry: mark, attachments,
        /// binding, collections, journal, session, status, keywords, relations. The history section
        /// itself is not queried.
        /// </summary>
        private List<LegalActMarkModification> GetSectionsModifications()
        {
            var result = new List<LegalActMarkModification>();
            result.AddRange(LegalActMark.Mark.GetModifications());
            result.AddRange(LegalActMark.Attachments.GetModifications());
            result.AddRange(LegalActMark.Binding.GetModifications());
            result.AddRange(LegalActMark.Collections.GetModifications());
            result.AddRange(LegalActMark.Journal.GetModifications());
            result.AddRange(LegalActMark.Session.GetModifications());
            result.AddRange(LegalActMark.Status.GetModifications());
            result.AddRange(LegalActMark.Keywords.GetModifications());
            result.AddRange(LegalActMark.Relations.GetModifications());
            return result;
        }

        /// <summary>
        /// The date attribute is written by CreateEntry with ToShortDateTimeStringPL and read here
        /// with ToNullableDateTime, so the two conversions must stay compatible. A missing user or
        /// date attribute gives null.
        /// </summary>
        private void LoadEntries(XElement collection)
        {
            List<LegalActSectionHistoryEntry> result = new List<LegalActSectionHistoryEntry>();
            foreach (XElement item in collection.Elements("entry"))
            {
                LegalActSectionHistoryEntry entry = new LegalActSectionHistoryEntry();
                result.Add(entry);
                
                entry.UserName = item.Attribute("user")?.Value;
                entry.Date = item.Attribute("date")?.Value.ToNullableDateTime();

                XElement changesCollection = XmlFileBase.GetCollection(item, "changes");
                if(changesCollection != null) LoadEntryChanges(entry, changesCollection);
            }
            Entries = result.AsReadOnly();
        }

        /// <summary>
        /// The property, property-name and section attributes and the old-value child may be absent
        /// and then become null. Each change element must contain a new-value child.
        /// </summary>
        private static void LoadEntryChanges(LegalActSectionHistoryEntry entry, XElement collection)
        {
            foreach (XElement item in collection.Elements("change"))
            {
                string property = item.Attribute("property")?.Value;                
                string propertyName = item.Attribute("property-name")?.Value;
                string section = item.Attribute("section")?.Value;
                
                string oldValue = item.Element("old-value")?.Value;
                string newValue = item.Element("new-value").Value;
               
                LegalActSectionHistoryChange change = new LegalActSectionHistoryChange(section, property, propertyName, oldValue, newValue);
                entry.Add(change);
            }
        }
        
        /// <summary>
        /// The changes container is created on first use, so an entry gets it only when an event is
        /// added.
        /// </summary>
        private static void AddEvent(XElement entry, XElement ent)
        {
            if (entry != null)
            {
                if (entry.Element("changes") == null) { entry.Add(new XElement("changes")); }
                entry.Element("changes").Add(ent);
            }
        }

        /// <summary>
        /// Stamps the local time. The user attribute is omitted when the name is null or empty.
        /// </summary>
        private static XElement CreateEntry(string userName)
        {
            XElement result = new XElement("entry");
            if (!string.IsNullOrEmpty(userName)) result.Add(new XAttribute("user", userName));
            result.Add(new XAttribute("date", DateTime.Now.ToShortDateTimeStringPL()));
            return result;
        }

        /// <summary>
        /// Both value elements are always written, even when empty. XElement.Value and XAttribute
        /// reject null, so Property, PropertyName, OldValue and NewValue must be non-null. The
        /// sections pass string.Empty for the missing side of an addition or removal. The section
        /// attribute is written only when the modification names a section.
        /// </summary>
        private static XElement CreateEvent(LegalActMarkModification modification)
        {
            if(modification != null)
            {
                XElement result = new XElement("change");
                result.Add(new XAttribute("property", modification.Property));
                result.Add(new XAttribute("property-name", modification.PropertyName));
                if (modification.Section != null) result.Add(new XAttribute("section", modification.Section.Value.GetElementName()));
                                    
                XElement oldValue = new XElement("old-value");
                oldValue.Value = modification.OldValue;
                result.Add(oldValue);

                XElement newValue = new XElement("new-value");
                newValue.Value = modification.NewValue;
                result.Add(newValue);

                return result;
            }
            return null;
        }
    }
}

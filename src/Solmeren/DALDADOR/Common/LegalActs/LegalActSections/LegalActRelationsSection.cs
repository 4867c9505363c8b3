/*
 * Keeps a legal act mark's relations to other acts as "master" and "slave" child elements of the
 * section XML, and exposes them, parsed, as the Masters and Slaves collections. AddMaster,
 * AddSlave, RemoveMaster and RemoveSlave edit the XML through the private Add and Remove, which
 * find existing entries with GetRelationElement and then call Load. The static Get methods compare
 * two read-only sections and split their relations into new, common and old sets. GetDiffer,
 * SetNewSection and SetDeletedSection turn parsed relations into LegalActMarkModification records
 * with the property name "relations".
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using System.Collections.ObjectModel;


using Solmeren.Common.Extensions;

using DALDADOR.Common.LegalActs.Model;
using DALDADOR.Common.Model;

using CommonShared.Enumerations;
using CommonShared.Extensions;

namespace DALDADOR.Common.LegalActs.LegalActSections
{
    public class LegalActRelationsSection : LegalActSectionBase<LegalActRelationsSection>, ILegalActRelationsSection
    {
        /// <summary>
        /// Parse builds this from the slave elements, and every entry gets SuperiorityType.Master.
        /// </summary>
        public ReadOnlyCollection<LegalActSectionRelation> Slaves { get; private set; }

        /// <summary>
        /// Parse builds this from the master elements, and every entry gets SuperiorityType.Slave.
        /// </summary>
        public ReadOnlyCollection<LegalActSectionRelation> Masters { get; private set; }

        internal LegalActRelationsSection(LegalActMark legalActMark)
            : base(legalActMark, LegalActSection.Relations)
        { }

        /// <summary>
        /// Writes a master element naming the act slaveId. No valid-from date is set through this
        /// path. Adding an entry that GetRelationElement already finds changes nothing.
        /// </summary>
        public void AddMaster(LegalActRelationType type, int? institutionId, int slaveId, string slaveName)
        {
            Add(type, true, institutionId, slaveId, slaveName, default(DateTime?));
        }
        /// <summary>
        /// Writes a slave element naming the act masterId, with the same duplicate check and no
        /// valid-from date.
        /// </summary>
        public void AddSlave(LegalActRelationType type, int? institutionId, int masterId, string masterName)
        {
            Add(type, false, institutionId, masterId, masterName, default(DateTime?));
        }

        /// <summary>
        /// Removes at most the first matching slave element. See GetRelationElement for how a
        /// missing institution-id attribute matches.
        /// </summary>
        public void RemoveSlave(LegalActRelationType type, int masterInstitutionId, int masterId)
        {
            Remove("slave", type, masterInstitutionId, masterId);
        }

        public void RemoveMaster(LegalActRelationType type, int slaveInstitutionId, int slaveId)
        {
            Remove("master", type, slaveInstitutionId, slaveId);
        }

        /// <summary>
        /// Returns the entries of newSection.Masters that have no Equals match in
        /// oldSection.Masters. When oldSection is null every new entry counts, and when newSection
        /// is null the result is empty. Example: old {A, B} and new {B, C} give {C} here, {B} from
        /// GetCommonSlaves and {A} from GetOldSlaves. Each new entry is checked against the whole
        /// old list.
        /// </summary>
        public static ReadOnlyCollection<LegalActSectionRelation> GetNewSlaves(ILegalActRelationsReadOnlySection oldSection, ILegalActRelationsReadOnlySection newSection)
        {
            var result = new List<LegalActSectionRelation>();
            if (oldSection == null && newSection != null)
            {
                result.AddRange(newSection.Masters);
            }
            else if (oldSection != null && newSection != null)
            {
                foreach (var m1 in newSection.Masters)
                {
                    var equal = false;
                    foreach (var m2 in oldSection.Masters)
                    {
                        if (m1.Equals(m2))
                        {
                            equal = true;
                            break;
                        }
                    }
                    if (!equal)
                        result.Add(m1);
                }
            }
            return result.AsReadOnly();
        }

        /// <summary>
        /// Entries of newSection.Masters that also occur in oldSection.Masters, taken from the new
        /// side. The result is empty if either section is null. Duplicates in the new list are each
        /// kept.
        /// </summary>
        public static ReadOnlyCollection<LegalActSectionRelation> GetCommonSlaves(ILegalActRelationsReadOnlySection oldSection, ILegalActRelationsReadOnlySection newSection)
        {
            var result = new List<LegalActSectionRelation>();
            if (oldSection != null && newSection != null)
            {
                foreach (var m1 in newSection.Masters)
                {
                    var equal = false;
                    foreach (var m2 in oldSection.Masters)
                    {
                        if (m1.Equals(m2))
                        {
                            equal = true;
                            break;
                        }
                    }
                    if (equal)
                        result.Add(m1);
                }
            }
            return result.AsReadOnly();
        }

        /// <summary>
        /// The reverse of GetNewSlaves: entries of oldSection.Masters with no match in
        /// newSection.Masters, or all of them when newSection is null. The result is empty when
        /// oldSection is null.
        /// </summary>
        public static ReadOnlyCollection<LegalActSectionRelation> GetOldSlaves(ILegalActRelationsReadOnlySection oldSection, ILegalActRelationsReadOnlySection newSection)
        {
            var result = new List<LegalActSectionRelation>();
            if (oldSection != null && newSection == null)
            {
                result.AddRange(oldSection.Masters);
            }
            else if (oldSection != null && newSection != null)
            {
                foreach (var m2 in oldSection.Masters)
                {
                    var equal = false;
                    foreach (var m1 in newSection.Masters)
                    {
                        if (m1.Equals(m2))
                        {
                            equal = true;
                            break;
                        }
                    }
                    if (!equal)
                        result.Add(m2);
                }
            }
            return result.AsReadOnly();
        }

        /// <summary>
        /// The same three-way split as the methods above, applied to the Slaves collections. This
        /// one returns newSection.Slaves entries that are absent from oldSection.Slaves, or all of
        /// them when oldSection is null.
        /// </summary>
        public static ReadOnlyCollection<LegalActSectionRelation> GetNewMasters(ILegalActRelationsReadOnlySection oldSection, ILegalActRelationsReadOnlySection newSection)
        {
            var result = new List<LegalActSectionRelation>();
            if (oldSection == null && newSection != null)
            {
                result.AddRange(newSection.Slaves);
            }
            else if (oldSection != null && newSection != null)
            {
                foreach (var m1 in newSection.Slaves)
                {
                    var equal = false;
                    foreach (var m2 in oldSection.Slaves)
                    {
                        if (m1.Equals(m2))
                        {
                            equal = true;
                            break;
                        }
                    }
                    if (!equal)
                        result.Add(m1);
                }
            }
            return result.AsReadOnly();
        }

        /// <summary>
        /// Slaves entries present in both sections, taken from the new side. The result is empty if
        /// either section is null.
        /// </summary>
        public static ReadOnlyCollection<LegalActSectionRelation> GetCommonMasters(ILegalActRelationsReadOnlySection oldSection, ILegalActRelationsReadOnlySection newSection)
        {
            var result = new List<LegalActSectionRelation>();
            if (oldSection != null && newSection != null)
            {
                foreach (var m1 in newSection.Slaves)
                {
                    var equal = false;
                    foreach (var m2 in oldSection.Slaves)
                    {
                        if (m1.Equals(m2))
                        {
                            equal = true;
                            break;
                        }
                    }
                    if (equal)
                        result.Add(m1);
                }
            }
            return result.AsReadOnly();
        }

        /// <summary>
        /// Slaves entries of the old section that have no match in the new one, or all of them when
        /// newSection is null.
        /// </summary>
        public static ReadOnlyCollection<LegalActSectionRelation> GetOldMasters(ILegalActRelationsReadOnlySection oldSection, ILegalActRelationsReadOnlySection newSection)
        {
            var result = new List<LegalActSectionRelation>();
            if (oldSection != null && newSection == null)
            {
                result.AddRange(oldSection.Slaves);
            }
            else if (oldSection != null && newSection != null)
            {
                foreach (var m2 in oldSection.Slaves)
                {
                    var equal = false;
                    foreach (var m1 in newSection.Slaves)
                    {
                        if (m1.Equals(m2))
                        {
                            equal = true;
                            break;
                        }
                    }
                    if (!equal)
                        result.Add(m2);
                }
            }
            return result.AsReadOnly();
        }

        protected override void Parse()
        {
            // Both lists are rebuilt from scratch from Xml, so entries that Set skips never appear
            // in them.
            Slaves = Set(Xml, "slave");
            Masters = Set(Xml, "master");
        }
        protected override void SetDefault()
        {
            // Leaves both collections empty rather than null.
            Slaves = new List<LegalActSectionRelation>().AsReadOnly();
            Masters = new List<LegalActSectionRelation>().AsReadOnly();
        }
        /// <summary>
        /// Slaves are compared only with slaves and masters only with masters, so a relation that
        /// moves from one kind to the other appears as one removal plus one addition. The lists
        /// come from fresh Set calls, so the private GetDiffer may consume them.
        /// </summary>
        protected override IEnumerable<LegalActMarkModification> GetDiffer(XElement currentXml, XElement changerXml)
        {
            var result = new List<LegalActMarkModification>();
            var currentSlaves = Set(currentXml, "slave").ToList();
            var currentMasters = Set(currentXml, "master").ToList();

            var changerSlaves = Set(changerXml, "slave").ToList();
            var changerMasters = Set(changerXml, "master").ToList();

            result.AddRange(GetDiffer(currentSlaves, changerSlaves));
            result.AddRange(GetDiffer(currentMasters, changerMasters));

            return result;
        }
        /// <summary>
        /// Every relation in the deleted XML becomes one deletion record, slaves first and then
        /// masters.
        /// </summary>
        protected override IEnumerable<LegalActMarkModification> SetDeletedSection(XElement xml)
        {
            var result = new List<LegalActMarkModification>();
            var slaves = Set(xml, "slave");
            var masters = Set(xml, "master");
            result.AddRange(CreateDeleteProprtyModification(slaves));
            result.AddRange(CreateDeleteProprtyModification(masters));
            return result;
        }

        /// <summary>
        /// Every relation in the new XML becomes one addition record, in the same slave-then-master
        /// order.
        /// </summary>
        protected override IEnumerable<LegalActMarkModification> SetNewSection(XElement xml)
        {
            var result = new List<LegalActMarkModification>();
            var slaves = Set(xml, "slave");
            var masters = Set(xml, "master");
            result.AddRange(CreateNewPropertyModification(slaves));
            result.AddRange(CreateNewPropertyModification(masters));
            return result;
        }

        /// <summary>
        /// All relations share one label, whatever name is asked for.
        /// </summary>
        protected override string GetPropertyName(string name)
        {
            return "Relacja";
        }

        /// <summary>
        /// Creates the root element on first use. If an entry with the same node name, type, act
        /// and a matching institution already exists, it returns before Load and leaves the XML
        /// unchanged.
        /// </summary>
        private void Add(LegalActRelationType type, bool isMaster, int? institutionId, int legalActId, string legalActName, DateTime? validFrom)
        {
            if (Xml == null)
                Xml = new XElement(LegalActSection.Relations.GetElementName());
            XElement relation;
            if (isMaster)
                relation = GetRelationElement("master", type, institutionId, legalActId);
            else
                relation = GetRelationElement("slave", type, institutionId, legalActId);
            if (relation != null)
                return;

            if (isMaster)
                relation = GenerateRelation("master", type.ToInt(), type.GetMasterName(), institutionId, legalActId, legalActName, validFrom);
            else
                relation = GenerateRelation("slave", type.ToInt(), type.GetSlaveName(), institutionId, legalActId, legalActName, validFrom);
            Xml.Add(relation);
            Load();
        }

        /// <summary>
        /// Does nothing when no XML has been built yet. Otherwise it removes at most one matching
        /// element and calls Load whether or not one was found.
        /// </summary>
        private void Remove(string nodeName, LegalActRelationType type, int? legalActInstitutionId, int legalActId)
        {
            if (Xml == null)
                return;
            var relation = GetRelationElement(nodeName, type, legalActInstitutionId, legalActId);
            if (relation != null) 
                relation.Remove();
            Load();
        }

        /// <summary>
        /// Pairs off equal relations between the two lists and reports what is left over. A current
        /// entry is dropped together with one changer entry only when Contains finds it and a
        /// changer entry agrees on Type, LegalActId, LegalActInstitutionId, ValidFrom and
        /// Superiority. The index is not advanced after RemoveAt, so the next item is not skipped.
        /// Example: current [A, B] and changer [B, C] give A as old value with an empty new value,
        /// then C with an empty old value. Both lists are modified in place.
        /// </summary>
        private IEnumerable<LegalActMarkModification> GetDiffer(List<LegalActSectionRelation> current, List<LegalActSectionRelation> changer)
        {
            var result = new List<LegalActMarkModification>();
            for (var i = 0; current.Count() > i; )
            {
                LegalActSectionRelation s;
                if (changer.Contains(current[i]) && (s = changer.Where(c => c.Type == current[i].Type && c.LegalActId == current[i].LegalActId && c.LegalActInstitutionId == current[i].LegalActInstitutionId && c.ValidFrom == current[i].ValidFrom && c.Superiority == current[i].Superiority).FirstOrDefault()) != null)
                {
                    changer.Remove(s);
                    current.RemoveAt(i);
                    continue;
                }
                i++;
            }
            foreach (var r in current)
            {
                var m = new LegalActMarkModification(Section, "relations", "Relacja", r.ToString(), string.Empty);
                result.Add(m);
            }
            foreach (var r in changer)
            {
                var m = new LegalActMarkModification(Section, "relations", "Relacja", string.Empty, r.ToString());
                result.Add(m);
            }
            return result;
        }
        /// <summary>
        /// Lazy iterator; it runs only when the caller's AddRange enumerates it.
        /// </summary>
        private IEnumerable<LegalActMarkModification> CreateNewPropertyModification(IEnumerable<LegalActSectionRelation> relations)
        {
            foreach (var r in relations)
                yield return CreateNewPropertyModification("relations", r.ToString());
        }
        private IEnumerable<LegalActMarkModification> CreateDeleteProprtyModification(IEnumerable<LegalActSectionRelation> relations)
        {
            foreach (var r in relations)
                yield return CreateDeleteProprtyModification("relations", r.ToString());
        }

        /// <summary>
        /// Parses the child elements named nodeName into relations. An element is skipped if it
        /// lacks an id attribute, a legal-act child, or an id on that child; an id that is present
        /// but not an integer makes int.Parse throw. A missing institution-id falls back to the
        /// mark's own InstitutionId. A valid-from attribute is parsed with the pl-PL culture, and a
        /// missing one gives null.
        /// </summary>
        private ReadOnlyCollection<LegalActSectionRelation> Set(XElement xml, string nodeName)
        {
            var result = new List<LegalActSectionRelation>();
            foreach (var r in xml.Elements(nodeName))
            {
                if (r.Attribute("id") == null || r.Element("legal-act") == null || r.Element("legal-act").Attribute("id") == null)
                    continue;
                var typeId = int.Parse(r.Attribute("id").Value);
                // A "master" element yields Slave and a "slave" element yields Master.
                var controlledIsMaster = nodeName == "master" ? SuperiorityType.Slave : SuperiorityType.Master;
                var controlledActId = int.Parse(r.Element("legal-act").Attribute("id").Value);
                var controlledInstitutionId = r.Element("legal-act").Attribute("institution-id") != null ? int.Parse(r.Element("legal-act").Attribute("institution-id").Value) : LegalActMark.InstitutionId;
                var name = r.Element("legal-act").Value;
                var validFrom = r.Element("legal-act").Attribute("valid-from") != null ? DateTime.Parse(r.Element("legal-act").Attribute("valid-from").Value, CultureInfo.GetCultureInfo("pl-PL")) : default(DateTime?);
                var relation = new LegalActSectionRelation((LegalActRelationType)typeId, controlledIsMaster, controlledActId, controlledInstitutionId, name, validFrom);
                result.Add(relation);
            }
            return result.AsReadOnly();
        }
        /// <summary>
        /// Example: typeId 3, legalActId 12 and institutionId 5 give &lt;slave
        /// id="3"&gt;typeName&lt;legal-act id="12"
        /// institution-id="5"&gt;legalActName&lt;/legal-act&gt;&lt;/slave&gt;. The institution-id
        /// and valid-from attributes are written only when values are given, and Set then reads
        /// them back with its fallbacks.
        /// </summary>
        private static XElement GenerateRelation(string nodeName, int typeId, string typeName, int? institutionId, int legalActId, string legalActName, DateTime? validFrom)
        {
            var relation = new XElement(nodeName, typeName);
            relation.Add(new XAttribute("id", typeId));
            var legalAct = new XElement("legal-act", legalActName);
            legalAct.Add(new XAttribute("id", legalActId));
            if (institutionId.HasValue)
                legalAct.Add(new XAttribute("institution-id", institutionId.Value));
            if(validFrom.HasValue)
                legalAct.Add(new XAttribute("valid-from", validFrom.Value.ToShortDateStringPL()));
            relation.Add(legalAct);
            return relation;
        }
        /// <summary>
        /// Finds the first element named nodeName whose id equals the type's int and whose
        /// legal-act id equals legalActId. An element with no institution-id attribute matches any
        /// request. Otherwise a null legalActInstitutionId must equal LegalActMark.InstitutionId,
        /// and a given one must equal that value. Example: with the mark's institution 1, a request
        /// for institution 2 matches institution-id 2 or no attribute, but not institution-id 1.
        /// </summary>
        private XElement GetRelationElement(string nodeName, LegalActRelationType type, int? legalActInstitutionId, int legalActId)
        {
            return Xml.Elements(nodeName)
                .Where(r => r.Attribute("id") != null 
                    && int.Parse(r.Attribute("id").Value) == type.ToInt() 
                    && r.Element("legal-act") != null 
                    && r.Element("legal-act").Attribute("id") != null 
                    && int.Parse(r.Element("legal-act").Attribute("id").Value) == legalActId 
                    && (!legalActInstitutionId.HasValue && (r.Element("legal-act").Attribute("institution-id") == null || int.Parse(r.Element("legal-act").Attribute("institution-id").Value) == LegalActMark.InstitutionId) || legalActInstitutionId.HasValue && (r.Element("legal-act").Attribute("institution-id") == null || int.Parse(r.Element("legal-act").Attribute("institution-id").Value) == legalActInstitutionId.Value)))
                .FirstOrDefault();
        }
    }
}

/*
 * A history entry is the list of changes one user made at one date. GetGroupedChanges nests the
 * changes by section name and then by change-type name, keeping the list order inside each group.
 */
using System;
using System.Collections.Generic;
using Solmeren.Common.Enumerations.LegalAct;

namespace DALDADOR.Common.LegalActs.Model
{
    public class LegalActSectionHistoryEntry : List<LegalActSectionHistoryChange>
    {
        public DateTime? Date { get; set; }
        public string UserName { get; set; }

        /// <summary>
        /// Creates each group the first time its key is seen. For example, two changes in one
        /// section, one added and one modified, give one outer key holding two inner keys with one
        /// change each. A new dictionary is built on every call.
        /// </summary>
        public Dictionary<string, Dictionary<string, List<LegalActSectionHistoryChange>>> GetGroupedChanges()
        {
            var changes = new Dictionary<string, Dictionary<string, List<LegalActSectionHistoryChange>>>();
            foreach (var item in this)
            {
                Dictionary<string, List<LegalActSectionHistoryChange>> sectionChanges = null;
                if (changes.ContainsKey(item.SectionName))
                    sectionChanges = changes[item.SectionName];
                else
                {
                    sectionChanges = new Dictionary<string, List<LegalActSectionHistoryChange>>();
                    changes.Add(item.SectionName, sectionChanges);
                }
                List<LegalActSectionHistoryChange> sectionChangeTypes = null;
                if (sectionChanges.ContainsKey(item.ChangeTypeName))
                    sectionChangeTypes = sectionChanges[item.ChangeTypeName];
                else
                {
                    sectionChangeTypes = new List<LegalActSectionHistoryChange>();
                    sectionChanges.Add(item.ChangeTypeName, sectionChangeTypes);
                }
                   sectionChangeTypes.Add(item);
            }
            return changes;
        }
    }
}

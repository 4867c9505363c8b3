/*
 * Describes one change to a legal act. It holds the changing act's date, its journal reference
 * split into type, year, optional number and position, its title and type, the affected unit path,
 * the amendment ids and a change type.
 */
using CommonShared.Enumerations;
using System;
using System.Collections.Generic;

namespace CommonShared.Models.BELTETO
{
    public class LegalActChangeBeltetoModel
    {
        public int LegalActId { get; set; }
        public DateTime Date { get; set; }
        public int? JournalNumber { get; set; }
        public int JournalPosition { get; set; }
        public int JournalYear { get; set; }
        public JournalType JournalType { get; set; }
        public string Title { get; set; }
        public DateTime? ActDate { get; set; }
        public LegalActType ActType { get; set; }
        public string UnitFullPath { get; set; }
        public List<int> AmendmentIds { get; set; }
        public LegalActChangeType ChangeType { get; set; }

        /// <summary>
        /// Starts each instance at LegalActChangeType.Empty, while AmendmentIds stays null.
        /// </summary>
        public LegalActChangeBeltetoModel()
        {
            ChangeType = LegalActChangeType.Empty;
        }
        /// <summary>
        /// Runs the parameterless constructor first, then overwrites ChangeType with the argument.
        /// </summary>
        public LegalActChangeBeltetoModel(LegalActChangeType changeType) : this()
        {
            ChangeType = changeType;
        }
    }
}

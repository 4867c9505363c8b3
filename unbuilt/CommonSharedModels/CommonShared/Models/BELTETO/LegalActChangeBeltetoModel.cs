/*
 * Records one change made to a legal act: the changing act's journal address, title, dates and
 * type, the unit path it touches, the amendment ids involved and the kind of change.
 */
using System;
using System.Collections.Generic;
using CommonShared.Enumerations;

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
        /// ChangeType starts as Empty, and AmendmentIds stays null.
        /// </summary>
        public LegalActChangeBeltetoModel()
        {
            ChangeType = LegalActChangeType.Empty;
        }
        /// <summary>
        /// Chains to the parameterless constructor first, so the Empty default is set and then
        /// overwritten.
        /// </summary>
        public LegalActChangeBeltetoModel(LegalActChangeType changeType) : this()
        {
            ChangeType = changeType;
        }
    }
}

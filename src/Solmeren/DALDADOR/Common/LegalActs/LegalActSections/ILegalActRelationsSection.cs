/*
 * Relations between legal acts, kept as two read-only lists, masters and slaves, each entry typed
 * by relation type.
 */
using DALDADOR.Common.LegalActs.Model;
using CommonShared.Enumerations;
using System.Collections.ObjectModel;

namespace DALDADOR.Common.LegalActs.LegalActSections
{
    public interface ILegalActRelationsReadOnlySection
    {
        bool IsEmpty { get; }
        ReadOnlyCollection<LegalActSectionRelation> Masters { get; }
        ReadOnlyCollection<LegalActSectionRelation> Slaves { get; }
    }

    public interface ILegalActRelationsSection : ILegalActRelationsReadOnlySection, ILegalActSectionBase
    {
        /// <summary>
        /// Adding a master records the slave's id and name; adding a slave records the master's.
        /// Each takes an optional institution id.
        /// </summary>
        void AddMaster(LegalActRelationType type, int? institutionId, int slaveId, string slaveName);
        void AddSlave(LegalActRelationType type, int? institutionId, int masterId, string masterName);
        /// <summary>
        /// Removal needs the relation type plus the other act's institution id, which is required
        /// here, and its id.
        /// </summary>
        void RemoveMaster(LegalActRelationType type, int slaveInstitutionId, int slaveId);
        void RemoveSlave(LegalActRelationType type, int masterInstitutionId, int masterId);
    }
}

/*
 * Simple holder for a legislative body's optional Id, its Name and its NameInGenetive text. All
 * three are set by the constructor and stay writable afterwards.
 */
using Solmeren.Domain.LegalActs.Model;

namespace DALDADOR.Common.LegalActs.Model
{
    public class LegalActSectionLegislativeBody : ILegislativeBody
    {
        #region Public Properties

        public int? Id { get; set; }

        public string Name { get; set; }

        public string NameInGenetive { get; set; }

        #endregion Public Properties

        #region Constructors

        public LegalActSectionLegislativeBody(int? id, string name, string nameInGenetive)
        {
            Name = name;
            NameInGenetive = nameInGenetive;
            Id = id;
        }

        #endregion Constructors
    }
}

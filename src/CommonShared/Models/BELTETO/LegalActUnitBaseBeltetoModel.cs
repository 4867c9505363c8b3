/*
 * Common base for legal act units. It holds the identifier, status with details, editorial title,
 * next unit number, solmeren database id and the date from which the unit is valid.
 */
using System;

namespace CommonShared.Models.BELTETO
{
    public class LegalActUnitBaseBeltetoModel
    {
        public string Identifier { get; set; }
        public Enumerations.LegalActUnitStatus Status { get; set; }
        public string StatusDetails { get; set; }

        public string EditorialTitle { get; set; }
        public string NextUnitNumber { get; set; }

        /// <summary>
        /// Identyfikator w bazie solmeren
        /// </summary>
        public int Id { get; set; }

        public DateTime ValidFrom { get; set; }
    }
}

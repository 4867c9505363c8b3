/*
 * Simple unit mark plus the date of the unit's last update.
 */
using System;

namespace CommonShared.Models.BELTETO
{
    public class LegalActUnitWithDateSimpleBeltetoModel : LegalActUnitSimpleBeltetoModel
    {
        public DateTime UnitLastUpdateDate { get; set; }
    }
}

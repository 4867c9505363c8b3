/*
 * Adds one setter for all five nullable binding dates to the read-only binding view and the common
 * section members.
 */
using System;

namespace DALDADOR.Common.LegalActs.LegalActSections
{
    public interface ILegalActBindingSection : ILegalActBindingReadOnlySection, ILegalActSectionBase
    {
        void Set(DateTime? from, DateTime? to, DateTime? retrospective, DateTime? execution, DateTime? termination);
    }
}

/*
 * Access entries of a legal act, held as a settable list, with an IsEmpty flag.
 */
using System.Collections.Generic;
using DALDADOR.Common.LegalActs.Model;

namespace DALDADOR.Common.LegalActs.LegalActSections
{
	public interface ILegalActAccessReadOnlySection
	{
        List<LegalActSectionLegalActAccess> Accesses { get; set; }
        bool IsEmpty { get; }
	}
}

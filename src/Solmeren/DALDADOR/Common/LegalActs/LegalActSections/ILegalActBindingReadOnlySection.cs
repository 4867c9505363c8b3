/*
 * Binding dates of a legal act: valid from, retrospective, valid to, execution and termination,
 * each nullable, plus an IsEmpty flag.
 */
using System;

namespace DALDADOR.Common.LegalActs.LegalActSections
{
	public interface ILegalActBindingReadOnlySection
	{
		DateTime? ValidFrom { get; }
		DateTime? Retrospective { get; }
		DateTime? ValidTo { get; }
		bool IsEmpty { get; }
		DateTime? Execution { get; }
		DateTime? Termination { get; }
	}
}

/*
 * Read-only set of five optional dates for a legal act's binding.
 */
using System;

namespace DALDADOR.Common.Model
{
	public interface ILegalActBinding
	{
		DateTime? ValidFrom { get; }
		DateTime? ValidTo { get; }
		DateTime? Retrospective { get; }
		DateTime? Execution { get; }
		DateTime? Termination { get; }
	}
}

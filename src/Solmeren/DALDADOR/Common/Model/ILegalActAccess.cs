/*
 * Links a legal act to an institution, role and tree element over a dated validity window.
 */
using System;

namespace DALDADOR.Common.Model
{
	public interface ILegalActAccess
	{
		int LegalActId { get; set; }
		int InstitutionId { get; set; }
		int RoleId { get; set; }
		int TreeElementId { get; set; }
		DateTime ValidFrom { get; set; }
		DateTime ValidTo { get; set; }
		int ModifierId { get; set; }
	}
}

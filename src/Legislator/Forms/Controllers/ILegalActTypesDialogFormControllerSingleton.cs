/*
 * Declares dialog calls that edit a legislative body's data and that take and return lists of
 * legal act types.
 */
using System.Collections.Generic;
using CommonShared.Enumerations;
using Legislator.Configuration.Models;

namespace Legislator.Forms.Controllers
{
	public interface ILegalActTypesDialogFormControllerSingleton
	{
		LegislativeBodyData Edit(LegislativeBodyData legislativeBodyData);

		List<LegalActType> ShowLegalActTypesThatNotRequiredNumber(List<LegalActType> selectedTypes);
	}
}

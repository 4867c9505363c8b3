/*
 * Reports whether a tax ID, trimmed and stripped of hyphens, exactly matches one line of an
 * embedded CRLF-separated resource list. Null, blank or unmatched input gives false.
 */
using System;
using CommonShared.Extensions;

namespace Solmeren.Zipx.Legislator.Magic.Government
{
	public class WhetherCurrentInstitutionIsGovernmentDepartmentOrCentralOffice : IWhetherCurrentInstitutionIsGovernmentDepartmentOrCentralOffice
	{
		public void Dispose()
		{
		}

		public bool GetWhetherCurrentInstitutionIsGovernmentDepartmentOrCentralOffice(string currentInstitutionTaxId)
		{
			if (currentInstitutionTaxId.IsNotNullOrWhiteSpace())
			{
				// The resource is split again on every call, and blank lines are dropped.
				var taxIdsCheckList = Properties.Resources.Magic2TaxIds.Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);

				foreach (var taxIdFromCheckList in taxIdsCheckList)
				{
					if (taxIdFromCheckList.Equals(currentInstitutionTaxId.Trim().Remove(new[] { "-" })))
					{
						return true;
					}
				}
			}

			return false;
		}
	}
}

/*
 * Editable access section; Add records a tree element's name and id, a role id, a validity range
 * and a modifier id.
 */
using System;

namespace DALDADOR.Common.LegalActs.LegalActSections
{
	public interface ILegalActAccessSection : ILegalActAccessReadOnlySection, ILegalActSectionBase
	{
		void Add(string treeElementName, int roleId, int treeElementId, DateTime validFrom, DateTime validTo, int modifierId);
	}
}

/*
 * Mark section carrying a legal act's identifying data on top of its title: description, cell,
 * department, business owner, redactor and an older id that also has a setter.
 */
using System;
using Solmeren.Domain.LegalActs.Model;
using LegalActType = CommonShared.Enumerations.LegalActType;
using CommonShared.Enumerations;

namespace DALDADOR.Common.LegalActs.LegalActSections
{
	public interface ILegalActMarkReadOnlySection : ILegalActTitle
	{
		bool IsEmpty { get; }
		string Description { get; }
		int? CellId { get; }
		string CellName { get; }
		LegalActMarkEntity Department { get; }
		LegalActMarkEntity BusinessOwner { get; }
		LegalActMarkEntity Redactor { get; }
		string OldSollalorId { get; set; }
	}

	public interface ILegalActMarkSection : ILegalActMarkReadOnlySection, ILegalActTitle, ILegalActSectionBase
	{
		/// <summary>
		/// Full overload covering the title data, description, cell and signature, plus optional
		/// ids for department, business owner and redactor.
		/// </summary>
		void Set(string title,
			string number,
			LegalActType type,
			ILegislativeBody legislativeBody, 
			DateTime? date,
			string description,
			int? cellId,
			string cellName, 
			string signature,
			int? departmentId,
			int? businessOwnerId,
			int? redactorId,
			string attachmentNumber);
		/// <summary>
		/// Shorter overload that takes title data from an existing title object, plus a
		/// description.
		/// </summary>
		void Set(ILegalActTitle title,
			string description);
	}
}

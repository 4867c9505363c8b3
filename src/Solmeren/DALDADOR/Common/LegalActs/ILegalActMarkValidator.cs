/*
 * Validation contract for legal-act marks. It checks a whole editable mark; its title, type,
 * legislative body, collections, keywords and relations; and single values such as a date or a
 * number, judged against a given act type.
 */
using System;
using Solmeren.Domain.LegalActs.Model;

namespace DALDADOR.Common.LegalActs
{
	public interface ILegalActMarkValidator
	{
		Boolean IsValid(ILegalActMarkEditable legalAct);
		Boolean IsLegalActTitleValid(ILegalActMarkEditable legalAct);
		Boolean IsLegalActTypeValid(ILegalActMarkEditable legalAct);
		Boolean IsLegislativeBodyValid(ILegalActMarkEditable legalAct);
		Boolean AreCollectionsSet(ILegalActMarkEditable legalAct);
		Boolean AreKeywordsSet(ILegalActMarkEditable legalAct);
		Boolean IsMarkValid(ILegalActMarkEditable legalAct);
		/// <summary>
		/// Overload that checks a bare act type rather than an act.
		/// </summary>
		Boolean IsLegalActTypeValid(ILegalActType type);
		Boolean IsLegalActDateValid(DateTime? date, ILegalActType type);
		Boolean IsLegalActNumberValid(String number, ILegalActType type);
		Boolean IsLegalLegislativeBody(ILegislativeBody legislativeBody);
		Boolean IsLegalActSubjectValid(String subject);
		Boolean AreRelationsValid(ILegalActMarkEditable legalAct);
	}
}

using System;
using Solmeren.Domain.LegalActs.Model;
using DALDADOR.Common.LegalActs.LegalActSections;

namespace DALDADOR.Common.LegalActs
{
	/// <summary>
	/// Metryka aktu. Nie jest obiektem domenowym. Jest to pomocniczy obiekt dostarczający informacji na temat aktu, 
	/// ale nie jest bezpośrednio wymagany do modyfikowania aktu.
	/// </summary>
	public interface ILegalActMarkEditable: ILegalActMarkBase
	{
		/// <summary>
		/// The editable view replaces each read-only section with its writable counterpart. Access,
		/// Modifier and Recipients also have setters, so a whole section can be swapped.
		/// </summary>
		LegalActAccessibility Accessibility { get; set; }
		ILegalActAttachmentsSection Attachments { get; }
        ILegalActAdditionalDocumentsSection AdditionalDocuments { get; }
		ILegalActBindingSection Binding { get; }
		ILegalActCollectionsSection Collections { get; } 
		ILegalActJournalSection Journal { get; }
		ILegalActKeywordsSection Keywords { get; }
		ILegalActMarkSection Mark { get; }
		ILegalActRelationsSection Relations { get; }
		ILegalActSessionSection Session { get; }
		ILegalActStatusSection Status { get; }
        ILegalActAccessSection Access { get; set; }
        ILegalActModifierSection Modifier { get; set; }
        ILegalActRecipientsSection Recipients { get; set; }
        Boolean IsPublicDisplay { get; set; }
        String Username { get; }
        /// <summary>
        /// This may differ from InstitutionId on the base interface.
        /// </summary>
        Int32 LegalActInstitutionId { get; }
	}
}

using System;
using DALDADOR.Common.LegalActs.LegalActSections;

namespace DALDADOR.Common.LegalActs
{
	/// <summary>
	/// Metryka aktu. Nie jest obiektem domenowym. Jest to pomocniczy obiekt dostarczający informacji na temat aktu, 
	/// ale nie jest bezpośrednio wymagany do modyfikowania aktu.
	/// </summary>
	public interface ILegalActMarkReadOnly: ILegalActMarkBase
	{
		/// <summary>
		/// Accessibility is re-declared here without a setter; ILegalActMarkEditable declares its
		/// own with one.
		/// </summary>
		LegalActAccessibility Accessibility { get; }
		ILegalActAttachmentsReadOnlySection Attachments { get; }
        ILegalActAdditionalDocumentReadOnlySection AdditionalDocuments { get; }
		ILegalActBindingReadOnlySection Binding { get; }
		ILegalActCollectionsReadOnlySection Collections { get; }
		ILegalActJournalReadOnlySection Journal { get; }
		ILegalActKeywordsReadOnlySection Keywords { get; }
		ILegalActMarkReadOnlySection Mark { get; }
		ILegalActRelationsReadOnlySection Relations { get; }
		ILegalActSessionReadOnlySection Session { get; }
		ILegalActStatusReadOnlySection Status { get; }
		/// <summary>
		/// Modifier and Recipients have no read-only section here, so they are not visible through
		/// this view.
		/// </summary>
		ILegalActAccessReadOnlySection Access { get; }
		Boolean IsPublicDisplay { get; }
	}
}

using System;
using System.Xml.Linq;
using Solmeren.Common.Enumerations.LegalAct;
using DALDADOR.Common.LegalActs.LegalActSections;

namespace DALDADOR.Common.LegalActs
{
	/// <summary>
	/// Metryka aktu. Nie jest obiektem domenowym. Jest to pomocniczy obiekt dostarczający informacji na temat aktu, 
	/// ale nie jest bezpośrednio wymagany do modyfikowania aktu.
	/// </summary>
	public interface ILegalActMarkBase
	{
        /// <summary>
        /// Id is a string here, while ILegalActMarkEntity uses a nullable int.
        /// </summary>
        LegalActDocumentType DocumentType { get; }
        ILegalActHistorySection History { get; }
        String Id { get; }
        Boolean IsProject { get; }
        Int32 InstitutionId { get;}
        String XmlId { get; }
        /// <summary>
        /// The metadata is backed by XML, and the section properties correspond to its child
        /// elements.
        /// </summary>
        XElement Xml { get; }
	}
}

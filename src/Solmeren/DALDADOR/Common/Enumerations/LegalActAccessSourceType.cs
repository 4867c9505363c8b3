/*
 * Where access to a legal act comes from: a public act, a public collection, a tree element or
 * that element's parent.
 */
using System.ComponentModel;

namespace DALDADOR.Common.Enumerations
{
	public enum LegalActAccessSourceType
	{
		[Description("Publiczny akt")]
		LegalActPublicDisplay,

		[Description("Publiczny zbriór")]
		CollectionPublicDisplay,

		[Description("Dostęp na podstawie TreeElementu")]
		TreeElement,

		[Description("Dostęp na podstawie parenta")]
		ParentTreeElement
	}
}

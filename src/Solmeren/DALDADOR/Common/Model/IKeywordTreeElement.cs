/*
 * Tree node wrapping a keyword, linked to its parent and children.
 */
using System.Collections.Generic;

namespace DALDADOR.Common.Model
{
	public interface IKeywordTreeElement
	{
		IKeywordTreeElement Parent { get; }
		IKeyword Tag { get; }
		IEnumerable<IKeywordTreeElement> Children { get; }
	}
}

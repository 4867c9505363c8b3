using DevExpress.XtraTreeList;

namespace Legislator.Magic.WordAddin.Controls
{
	/// <summary>
	/// The tree list of the add-in's panes (the structure of the document, the legal basis, the
	/// styles).
	/// </summary>
	public class SolmerenTreeList : TreeList
	{
	}
}

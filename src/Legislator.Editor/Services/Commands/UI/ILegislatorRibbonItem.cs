/*
 * Ribbon item contract exposing a settable bar controller and the editor the item acts on.
 */
using DevExpress.XtraBars;

namespace Legislator.Editor.Services.Commands.UI
{
	public interface ILegislatorRibbonItem
	{
		LegislatorRichEditBarController Controller { get; set; }
		LegislatorEditor Editor { get; }
	}
}

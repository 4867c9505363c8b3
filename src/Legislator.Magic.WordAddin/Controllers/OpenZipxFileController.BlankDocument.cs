using Legislator.Magic.Document.Model.LayoutAPI.Controllers;
using Legislator.Magic.Document.Model.LayoutAPI.Extensions;

namespace Legislator.Magic.WordAddin.Controllers
{
	public partial class OpenZipxFileController
	{
		/// <summary>
		/// The controller that is pointed at the document opened from the package, when one was given.
		/// </summary>
		private readonly WordmlController wordMlController;

		private void CloseBlankDocument()
		{
			Globals.ThisAddIn.Application.CloseBlankDocument();
		}
	}
}

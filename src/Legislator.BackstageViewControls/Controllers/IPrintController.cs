/*
 * Print controller contract: it adds the Zipx file name and builds a PDF from an editor form,
 * returning a string.
 */
using Solmeren.Core.UI.Views;

namespace Legislator.BackstageViewControls.Controllers
{
    public interface IPrintController : ILegislatorContentControlControllerBase
    {
        string ZipxFileName { get; }
        string CreatePdfDocument(IFileEditorForm editorForm);
    }
}

/*
 * Handler signature for click events that carry LegislatorTemplateInfoClickEventArgs.
 */
namespace VELVENEX.Editor.Word.Controls
{
    internal delegate void LegislatorTemplateInfoClickHandler(object sender, LegislatorTemplateInfoClickEventArgs e);
}

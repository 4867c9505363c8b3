/*
 * Holds the title and file path written into one featuredtemplate element.
 */
namespace Legislator.Magic.Templates.Models
{
    internal class TemplateModel
    {
        public string Title { get; set; }
        public string Source { get; set; }
    }
}

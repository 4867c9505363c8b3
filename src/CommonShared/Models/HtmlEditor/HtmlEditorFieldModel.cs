/*
 * Describes one template field: its name, display labels, value and group label.
 */
namespace CommonShared.Models.HtmlEditor
{
    public class HtmlEditorFieldModel
    {
        public string Name { get; set; }
        public string DisplayName { get; set; }
        public string DisplayValue { get; set; }
        public string GroupDisplayName { get; set; }
    }
}

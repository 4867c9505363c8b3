/*
 * Groups one template's name with its Word template, thumbnail and preview resources, which
 * ResourcesManager fills in.
 */
namespace Legislator.Magic.Templates.Models
{
    internal class TemplateResources
    {
        public string templateName { get; set; }
        public ResourceModel wordTemplate { get; set; }
        public ResourceModel thumbnail { get; set; }
        public ResourceModel preview { get; set; }
    }
}

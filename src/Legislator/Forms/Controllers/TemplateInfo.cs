using System;

namespace Legislator.Forms.Controllers
{
    /// <summary>
    /// A document template of the templates folder, as TemplateFilesControllerSingleton.GetTemplates reads it from
    /// the template's mark and file properties.
    /// </summary>
    public class TemplateInfo
    {
        public string FilePath { get; set; }
        public string Title { get; set; }
        public string Number { get; set; }
        public string LegalActType { get; set; }
        public string LegislativeBody { get; set; }
        public string LegalActTitle { get; set; }
        public string Creator { get; set; }
        public DateTime Created { get; set; }
        public DateTime ModifyDate { get; set; }
    }
}

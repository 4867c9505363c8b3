/*
 * Configures the HTML editor for one document. It adds application kind, spell-check and
 * change-tracking switches, user words, template fields and callback URLs to the base document
 * data.
 */
using CommonShared.Enumerations;
using System.Collections.Generic;

namespace CommonShared.Models.HtmlEditor
{
    public class HtmlEditorConfigModel : HtmlEditorDocumentModel
    {
        public ApplicationKind ApplicationKind { get; set; }
        public bool IsSpellCheckOn { get; set; }
        public bool IsTrackChanges { get; set; }
        public bool CanOffTrackChanges { get; set; }
        /// <summary>
        /// AutoSaveTime is a plain integer; no unit is defined here.
        /// </summary>
        public int AutoSaveTime { get; set; }
        public string UserName { get; set; }
        public List<string> UserWords { get; set; }
        public int DocumentNumberingType { get; set; }
        public List<HtmlEditorFieldModel> TemplateFields { get; set; }
        public string BaseApplicationUrl { get; set; }
        public string SpellCheckAddWordCallbackUrl { get; set; }
        public string DeleteIfChangeCallbackUrl { get; set; }
        public string SaveDocumentCallbackUrl { get; set; }
        /// <summary>
        /// Both lists start empty, not null, so callers can add to them right away.
        /// </summary>
        public HtmlEditorConfigModel()
        {
            TemplateFields = new List<HtmlEditorFieldModel>();
            UserWords = new List<string>();
        }
    }
}

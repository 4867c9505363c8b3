/*
 * Adds the list of editor comments to the saved document data.
 */
using System.Collections.Generic;

namespace CommonShared.Models.HtmlEditor
{
    public class HtmlEditorSaveDocumentModel : HtmlEditorDocumentModel
    {
        /// <summary>
        /// Comments is not initialised, so it may be null.
        /// </summary>
        public List<HtmlEditorCommentModel> Comments { get; set; }
    }
}

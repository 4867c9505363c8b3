/*
 * Wraps a Word content control behind IEditorContentControl and exposes its tag and range text.
 * The only constructor sets the type to MSWord, so the Html and default branches return fixed
 * values.
 */
using System;
using static LegislatorWord.DocTree.ParagraphTextInEditor;

namespace LegislatorWord.DocTree
{
    public class EditorContentControl : IEditorContentControl
    {
        public EditorType Type { get; private set; }
        /// <summary>
        /// The setter is public, so the wrapped control can be replaced or cleared after
        /// construction; Tag and Text then return empty strings.
        /// </summary>
        public Microsoft.Office.Interop.Word.ContentControl WordContentControl { get; set; }
        /// <summary>
        /// Returns an empty string when no Word control is set or the type is Html, and null only
        /// for a type outside the enum.
        /// </summary>
        public String Tag
        {
            get
            {
                switch (Type)
                {
                    case EditorType.MSWord:
                        if (WordContentControl != null)
                        {
                            return WordContentControl.Tag;
                        }
                        return "";
                    case EditorType.Html:
                        return "";
                    default:
                        return null;
                }
            }
        }
        /// <summary>
        /// Reads the control's Range.Text with the same fallbacks as Tag: empty for a missing
        /// control or Html, null otherwise.
        /// </summary>
        public String Text
        {
            get
            {
                switch (Type)
                {
                    case EditorType.MSWord:
                        if (WordContentControl != null)
                        {
                            return WordContentControl.Range.Text;
                        }
                        return "";
                    case EditorType.Html:
                        return "";
                    default:
                        return null;
                }
            }
        }

        public EditorContentControl(Microsoft.Office.Interop.Word.ContentControl cControl)
        {
            Type = EditorType.MSWord;
            WordContentControl = cControl;
        }
    }
}

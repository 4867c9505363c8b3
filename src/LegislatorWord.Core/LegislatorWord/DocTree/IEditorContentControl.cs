/*
 * Contract wrapping one Word content control: its editor type, tag and text are read-only, while
 * the control itself can be replaced.
 */
using Microsoft.Office.Interop.Word;
using System;
using System.Xml.Serialization;

namespace LegislatorWord.DocTree
{
    public interface IEditorContentControl
    {
        ParagraphTextInEditor.EditorType Type { get;}

        ContentControl WordContentControl { get; set; }

        string Tag { get; }
        string Text { get;  }
    }
}

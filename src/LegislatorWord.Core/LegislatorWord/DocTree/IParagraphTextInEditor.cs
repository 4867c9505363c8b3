/*
 * Contract for a paragraph's text as an editor holds it, through a live Word Range and an HTML
 * XElement that XML serialization skips, with Type recording the editor kind. The read-only
 * members report facts about that text, such as indents, alignment, images, lists, and whether it
 * is empty or binary. GetSubstring cuts the text by start and length, and ContentControls lists
 * the controls inside it.
 */
using Microsoft.Office.Interop.Word;
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using System.Xml.Serialization;
using static LegislatorWord.DocTree.Logic.Paragraph.WordParagraph;

namespace LegislatorWord.DocTree
{
    /// <summary>
    /// Klasa reprezentaj?ca tekst edytodcie
    /// </summary>
    public interface IParagraphTextInEditor
    {
        List<IEditorContentControl> ContentControls { get; }

        [XmlIgnore]
        Microsoft.Office.Interop.Word.Range ParagraphTextInWord { get; set; }

        [XmlIgnore]
        XElement ParagraphTextInHTML { get; set; }

        ParagraphTextInEditor.EditorType Type { get; set; }
        string Text { get; }
        bool BinaryFile { get; }
        bool BinaryAttachment { get; }
        bool HasImages { get; }
        Logic.Paragraph.Paragraph_Alignment.AlignmentType AlignmentInEditor { get; }
        float LeftIndent { get; }
        float FirstLineIndent { get; }
        bool EmptyText { get; }

        bool WordListsParagraphs { get; }

        string GetSubstring(int start, int lengthOfText);

        //Nie dzia?a dla HTML
        List<IEditorContentControl> GetContentControlsOfEditorText();
    }

    
}

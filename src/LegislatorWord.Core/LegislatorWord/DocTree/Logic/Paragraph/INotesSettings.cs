/*
 * Holds the texts placed before and after the value of a footnote and of an endnote.
 */
using Microsoft.Office.Interop.Word;
using LegislatorWord.DocTree.Logic.Paragraph;

namespace LegislatorWord.DocTree.Logic.Paragraph
{
    public interface INotesSettings
    {
        string FootNoteTextBeforeValue { get; set; }
        string FootNoteTextAfterValue { get; set; }
        string EndNoteTextBeforeValue { get; set; }
        string EndNoteTextAfterValue { get; set; }

    }
}

/*
 * Describes a span of editor text by integer offsets and lengths: where the text, a closing note,
 * a second value and the main unit title start or end. It also holds the text itself, its format
 * and two flags.
 */
using Microsoft.Office.Interop.Word;
using LegislatorWord.DocTree.Errors;
using System.Xml.Serialization;
using CommonShared;

namespace LegislatorWord.DocTree.Logic.Paragraph
{
    public interface IEditorRange
    {
        IRangeFormat FormatOfText{ get; set; }
        string Text { get; set; }
        bool IsEmptyText { get; }
        int StartRangeOfText { get; set; }
        int LengthOfText { get; set; }
        int StartRangeOfNoteAtTheEnd { get; set; }
        int EndRangeOfValue1 { get; set; }
        int StartRangeOfValue2 { get; set; }
        int EndRangeOfValue2 { get; set; }
        bool StartingNotesExists { get; set;}
        string MainUnitTitle { get; set; }
        int StartRangeOfUnitTitle { get; set; }
    }
}

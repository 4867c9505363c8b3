/*
 * One footnote of an element: its GUID, number, text and the index in the element text where the
 * footnote appears.
 */
namespace Solmeren.Recognition.Shared.Models.MagicBox
{
    public class MagicBoxElementFootnoteModel
    {
        public string FootnoteGuid { get; set; }
        public string FootnoteNumber { get; set; }
        public string FootnoteText { get; set; }
        public int FootnoteIndexInText { get; set; }
    }
}

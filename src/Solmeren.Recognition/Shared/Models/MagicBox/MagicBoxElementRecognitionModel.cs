/*
 * Describes a recognized element by name, GUID and attribute map, with table content, paragraph
 * text and footnotes. The constructor creates only the footnote list and leaves Attributes null,
 * so it must be assigned before entries are added.
 */
using System.Collections.Generic;

namespace Solmeren.Recognition.Shared.Models.MagicBox
{
    public class MagicBoxElementRecognitionModel
    {
        public string ElementName { get; set; }
        public string ElementGuid { get; set; }
        public Dictionary<string, string> Attributes { get; set; }
        public string TableContent { get; set; }
        public string ParagraphTextContent { get; set; }

        public List<MagicBoxElementFootnoteModel> Footnotes { get; set; }

        public MagicBoxElementRecognitionModel()
        {
            Footnotes = new List<MagicBoxElementFootnoteModel>();
        }
    }
}

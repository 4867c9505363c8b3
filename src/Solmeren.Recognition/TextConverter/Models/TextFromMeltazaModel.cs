/*
 * Result of GetTextModelFromMeltaza; any property may be null when nothing was found.
 */
using HtmlAgilityPack;
using System.Collections.Generic;

namespace Solmeren.Recognition.TextConverter.Models
{
    public class TextFromMeltazaModel
    {
        public string Text { get; set; }

        public HtmlNode ClearElement { get; set; }

        public List<HtmlNode> Footnotes { get; set; }
    }
}

/*
 * Pairs a recognized journal reference with the text it was found in and that text's start index,
 * plus a list of change references that the constructor starts empty, so it can be appended to at
 * once.
 */
using Solmeren.Recognition.Shared.Models;
using Solmeren.Recognition.Shared;
using System.Collections.Generic;

namespace Solmeren.Recognition.Shared.Models
{
    /// <summary>
    /// Journal recognition model with text and changes.
    /// </summary>
    public class JournalWithText
    {
        public Journal Journal { get; set; }

        public string RecognizedText { get; set; }

        public int StartIndex { get; set; }

        public List<JournalReferenceBaseModel> Changes { get; set; }

        public JournalWithText()
        {
            Changes = new List<JournalReferenceBaseModel>();
        }
    }
}

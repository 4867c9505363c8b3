
namespace LegislatorWord.Document.Main
{
    /// <summary>
    /// Flags passed to the document-tree parser to steer how paragraphs of the act are parsed.
    /// </summary>
    public class ParsingArgs : IParsingArgs
    {
        public bool parseNextParagraphs { get; set; }

        public bool creatingNewTree { get; set; }

        /// <summary>
        /// Czy parsujemy jako nowy paragraf - ustęp
        /// </summary>
        public bool parsingBeforeNewParagraph { get; set; }
        public bool withFormatting { get; set; }

        //czy ustęp jest inny ale o tym samym poziomie -> aby uniknąć zmiany poziomu elementu podczas wpisywania właściwego tekstu
        public bool changingLevel { get; set; }

        public bool parsingAsNextParagraph { get; set; }

        public bool parsingDuringRemoving { get; set; }

        public bool checkNoteReferences { get; set; }
        public bool drawTreeOnForm { get; set; }
    }
}

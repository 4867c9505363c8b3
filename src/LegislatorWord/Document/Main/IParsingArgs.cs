/*
 * Bundles the boolean switches for one parse pass over paragraphs. They control whether to
 * continue to later paragraphs, build a new tree, apply formatting, check note references and
 * redraw the form tree, and which edit started the pass.
 */
using LegislatorWord.Document.UserControls.Views;
using LegislatorWord.DocTree;
using LegislatorWord.DocTree.Logic;

namespace LegislatorWord.Document.Main
{
    public interface IParsingArgs
    {
        bool parseNextParagraphs { get; set; }
        bool creatingNewTree { get; set; }
        bool parsingBeforeNewParagraph { get; set; }
        bool withFormatting { get; set; }
        bool changingLevel { get; set; }
        bool parsingAsNextParagraph { get; set; }
        bool parsingDuringRemoving { get; set; }
        bool checkNoteReferences { get; set; }
        bool drawTreeOnForm { get; set; }
    }
}

/*
 * Defines the error categories used by the document tree: groups, kinds and types. ErrorType is
 * marked Serializable. IErrorObject ties one error to a tree node, a line number, display texts
 * and the state of a fix button.
 */
using System;
using System.ComponentModel;

namespace LegislatorWord.DocTree.Errors
{
    public enum ErrorGroup
    {
        none = 1,

        [Description("Błędy ZTP")]
        ztp = 1,
        [Description("Błędy formatowania")]
        formatting = 2
    }
    public enum ErrorKind
    {
        none,

        structure_incorrectUnit,
        structure_enumaration,
        structure_parUstep
    }

    [Serializable]
    public enum ErrorType
    {
        none,

        [Description("Błąd interpunkcji")]
        punctuation,

        [Description("Błąd budowy")]
        structure,

        /// <summary>
        /// mergeWithUnit and multiSpaces carry the same Description text, so code that shows only
        /// the description cannot tell these two types apart.
        /// </summary>
        [Description("Błąd formatowania")]
        mergeWithUnit,

        [Description("Błąd numerowania")]
        numbering,

        [Description("Błąd formatowania")]
        multiSpaces
    }

    public interface IErrorObject
    {
        ErrorType Type { get; set; }
        ErrorKind ErrorKind { get; set; }
        int LineNr { get; set; }
        string Element { get; set; }
        string Description { get; set; }
        bool FixButtonVisible { get; set; }
        string FixButtonDescription { get; set; }
        ITreeElem<IDocumentElement> Node { get; set; }
    }

}

/*
 * Contract for a tree node's attachment settings: two flags, a level, the attachment text and a
 * WinForms TreeView exposed as Parents.
 */
using System.Windows.Forms;

namespace LegislatorWord.DocTree
{
    public interface IAttachmentProperties
    {
        ITreeElem<IDocumentElement> Node { get; set; }
        bool ParagraphAttachment { get; set; }
        bool Island { get; set; }
        int Level { get; set; }
        string AttachmentText { get; set; }
        TreeView Parents { get; set; }

    }
}

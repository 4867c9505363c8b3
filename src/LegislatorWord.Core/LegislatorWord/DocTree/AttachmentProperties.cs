/*
 * Holds the settings for attaching a document element as plain settable properties: the tree node,
 * paragraph and Island flags, a level, the attachment text and a TreeView of parents.
 */
using System;
using System.Windows.Forms;
using LegislatorWord.DocTree.Logic.Paragraph;

namespace LegislatorWord.DocTree
{
    public class AttachmentProperties : IAttachmentProperties
    {
        public ITreeElem<IDocumentElement> Node { get; set; }
        public Boolean ParagraphAttachment { get; set; }
        public Boolean Island { get; set; }
        public int Level { get; set; }
        public String AttachmentText { get; set; }
        public TreeView Parents { get; set; }

        public AttachmentProperties()
        {

        }
    }
}

/*
 * Declares attachment operations on the structure tree: detecting and adding attachments, reading
 * the number and date text placed in them, and mapping attachment nodes to properties and
 * content-control tags. Several members take the tree and document group as arguments, so callers
 * pass the current document state on each call.
 */
using LegislatorWord.DocTree;
using LegislatorWord.DocTree.Logic;

namespace LegislatorWord.Document.Main.Providers
{
    public interface IAttachmentsManager
    {
        bool HasAttachments(ITreeElem<IDocumentElement> tree);
        /// <summary>
        /// Returns a WinForms TreeView, not tree elements, so the result can be shown directly in a
        /// form.
        /// </summary>
        System.Windows.Forms.TreeView GetParentsOfNewAttachment(ITreeElem<IDocumentElement> tree, DocumentGroup documentGroup, ITreeElem<IDocumentElement> parentsOfNode);
        /// <summary>
        /// The returned string is the call's main result; title, page-break, header and file path
        /// come back through out parameters.
        /// </summary>
        string AddAttachment(ITreeElem<IDocumentElement> parent, System.Collections.Generic.List<IDocGroupAttribute> attribs, out string title, out bool breakBefore, bool binary, out bool withHeader, out string filePath, 
            ITreeElem<IDocumentElement> tree, DocumentGroup documentGroup, DocumentType documentTyp, bool imageAttachmente);
        string GetGenDocumentTypeName(DocumentType docType);
        string GetDocumentNrInAttachment(string textOfRange, string documentNrAttributeValue, out bool replaceText, out string textToFind, bool onlyDocType, Microsoft.Office.Interop.Word.Range rangeOfPar);
        string GetDocumentDateInAttachment(string textOfRange, Microsoft.Office.Interop.Word.Range rangeOfPar);
        bool IsAttachmentNode(ITreeElem<IDocumentElement> node);
        int GetNrOfAttachment(ITreeElem<IDocumentElement> parent);
        IAttachmentProperties GetPropertiesOfAttachment(ITreeElem<IDocumentElement> Tree, DocumentGroup DocumentGroup, ITreeElem<IDocumentElement> node);
        /// <summary>
        /// Besides the properties, this overload reads the editor text and hands back the matched
        /// content control.
        /// </summary>
        IAttachmentProperties GetPropertiesOfAttachment(ITreeElem<IDocumentElement> Tree, DocumentGroup DocumentGroup, ITreeElem<IDocumentElement> node, IParagraphTextInEditor editorText, out IEditorContentControl cControl);
        IAttachmentProperties GetPropertiesOfAttachment(string tag);
        /// <summary>
        /// Goes from properties to a tag string, the opposite direction of the tag-taking overload
        /// above.
        /// </summary>
        string GetTagOfAttachmentContentControl(IAttachmentProperties attProps);
        System.Windows.Forms.TreeView GetParentsOfAttachment(ITreeElem<IDocumentElement> Tree, DocumentGroup DocumentGroup, ITreeElem<IDocumentElement> node);
    }
}

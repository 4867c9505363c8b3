// Stand-in for Aspose.Words (stubs/Aspose): the document tree the code walks. A document holds sections,
// a section a body and its headers/footers, a body paragraphs and tables, a paragraph runs of text.
using System.Collections.Generic;
using System.Linq;
using Aspose.Words.Tables;

namespace Aspose.Words
{
    public enum NodeType { Document, Section, Body, HeaderFooter, Paragraph, Run, Table, Row, Cell }

    public abstract class Node
    {
        internal Node(Document doc)
        {
            Document = doc;
        }

        public Document Document { get; internal set; }

        public CompositeNode ParentNode { get; internal set; }

        public abstract NodeType NodeType { get; }

        public Node NextSibling
        {
            get
            {
                if (ParentNode == null)
                    return null;
                int at = ParentNode.Children.IndexOf(this);
                return at + 1 < ParentNode.Children.Count ? ParentNode.Children[at + 1] : null;
            }
        }

        /// <summary>The text of the node and all below it; a paragraph ends in '\r', a cell in '\a'.</summary>
        public virtual string GetText() => "";

        public Range Range => new Range(this);

        public Node Clone(bool isCloneChildren)
        {
            var copy = CloneSelf();
            if (isCloneChildren && this is CompositeNode from)
                foreach (var child in from.Children)
                    ((CompositeNode)copy).Add(child.Clone(true));
            return copy;
        }

        internal abstract Node CloneSelf();

        internal IEnumerable<Node> SelfAndDescendants()
        {
            yield return this;
            if (this is CompositeNode composite)
                foreach (var child in composite.Children.ToList())
                    foreach (var node in child.SelfAndDescendants())
                        yield return node;
        }
    }

    public abstract class CompositeNode : Node
    {
        internal readonly List<Node> Children = new List<Node>();

        internal CompositeNode(Document doc) : base(doc)
        {
        }

        public override string GetText() => string.Concat(Children.Select(c => c.GetText()));

        public Node AppendChild(Node newChild) => Add(newChild);

        public Node InsertAfter(Node newChild, Node refChild)
        {
            Detach(newChild);
            // If refChild is not a child of this node, IndexOf gives -1 and newChild goes first
            // with no error; Aspose.Words throws an ArgumentException for such a refChild.
            Children.Insert(refChild == null ? 0 : Children.IndexOf(refChild) + 1, newChild);
            newChild.ParentNode = this;
            return newChild;
        }

        internal Node InsertBefore(Node newChild, Node refChild)
        {
            Detach(newChild);
            Children.Insert(refChild == null ? Children.Count : Children.IndexOf(refChild), newChild);
            newChild.ParentNode = this;
            return newChild;
        }

        /// <summary>
        /// A node from another document is moved here, and it and its descendants take this
        /// document; Aspose.Words throws for such a node unless it is imported first.
        /// </summary>
        internal Node Add(Node newChild)
        {
            Detach(newChild);
            Children.Add(newChild);
            newChild.ParentNode = this;
            SetDocument(newChild, Document);
            return newChild;
        }

        internal void Remove(Node child)
        {
            Children.Remove(child);
            child.ParentNode = null;
        }

        private static void Detach(Node node) => node.ParentNode?.Remove(node);

        private static void SetDocument(Node node, Document doc)
        {
            if (doc == null)
                return;
            foreach (var n in node.SelfAndDescendants())
                n.Document = doc;
        }
    }

    public class Section : CompositeNode
    {
        internal Section(Document doc) : base(doc)
        {
        }

        public override NodeType NodeType => NodeType.Section;

        public PageSetup PageSetup { get; private set; } = new PageSetup();

        internal Body Body => Children.OfType<Body>().FirstOrDefault();

        internal HeaderFooter HeaderFooter(HeaderFooterType type)
        {
            var found = Children.OfType<HeaderFooter>().FirstOrDefault(h => h.HeaderFooterType == type);
            if (found == null)
            {
                found = new HeaderFooter(Document, type);
                Add(found);
            }
            return found;
        }

        internal override Node CloneSelf() => new Section(Document) { PageSetup = PageSetup.Clone() };
    }

    /// <summary>The main text of a section: paragraphs and tables.</summary>
    public class Body : CompositeNode
    {
        internal Body(Document doc) : base(doc)
        {
        }

        public override NodeType NodeType => NodeType.Body;

        internal override Node CloneSelf() => new Body(Document);
    }

    public class HeaderFooter : CompositeNode
    {
        internal HeaderFooter(Document doc, HeaderFooterType type) : base(doc)
        {
            HeaderFooterType = type;
        }

        public override NodeType NodeType => NodeType.HeaderFooter;

        internal HeaderFooterType HeaderFooterType { get; }

        internal override Node CloneSelf() => new HeaderFooter(Document, HeaderFooterType);
    }

    public class Paragraph : CompositeNode
    {
        internal Paragraph(Document doc) : base(doc)
        {
            ParagraphFormat = new ParagraphFormat(() => Document?.Styles[ParagraphFormat.StyleIdentifier].ParagraphFormat);
        }

        public override NodeType NodeType => NodeType.Paragraph;

        public ParagraphFormat ParagraphFormat { get; }

        /// <summary>The list the paragraph is numbered or bulleted by, or null.</summary>
        internal List List;

        internal int ListLevel;

        public override string GetText() => base.GetText() + "\r";

        internal override Node CloneSelf()
        {
            var copy = new Paragraph(Document) { List = List, ListLevel = ListLevel };
            copy.ParagraphFormat.CopyFrom(ParagraphFormat);
            return copy;
        }
    }

    public class Run : Node
    {
        public Run(Document doc) : base(doc)
        {
            Font = new Font(() => Document?.Styles[(ParentNode as Paragraph)?.ParagraphFormat.StyleIdentifier ?? StyleIdentifier.Normal].Font);
        }

        public override NodeType NodeType => NodeType.Run;

        public string Text { get; set; } = "";

        public Font Font { get; }

        public override string GetText() => Text;

        internal override Node CloneSelf()
        {
            var copy = new Run(Document) { Text = Text };
            copy.Font.CopyFrom(Font);
            return copy;
        }
    }
}

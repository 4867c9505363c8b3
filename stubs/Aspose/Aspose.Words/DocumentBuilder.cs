// Stand-in for Aspose.Words (stubs/Aspose): a cursor in the document that writes runs with the current
// font, starts paragraphs with the current paragraph formatting and builds tables cell by cell.
using System.Collections.Generic;
using System.Linq;
using Aspose.Words.Tables;

namespace Aspose.Words
{
    public class DocumentBuilder
    {
        private sealed class TableContext
        {
            public Table Table;
            public Row Row;
            public Paragraph After;
        }

        private readonly Stack<TableContext> tables = new Stack<TableContext>();
        private CellFormat cellFormat = new CellFormat();

        public DocumentBuilder() : this(new Document())
        {
        }

        public DocumentBuilder(Document doc)
        {
            Document = doc;
            Font = new Font(() => Document.Styles[CurrentParagraph.ParagraphFormat.StyleIdentifier].Font);
            ListFormat = new ListFormat(this);
            MoveToDocumentEnd();
        }

        public Document Document { get; }

        /// <summary>The font of the runs written next.</summary>
        public Font Font { get; }

        public Paragraph CurrentParagraph { get; private set; }

        public ParagraphFormat ParagraphFormat => CurrentParagraph.ParagraphFormat;

        /// <summary>The format of the current cell, and of the cells inserted next.</summary>
        public CellFormat CellFormat => cellFormat;

        public ListFormat ListFormat { get; }

        public PageSetup PageSetup => ((Section)Document.Children.Last()).PageSetup;

        public bool Bold { get => Font.Bold; set => Font.Bold = value; }

        public bool Italic { get => Font.Italic; set => Font.Italic = value; }

        public Underline Underline { get => Font.Underline; set => Font.Underline = value; }

        public void Write(string text)
        {
            var run = new Run(Document) { Text = text ?? "" };
            run.Font.CopyFrom(Font);
            CurrentParagraph.AppendChild(run);
        }

        public void Writeln(string text)
        {
            Write(text);
            InsertParagraph();
        }

        public void Writeln() => InsertParagraph();

        public void InsertBreak(BreakType breakType) => Write("\v");

        /// <summary>Ends the current paragraph and returns it; the cursor moves to a new paragraph with its formatting.</summary>
        public Paragraph InsertParagraph()
        {
            var ended = CurrentParagraph;
            var next = (Paragraph)ended.CloneSelf();
            ended.ParentNode.InsertAfter(next, ended);
            CurrentParagraph = next;
            return ended;
        }

        /// <summary>Starts a table before the current paragraph, which the cursor comes back to at EndTable.</summary>
        public Table StartTable()
        {
            var table = new Table(Document);
            CurrentParagraph.ParentNode.InsertBefore(table, CurrentParagraph);
            tables.Push(new TableContext { Table = table, After = CurrentParagraph });
            return table;
        }

        public Cell InsertCell()
        {
            if (tables.Count == 0)
                StartTable();
            var context = tables.Peek();
            if (context.Row == null)
                context.Row = (Row)context.Table.AppendChild(new Row(Document));
            var cell = new Cell(Document) { CellFormat = cellFormat.Clone() };
            cellFormat = cell.CellFormat;
            context.Row.AppendChild(cell);
            var paragraph = (Paragraph)CurrentParagraph.CloneSelf();
            cell.AppendChild(paragraph);
            CurrentParagraph = paragraph;
            return cell;
        }

        public Row EndRow()
        {
            var context = tables.Peek();
            var row = context.Row;
            context.Row = null;
            return row;
        }

        public Table EndTable()
        {
            var context = tables.Pop();
            CurrentParagraph = context.After;
            return context.Table;
        }

        public void MoveToHeaderFooter(HeaderFooterType headerFooterType)
        {
            var story = ((Section)Document.Children.Last()).HeaderFooter(headerFooterType);
            CurrentParagraph = LastParagraph(story);
        }

        public void MoveToDocumentEnd() => CurrentParagraph = LastParagraph(((Section)Document.Children.Last()).Body);

        /// <summary>Puts copies of the other document's paragraphs and tables at the cursor, keeping their formatting.</summary>
        public Node InsertDocument(Document srcDoc, ImportFormatMode importFormatMode)
        {
            Node last = null;
            foreach (var section in srcDoc.Children.OfType<Section>())
                foreach (var block in section.Body.Children)
                {
                    var copy = block.Clone(true);
                    // Each copied node takes this document, so any value not set directly on a run
                    // or paragraph now comes from this document's styles, not the source's.
                    // Aspose.Words with KeepSourceFormatting keeps the source's look, and the mode
                    // argument is ignored here.
                    foreach (var node in copy.SelfAndDescendants())
                        node.Document = Document;
                    CurrentParagraph.ParentNode.InsertBefore(copy, CurrentParagraph);
                    last = copy;
                }
            if (last is Paragraph lastParagraph && !CurrentParagraph.Children.Any())
            {
                CurrentParagraph.ParentNode.Remove(CurrentParagraph);
                CurrentParagraph = lastParagraph;
            }
            return last;
        }

        private Paragraph LastParagraph(CompositeNode story)
        {
            if (!(story.Children.LastOrDefault() is Paragraph paragraph))
                paragraph = (Paragraph)story.AppendChild(new Paragraph(Document));
            return paragraph;
        }
    }
}

using Legislator.Editor;
using Solmeren.Zipx.Package.Properties;
using Solmeren.Zipx.Package.Properties.RelationsElements;

namespace VELVENEX.Editor.Core.Controls
{
    /// <summary>
    /// The editor's rich text control over one document of a zipx (the act, an attachment or the justification), in which
    /// the editor's processes load, change and save it.
    /// </summary>
    public class EditorControl : LegislatorEditor
    {
        public EditorControl(IZipxConfiguration zipxConf, InternalRelationType relationType)
            : base(zipxConf)
        {
            RelationType = relationType;
        }

        /// <summary>The kind of the package's document that the control holds.</summary>
        public InternalRelationType RelationType { get; }

        /// <summary>The format the package's documents are kept in.</summary>
        public DevExpress.XtraRichEdit.DocumentFormat DefaultFormat => DevExpress.XtraRichEdit.DocumentFormat.OpenXml;

        /// <summary>Selects the paragraphs from paragraphIndex to lastParagraphIndex (both counted from 0 and kept within the document).</summary>
        public void Navigate(int paragraphIndex, int lastParagraphIndex)
        {
            var paragraphs = Document.Paragraphs;
            if (paragraphs.Count == 0)
                return;
            int first = System.Math.Max(0, System.Math.Min(paragraphIndex, paragraphs.Count - 1));
            int last = System.Math.Max(first, System.Math.Min(lastParagraphIndex, paragraphs.Count - 1));
            int start = paragraphs[first].Range.Start.ToInt();
            int end = paragraphs[last].Range.End.ToInt();
            Document.Selection = Document.CreateRange(start, end - start);
        }
    }
}

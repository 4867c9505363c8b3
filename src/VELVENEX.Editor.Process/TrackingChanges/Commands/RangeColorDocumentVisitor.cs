/*
 * Finds the colour of text in a document range by walking its elements with a document iterator
 * and visiting each one. Every visited text run whose fore colour is not black sets
 * isInColoredText and overwrites color, and every visited text run sets hasElements.
 * IsInColoredText and GetTextColor run the same walk but each resets a different field first, so
 * the fields keep leftovers from earlier walks. GetHyperlinkColor reads hasElements from the last
 * walk to decide whether to look at a neighbouring hyperlink. The results live in fields, so
 * callers share one instance through Singleton and each answer reflects the last walk.
 */
using CommonShared;
using DevExpress.XtraRichEdit.API.Native;
using Legislator.Editor;
using Legislator.Editor.Services.Model;
using System;
using System.Drawing;

namespace VELVENEX.Editor.Process.TrackingChanges.Commands
{
    public class RangeColorDocumentVisitor : DocumentVisitorBase
    {
        Color color = Color.Black;

        private bool isInColoredText = false;
        private bool hasElements = false;

        private static RangeColorDocumentVisitor _Singleton;

        /// <summary>
        /// Created lazily on first access; every later access returns the same instance and its
        /// fields.
        /// </summary>
        public static RangeColorDocumentVisitor Singleton => _Singleton.IsNull() ? _Singleton = new RangeColorDocumentVisitor() : _Singleton;

        public DocumentPosition HyperlinkDocumentPosition { get; private set; }

        /// <summary>
        /// Returns true if any visited text run in the range has a non-black fore colour; color is
        /// not reset here, so it may keep a value from an earlier walk.
        /// </summary>
        public bool IsInColoredText(DocumentRange range, ILegislatorEditor control)
        {
            isInColoredText = false;
            using (var iterator = new DocumentIterator(range, true))
            {
                hasElements = false;
                while (iterator.MoveNext())
                {
                    iterator.Current.Accept(this);
                }
            }

            return isInColoredText;
        }

        /// <summary>
        /// Returns the colour of the last non-black run visited, or black when there is none; for
        /// example, runs in black, red and blue give blue.
        /// </summary>
        public Color GetTextColor(DocumentRange range, ILegislatorEditor control)
        {
            color = Color.Black;
            using (var iterator = new DocumentIterator(range, true))
            {
                hasElements = false;
                while (iterator.MoveNext())
                {
                    iterator.Current.Accept(this);
                }
            }

            return color;

        }

        /// <summary>
        /// Runs only when the last walk visited no text and the range is not empty. It reads the
        /// single character just before the range start, and if a hyperlink covers that character
        /// it stores the hyperlink's start and returns its fore colour. It returns Color.Empty when
        /// there is no hyperlink, no colour set, or any exception.
        /// </summary>
        private Color GetHyperlinkColor(DocumentRange range, ILegislatorEditor control)
        {
            try
            {
                HyperlinkDocumentPosition = null;
                if (!hasElements && range.Length > 0)
                {
                    // For a range starting at 10 this checks the character at 9; a range starting
                    // at 0 asks for -1, and the resulting exception ends in Color.Empty.
                    var xrange = (control.Document as SubDocument).CreateRange(range.Start.ToInt() - 1, 1);
                    var items = (control.Document as SubDocument).Hyperlinks.Get(xrange);
                    if (items.IsNotNull() && items.Count > 0)
                    {
                        var hyperlink = items[0];
                        HyperlinkDocumentPosition = hyperlink.Range.Start;
                        var properties = control.GetCharacterPropertiesCore(hyperlink.Range.Start.ToInt(), hyperlink.Range.Length);
                        if (properties.IsNotNull())
                        {
                            if (properties.ForeColor.HasValue)
                            {
                                return properties.ForeColor.Value;
                            }
                        }
                    }
                }
            }
            catch { }

            return Color.Empty;

        }


        public override void Visit(DocumentText text)
        {
            if (!text.TextProperties.ForeColor.CompareColors(Color.Black))
            {
                isInColoredText = true;
                color = text.TextProperties.ForeColor;
            }
            hasElements = true;
        }

        public override void Visit(DocumentHyperlinkEnd hyperlinkEnd)
        {
            base.Visit(hyperlinkEnd);
        }

        public override void Visit(DocumentHyperlinkStart hyperlinkStart)
        {
            base.Visit(hyperlinkStart);
        }

    }
}

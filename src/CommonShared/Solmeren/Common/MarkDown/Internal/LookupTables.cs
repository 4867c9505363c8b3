/*
 * Table column alignment, whose default value 0 is NA, and the kinds of inline token: text, HTML,
 * emphasis pairs, code spans, links, images and marks.
 */
namespace Solmeren.Common.MarkDown.Internal
{
    internal enum ColumnAlignment
    {
        NA,
        Left,
        Right,
        Center
    }

    internal enum TokenType
    {
        Text,
        HtmlTag,
        Html,
        open_em,
        close_em,
        open_strong,
        close_strong,
        code_span,
        br,
        link,
        img,
        footnote,
        abbreviation,
        opening_mark,
        closing_mark,
        internal_mark
    }
}

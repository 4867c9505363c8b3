using CommonShared.Attributes;

namespace Legislator.Attributes.Enumerations
{
    public enum DocumentElementType
    {
        None = 0,

        /// <summary>
        /// ElementName carries the XML element name; None, Root and ConsolidationText carry no name.
        /// </summary>
        [ElementName("p")] Paragraph,
        [ElementName("tbl")] Table,
        [ElementName("sectPr")] Section,

        Root,
        ConsolidationText
    };
}

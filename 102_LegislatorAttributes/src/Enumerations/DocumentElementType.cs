using CommonShared.Attributes;

namespace Legislator.Attributes.Enumerations
{
    public enum DocumentElementType
    {
        none = 0,

        /// <summary>
        /// ElementName carries the XML element name; none and document carry no name.
        /// </summary>
        [ElementName("p")] paragraph,
        [ElementName("tbl")] table,
        [ElementName("sectPr")] section,

        document
    };
}

/*
 * Identifies which editor produced a legal-act XML document from the text of its first comment.
 * One helper scans raw bytes with a forward-only reader, the other inspects an already parsed
 * element. Both run the same ordered substring checks on the comment and fall back to Unknown.
 * Only the element overload can report Temp, and neither returns Undefined_Word or
 * Undefined_Unknow.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;

namespace Solmeren.Common.Interfeces
{
    /// <summary>
    /// Members 0 to 5 are numbered in declaration order, while the two Undefined members are pinned
    /// to 100 and 101.
    /// </summary>
    public enum LegalActEditorEnum
    {
        [Description("Plik pochodzi z nieznanego edytora")]
        [Category("w której powstał")]
        Unknown,
        [Description("Plik pochodzi z Edytora Aktów Prawnych XML")]
        [Category("Edytor Aktów Prawnych")]
        EAPXML,
        [Description("Plik pochodzi z VELVENEX XML Legislator")]
        [Category("VELVENEX XML Legislator")]
        Legislator,
        [Description("Plik pochodzi z Legislator Magic")]
        [Category("Legislator Magic")]
        LegislatorMagic,
        [Description("Plik XML jest pusty")]
        [Category("w której powstał")]
        Temp,
        [Description("Plik pochodzi z systemu eNadzór")]
        [Category("eNadzór")]
        eNadzor,
        [Description("Plik pochodzi z edytora Word")]
        [Category("Word")]
        Undefined_Word = 100,
        [Description("Plik pochodzi z nieznanego edytora")]
        [Category("w której powstał")]
        Undefined_Unknow = 101
    }
    public static class LegalActEditorEnumHelper
    {
        /// <summary>
        /// Returns Unknown for null bytes, for XML with no comment before the first metryka
        /// element, and when the comment matches no marker.
        /// </summary>
        public static LegalActEditorEnum GetLegalActEditorEnum(byte[] b)
        {
            string commentValue = string.Empty;
            try
            {
                if (b != null)
                {
                    using (MemoryStream s = new MemoryStream(b))
                    {
                        using (XmlReader reader = XmlReader.Create(s, new XmlReaderSettings()))
                        {
                            // Only the first comment counts, and only if it comes before a metryka
                            // element, because the scan stops at whichever it meets first; for
                            // example, <root><metryka/><!-- x --></root> yields Unknown.
                            while (reader.Read())
                            {
                                if (reader.NodeType == XmlNodeType.Comment)
                                {
                                    commentValue = reader.Value;
                                    break;
                                }
                                else if (reader.NodeType == XmlNodeType.Element && reader.LocalName == ("metryka"))
                                {
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            catch { /*nie do końca poprawny plik - mimo wszystko próbujemy udowodnić jaki jest jego autor*/}
            // A parse error is swallowed, so malformed bytes reach this check with an empty value
            // unless a comment had already been read.
            if (!string.IsNullOrWhiteSpace(commentValue))
            {
                // Order matters: "Magic" is tested before "Legislator" because a comment naming
                // Legislator Magic would also contain "Legislator", and "VELVENEX" wins over both.
                if (commentValue.Contains("VELVENEX"))
                    return LegalActEditorEnum.EAPXML;
                else if (commentValue.Contains("Magic"))
                    return LegalActEditorEnum.LegislatorMagic;
                else if (commentValue.Contains("Legislator"))
                    return LegalActEditorEnum.Legislator;
                else if (commentValue.Contains("eNadzor"))
                    return LegalActEditorEnum.eNadzor;
            }
            return LegalActEditorEnum.Unknown;
        }
        /// <summary>
        /// A root whose local name is exactly temp (case-sensitive) returns Temp before any comment
        /// is examined.
        /// </summary>
        public static LegalActEditorEnum GetLegalActEditorEnum(XElement e)
        {
            if (e != null)
            {
                if (e.Name.LocalName == "temp")
                {
                    return LegalActEditorEnum.Temp;
                }

                // Searches only the direct child nodes of e, not its descendants or a comment
                // placed before e itself, and uses the first one found.
                XComment headComment = e.Nodes().Where(x => x.NodeType == XmlNodeType.Comment).FirstOrDefault() as XComment;
                if (headComment != null)
                {
                    string headCommentString = headComment.Value;
                    if (headCommentString != null)
                    {
                        if (headCommentString.Contains("VELVENEX"))
                            return LegalActEditorEnum.EAPXML;
                        else if (headCommentString.Contains("Magic"))
                            return LegalActEditorEnum.LegislatorMagic;
                        else if (headCommentString.Contains("Legislator"))
                            return LegalActEditorEnum.Legislator;
                        else if (headCommentString.Contains("eNadzor"))
                            return LegalActEditorEnum.eNadzor;
                    }
                }
            }
            return LegalActEditorEnum.Unknown;
        }
    }
}

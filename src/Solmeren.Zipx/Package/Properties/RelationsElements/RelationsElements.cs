/*
 * Relation types for the parts of a legal act, each with a Polish label, a genitive Category form
 * and an ElementName file-name pattern.
 */
using System.ComponentModel;
using Solmeren.Xml.Query;
using CommonShared.Attributes;
using Newtonsoft.Json;

namespace Solmeren.Zipx.Package.Properties.RelationsElements
{
    public enum InternalRelationType
    {
        /// <summary>
        /// Values start at 1, so default(InternalRelationType), which is 0, matches no member;
        /// Format and Part have no file-name pattern.
        /// </summary>
        [Description("Format"), Category("formatu"), ElementName("")]
        Format = 1,

        [Description("Część"), Category("części"), ElementName("")]
        Part = 2,

        [Description("Załącznik"), Category("załącznika"), ElementName("AttachmentData{0}.dat")]
        Attachment = 3,

        /// <summary>
        /// The patterns are format strings: string.Format("Zalacznik{0}.{1}", 2, "pdf") gives
        /// Zalacznik2.pdf.
        /// </summary>
        [Description("Załącznik binarny"), Category("załącznika binarnego"), ElementName("Zalacznik{0}.{1}")]
        AttachmentBinary = 4, //binary-link

        [Description("Wyspa"), Category("wyspy"), ElementName("AttachmentDescData{0}.dat")]
        AttachmentDescriptive = 5, //part

        [Description("Uzasadnienie"), Category("uzasadnienia"), ElementName("JustificationData.dat")]
        Justification = 6,

        [Description("Dokument główny"), Category("dokumentu głównego"), ElementName("LegalAct.dat")]
        Main = 7,

        /// <summary>
        /// InlineAttachment shares the label Wyspa with AttachmentDescriptive but has its own
        /// pattern.
        /// </summary>
        [Description("Wyspa"), Category("wyspy"), ElementName("Wyspa{0}.{1}")]
        InlineAttachment = 8,

        [Description("OSR"), Category("oceny skutków regulacji"), ElementName("OsrData.dat")]
        Osr = 9
    }

    public enum SimilarLegalActUnitType
    {
        Similar,
        Decision
    }
}

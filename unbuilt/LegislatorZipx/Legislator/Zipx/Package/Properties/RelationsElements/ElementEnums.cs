/*
 * Enumerates the kinds of internal relations inside a ZIPX package, and also the two kinds of
 * similar-unit links. Each relation kind is tagged with a display description, an inflected
 * category label and an entry-name pattern.
 */
using System.ComponentModel;

namespace Legislator.Zipx.Package.Properties.RelationsElements
{
    using CommonShared.Attributes;
    using CommonShared.Enumerations;

    public enum InternalRelationType
    {
        /// <summary>
        /// Values start at 1, so default(InternalRelationType) is 0 and matches no member; Format
        /// and Part carry an empty name pattern.
        /// </summary>
        [Description("Format")]
        [Category("formatu")]
        [ElementName("", default(TextAlignment))]
        Format = 1,

        [Description("Część")]
        [Category("części")]
        [ElementName("", default(TextAlignment))]
        Part = 2,

        [Description("Załącznik")]
        [Category("załącznika")]
        [ElementName("AttachmentData{0}.dat", default(TextAlignment))]
        Attachment = 3,

        /// <summary>
        /// This pattern holds two placeholders, {0} and {1}, while Justification and Main use fixed
        /// names.
        /// </summary>
        [Description("Załącznik binarny")]
        [Category("załącznika binarnego")]
        [ElementName("Zalacznik{0}.{1}", default(TextAlignment))]
        AttachmentBinary = 4,

        [Description("Wyspa")]
        [Category("wyspy")]
        [ElementName("AttachmentDescData{0}.dat", default(TextAlignment))]
        AttachmentDescriptive = 5,

        [Description("Uzasadnienie")]
        [Category("uzasadnienia")]
        [ElementName("JustificationData.dat", default(TextAlignment))]
        Justification = 6,

        [Description("Dokument główny")]
        [Category("dokumentu głównego")]
        [ElementName("LegalAct.dat", default(TextAlignment))]
        Main = 7,

        /// <summary>
        /// Shares the Wyspa description and category with AttachmentDescriptive but has its own
        /// name pattern.
        /// </summary>
        [Description("Wyspa")]
        [Category("wyspy")]
        [ElementName("Wyspa{0}.{1}", default(TextAlignment))]
        InlineAttachment = 8
    }

    public enum SimilarLegalActUnitType
    {
        Similar,

        Decision
    }
}

/*
 * Justification formatting built on the attachment format, with extra bold, caps, letter-spacing
 * and generation flags.
 */
using System;
using System.Xml.Serialization;
using CommonShared;
using CommonShared.Enumerations;

namespace Solmeren.Zipx.Package.Properties.Formatting
{
    [Serializable]
    public sealed class JustificationElementFormatting : AttachmentElementFormatting
    {
        public bool LikeAttachment { get; set; }
        public bool IsBold { get; set; }
        public bool IsCaps { get; set; }
		public LetterSpacingType LetterSpacing { get; set; }
		public bool GenerateJustificationWithMainDocument { get; set; }
    }
}

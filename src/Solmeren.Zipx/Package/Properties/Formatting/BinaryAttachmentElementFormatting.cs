/*
 * Attachment formatting with an extra switch for drawing a binary header.
 */
using System;
using Solmeren.Common.LegalActXml.Enumerations;
using CommonShared.Attributes;
using CommonShared.Enumerations;

namespace Solmeren.Zipx.Package.Properties.Formatting
{
	[Serializable]
	public sealed class BinaryAttachmentElementFormatting : AttachmentElementFormatting
	{
		public bool DrawBinaryHeader { get; set; }
		/// <summary>
		/// Redeclared with new, so it has its own storage, and a reference typed as
		/// AttachmentElementFormatting reads and writes the base FontSize instead.
		/// </summary>
		public new int FontSize { get; set; }
	}
}

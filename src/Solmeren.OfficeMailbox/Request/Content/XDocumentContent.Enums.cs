/*
 * Enumerations for a document's content encoding and its kind, with none as the first, zero value.
 */
using Solmeren.OfficeMailbox.Request.Meta;
using Solmeren.OfficeMailbox.Providers.LegalActs;

namespace Solmeren.OfficeMailbox.Request.Content
{
    public enum XDocumentContentEncoding { base64, URI, XML }

    public enum XDocumentContentKind { none, decyzja, wniosek, pismo, inny }
}

/*
 * Generator for the nadzProtokol type, using the base layout, the type's default title and its
 * text without a legal basis.
 */
using Solmeren.OfficeMailbox.Common;

namespace Solmeren.OfficeMailbox.RequestPdf.Services {
    internal class LegalActRioProtocolGeneratorService : BaseRequestGeneratorService {
        public override RequestTypes RequestType => RequestTypes.nadzProtokol;
        public override string DefaultText => GetDefaultText();
        public override string DefaultTitle => GetDefaultTitle();
    }
}

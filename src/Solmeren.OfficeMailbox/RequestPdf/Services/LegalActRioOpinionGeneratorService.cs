/*
 * Generator for the rioOpinia type, using the base layout, the type's default title and its text
 * without a legal basis.
 */
using Solmeren.OfficeMailbox.Common;

namespace Solmeren.OfficeMailbox.RequestPdf.Services {
    internal class LegalActRioOpinionGeneratorService : BaseRequestGeneratorService {
        public override RequestTypes RequestType => RequestTypes.rioOpinia;
        public override string DefaultText => GetDefaultText();
        public override string DefaultTitle => GetDefaultTitle();
    }
}

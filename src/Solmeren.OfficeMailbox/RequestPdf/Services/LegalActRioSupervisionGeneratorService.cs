/*
 * Generator for the rio type; its default text starts with the legal basis sentence and its
 * default title is uppercased.
 */
using Solmeren.OfficeMailbox.Common;

namespace Solmeren.OfficeMailbox.RequestPdf.Services {
    internal class LegalActRioSupervisionGeneratorService : BaseRequestGeneratorService {
        public override RequestTypes RequestType => RequestTypes.rio;
        public override string DefaultText => GetDefaultText(true);
        public override string DefaultTitle => GetDefaultTitle().ToUpper();
    }
}

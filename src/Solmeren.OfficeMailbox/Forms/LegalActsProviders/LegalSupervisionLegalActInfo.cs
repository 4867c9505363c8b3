/*
 * Carries the provider type picked in the legal-supervision choice dialog.
 */
using Solmeren.OfficeMailbox.Providers;

namespace Solmeren.OfficeMailbox.Forms.LegalActsProviders
{
    class LegalSupervisionLegalActInfo
    {
        public LegalActsProviderTypes ProviderType { get; set; }
    }
}

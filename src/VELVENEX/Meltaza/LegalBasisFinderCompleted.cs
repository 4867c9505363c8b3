using Solmeren.Zipx.Package.Properties.RelationsElements;

namespace VELVENEX.Meltaza
{
    /// <summary>
    /// Carries the SolmerenLegalBasis produced when a legal-basis lookup finishes.
    /// </summary>
    public delegate void LegalBasisFinderCompleted(object sender, SolmerenLegalBasis m);

}

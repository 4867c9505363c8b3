using Solmeren.Domain.LegalActs.Model;

namespace Solmeren.Domain.LegalActs.Creators
{
    /// <summary>
    /// service for create legal act title by legal act tutle preview.
    /// </summary>
    public interface ILegalActTitleCreator
    {
        /// <summary>
        /// Returns null for a null preview.
        /// </summary>
        ILegalActTitle CreateFrom(ILegalActTitlePreview preview);
    }
}

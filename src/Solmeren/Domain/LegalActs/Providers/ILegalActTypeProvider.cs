/*
 * Resolves an ILegalActType from a name, an optional enum value or an optional id.
 */
using Solmeren.Domain.LegalActs.Model;
using CommonShared.Enumerations;

namespace Solmeren.Domain.LegalActs.Providers
{
    public interface ILegalActTypeProvider
    {
        ILegalActType GetBy(string name);

        ILegalActType GetBy(CommonShared.Enumerations.LegalActType? type);

        ILegalActType GetBy(int? id);
    }
}

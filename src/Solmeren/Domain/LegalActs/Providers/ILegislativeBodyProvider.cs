/*
 * Looks up one legislative body by its numeric id.
 */
namespace Solmeren.Domain.LegalActs.Providers
{
	using Solmeren.Domain.LegalActs.Model;

	public interface ILegislativeBodyProvider
	{
		ILegislativeBody GetById(int legislativeBodyId);
	}
}

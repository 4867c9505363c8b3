/*
 * Legal-act mark entity contract with a nullable, settable integer Id.
 */
namespace DALDADOR.Common.LegalActs
{
	public interface ILegalActMarkEntity
	{
		int? Id { get; set; }		
	}
}

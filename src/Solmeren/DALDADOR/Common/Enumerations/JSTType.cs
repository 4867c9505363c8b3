/*
 * Kinds of local-government unit with Polish descriptions; implicit values run from Parish = 0 to
 * Province = 5, so member order sets each number.
 */
using System.ComponentModel;
namespace DALDADOR.Common.Enumerations
{
	public enum JSTType
	{
		[Description("Gmina wiejska")] Parish,
		[Description("Gmina miejsko - wiejska ")] TownAndCommune,
		[Description("Gmina miejska")] Municipality,
		[Description("Gmina miejska na prawach powiatu")] DistrictTown,
		[Description("Powiat")] District,
		[Description("Województwo samorządowe")] Province,
	}
}

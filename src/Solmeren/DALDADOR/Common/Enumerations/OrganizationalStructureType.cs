/*
 * Organizational structure templates for local-government offices, each carrying a Polish
 * description and a Children attribute that lists OrganizationalStructureElementType values.
 * Members have no explicit numbers, so they run from MunicipalityTownMayorReferaty = 0 to District
 * = 6, and inserting one mid-list renumbers every member after it. Every member lists Counsel,
 * Units and NonGovernmentalInstitutions, and they differ only in one extra element type or none;
 * the referaty and wydziały variants of each office hold identical lists.
 */
using System.ComponentModel;
using DALDADOR.Common.Attributes;

namespace DALDADOR.Common.Enumerations
{
	public enum OrganizationalStructureType
	{
		/// <summary>
		/// Wójt templates, both the referaty and the wydziały variant, add Parishes.
		/// </summary>
		[Description("Gmina (Wójt) - referaty")]
		[Children(OrganizationalStructureElementType.Counsel, OrganizationalStructureElementType.Units, OrganizationalStructureElementType.Parishes, OrganizationalStructureElementType.NonGovernmentalInstitutions)]
		MunicipalityTownMayorReferaty,

		[Description("Gmina (Wójt) - wydziały")]
		[Children(OrganizationalStructureElementType.Counsel, OrganizationalStructureElementType.Units, OrganizationalStructureElementType.Parishes, OrganizationalStructureElementType.NonGovernmentalInstitutions)]
		MunicipalityTownMayorDepartments,

		/// <summary>
		/// Burmistrz templates add no extra element type.
		/// </summary>
		[Description("Gmina (Burmistrz) - referaty")]
		[Children(OrganizationalStructureElementType.Counsel, OrganizationalStructureElementType.Units, OrganizationalStructureElementType.NonGovernmentalInstitutions)]
		MunicipalityMayorReferaty,

		[Description("Gmina (Burmistrz) - wydziały")]
		[Children(OrganizationalStructureElementType.Counsel, OrganizationalStructureElementType.Units, OrganizationalStructureElementType.NonGovernmentalInstitutions)]
		MunicipalityMayorDepartments,

		/// <summary>
		/// Prezydent templates add Precincts.
		/// </summary>
		[Description("Gmina (Prezydent) - referaty")]
		[Children(OrganizationalStructureElementType.Counsel, OrganizationalStructureElementType.Units, OrganizationalStructureElementType.Precincts, OrganizationalStructureElementType.NonGovernmentalInstitutions)]
		MunicipalityPresidentReferaty,

		[Description("Gmina (Prezydent) - wydziały")]
		[Children(OrganizationalStructureElementType.Counsel, OrganizationalStructureElementType.Units, OrganizationalStructureElementType.Precincts, OrganizationalStructureElementType.NonGovernmentalInstitutions)]
		MunicipalityPresidentDepartments,

		/// <summary>
		/// The district office adds Board.
		/// </summary>
		[Description("Starostwo powiatowe")]
		[Children(OrganizationalStructureElementType.Counsel, OrganizationalStructureElementType.Units, OrganizationalStructureElementType.Board, OrganizationalStructureElementType.NonGovernmentalInstitutions)]
		District,
	}
}

/*
 * Position types with Polish labels and explicit values 0 to 30, so reordering members does not
 * change their numbers; a new member needs an unused value such as 31.
 */
using System.ComponentModel;

namespace DALDADOR.Common.Enumerations
{
	public enum PositionType
	{
		/// <summary>
		/// From 0 to 15 each head post is followed by its deputy at the next odd value, e.g. Mayor
		/// = 4 and ViceMayor = 5.
		/// </summary>
		[Description("Prezydent")] President = 0,
		[Description("Zastepca prezydenta")] VicePresident = 1,
		[Description("Wójt")] TownMayor = 2,
		[Description("Zastepca Wójta")] ViceTownMayor = 3,
		[Description("Burmistrz")] Mayor = 4,
		[Description("Zastępca burmistrza")] ViceMayor = 5,
		[Description("Sołtys")] VillageMayor = 6,
		[Description("Zastępca sołtysa")] ViceVillageMayor = 7,
		[Description("Starosta")] Foreman = 8,
		[Description("Wice starosta")] ViceForeman = 9,
		[Description("Kierownik")] Manager = 10,
		[Description("Zastepca-Kierownika")] ViceManager = 11,
		[Description("Kierownik referatu")] ReferatManager = 12,
		[Description("Zastepca kierownika referatu")] ReferatViceManager = 13,
		[Description("Kierownik wydziału")] FacultyManager = 14,
		[Description("Zastepca kierownika wydziału")] FacultyViceManager = 15,
		[Description("Dyrektor")] Director = 16,
		[Description("Pracownik merytoryczny")] Worker = 17,
		/// <summary>
		/// Board and council posts occupy 18–20 and 21–23, in the order chair, vice-chair, member.
		/// </summary>
		[Description("Przewodniczący zarządu")] BoardChairMan = 18,
		[Description("Wiceprzewodniczący zarządu")] BoardViceChairMan = 19,
		[Description("Członek zarządu")] BoardMember = 20,
		[Description("Przewodniczący rady")] CouncilChairMan = 21,
		[Description("Wiceprzewodniczący rady")] CouncilViceChairMan = 22,
		[Description("Radny")] Councilor = 23,
		[Description("Stanowisko samodzielne")] AlonePosition = 24,
		[Description("Sekretarz")] Secretary = 25,
		[Description("Skarbnik")] Treasurer = 26,
		[Description("Radca prawny")] Solicitor = 27,
		[Description("Inne")] Other = 28,
		/// <summary>
		/// Office manager posts sit at 29 and 30, after Other = 28, so value order does not follow
		/// grouping.
		/// </summary>
		[Description("Kierownik urzędu")] DepartmentManager = 29,
		[Description("Zastępca kierownika urzędu")] DepartmentViceManager = 30,

	}
}

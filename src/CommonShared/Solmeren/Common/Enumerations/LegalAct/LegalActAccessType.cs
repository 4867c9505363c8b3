/*
 * Lists the access levels to a legal act, each with an explicit number and a Polish Description.
 */
using System.ComponentModel;

namespace Solmeren.Common.Enumerations.LegalAct
{
    /// <summary>
    /// The numbers do not rank access. Denied is 7, above IndividualManage, so a test such as value
    /// &gt;= Read also takes Denied.
    /// </summary>
    public enum LegalActAccessType
    {
        [Description("Nie określony")]
        None = 0,

        [Description("Podgląd")]
        Read = 1,

        [Description("Edycja")]
        Edit = 2,

        [Description("Zarządzanie")]
        Manage = 3,

        [Description("Indywidualny Podgląd")]
        IndividualRead = 4,

        [Description("Indywidualna Edycja")]
        IndividualEdit = 5,

        [Description("Indywidualne Zarządzanie")]
        IndividualManage = 6,

        [Description("Brak dostępu")]
        Denied = 7
    }
}

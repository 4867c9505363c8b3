/*
 * Kinds of calendar result, each labelled by a Polish phrase in Description.
 */
using System.ComponentModel;

namespace CommonShared.Enumerations
{
    public enum MeltazaCalendarResultType
    {
        /// <summary>
        /// None has no label; the members after it number on implicitly, from 1 to 6.
        /// </summary>
        None = 0,

        [Description("wchodzą w życie")]
        IntoForce,

        [Description("z mocą wsteczną")]
        Retrospective,

        [Description("zostały wydane")]
        Issued,

        [Description("zostały ogłoszone")]
        Announced,

        [Description("zmieniają się")]
        Changed,

        [Description("tracą moc")]
        Repealed
    }
}

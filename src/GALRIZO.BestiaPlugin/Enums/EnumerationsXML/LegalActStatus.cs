/*
 * Four stages of a legal act, values 0 to 3, and Project is the default.
 */
using System.ComponentModel;

namespace GALRIZO.BestiaPlugin.Enums.EnumerationsXML
{
    public enum LegalActStatus
    {
        [Category("Projekt"), Description("projekt")]
        Project,
        [Category("Uchwalony"), Description("uchwalony")]
        Passed,
        /// <summary>
        /// The Category text uses Polish letters with diacritics, while the Description is the
        /// lowercase form without them.
        /// </summary>
        [Category("Przyjęty"), Description("przyjety")]
        Accepted,
        [Category("Ogłoszony"), Description("ogloszony")]
        Published
    }
}

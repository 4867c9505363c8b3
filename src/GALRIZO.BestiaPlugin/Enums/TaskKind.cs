/*
 * Six task kinds, valued 0 to 5, each with a Description label. Brak is 0, so an unset TaskKind
 * field reads as Brak.
 */
using System.ComponentModel;

namespace GALRIZO.BestiaPlugin.Enums
{

    /// <summary>
    /// Rodzaj zadania
    /// </summary>
    public enum TaskKind
    {
        [Description("Brak rodzaju")]
        Brak,
        [Description("Własne")]
        Wlasne,
        [Description("Zlecone")]
        Zlecone,
        [Description("Poroz. z AR")]
        PorozumieniaAR,
        [Description("Poroz. z JST")]
        PorozumieniaJST,
        [Description("Porozumienia")]
        Porozumienia,
    }
}

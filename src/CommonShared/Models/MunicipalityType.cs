/*
 * Lists municipality kinds, each with a Polish Description label. The values are explicit and skip
 * 6, 7 and 10 to 99, so code cannot treat them as contiguous or count members to find the highest
 * value.
 */
namespace CommonShared.Models
{
    public enum MunicipalityType
    {
        [System.ComponentModel.Description("brak")]
        brak = 0,

        [System.ComponentModel.Description("gmina miejska")]
        miejska = 1,

        [System.ComponentModel.Description("gmina wiejska")]
        wiejska = 2,

        [System.ComponentModel.Description("gmina miejsko-wiejska")]
        miejskoWiejska = 3,
        
        [System.ComponentModel.Description("miasto w gminie miejsko-wiejskiej")]
        miastoWGminie = 4,
        
        [System.ComponentModel.Description("obszar wiejski w gminie miejsko-wiejskiej")]
        obszarWiejski = 5,

        [System.ComponentModel.Description("dzielnice m. st. Warszawy")]
        dzielnica = 8,

        [System.ComponentModel.Description("delegatury w miastach: Kraków, Łódź, Poznań i Wrocław")]
        delegatura = 9,

        /// <summary>
        /// wszystkie sits apart at 100 and has an empty label, so any list of labels shows nothing
        /// for it.
        /// </summary>
        [System.ComponentModel.Description("")]
        wszystkie = 100,
    }
}

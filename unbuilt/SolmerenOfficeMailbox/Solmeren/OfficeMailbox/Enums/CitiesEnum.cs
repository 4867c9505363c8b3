using System.ComponentModel;

namespace Solmeren.OfficeMailbox.Enums
{
  /// <summary>
  /// The numeric values are explicit, so a city stored or sent as a number keeps its meaning if
  /// members are reordered. Append new cities with the next free number and never reuse one. Each
  /// Description is the locative phrase with its preposition ("w", or "we" for Wrocław), for use
  /// directly after a noun in generated text.
  /// </summary>
  public enum CitiesEnum
  {
    /// <summary>
    /// w Poznaniu.
    /// </summary>
    [Description("w Poznaniu")]
    Poznan = 0,

    /// <summary>
    /// w Warszawie.
    /// </summary>
    [Description("w Warszawie")]
    Warszawa = 1,

    /// <summary>
    /// w Katowicach.
    /// </summary>
    [Description("w Katowicach")]
    Katowice = 2,

    /// <summary>
    /// w Łodzi.
    /// </summary>
    [Description("w Łodzi")]
    Lodz = 3,

    /// <summary>
    /// w Zielonej Górze.
    /// </summary>
    [Description("w Zielonej Górze")]
    ZielonaGora = 4,

    /// <summary>
    /// w Bydgoszczy.
    /// </summary>
    [Description("w Bydgoszczy")]
    Bydgoszcz = 5,

    /// <summary>
    /// w Lublinie.
    /// </summary>
    [Description("w Lublinie")]
    Lublin = 6,

    /// <summary>
    /// w Opolu.
    /// </summary>
    [Description("w Opolu")]
    Opole = 7,

    /// <summary>
    /// w Rzeszowie.
    /// </summary>
    [Description("w Rzeszowie")]
    Rzeszow = 8,

    /// <summary>
    /// w Biełymstoku.
    /// </summary>
    [Description("w Biełymstoku")]
    Bialystok = 9,

    /// <summary>
    /// w Gdańsku.
    /// </summary>
    [Description("w Gdańsku")]
    Gdansk = 10,

    /// <summary>
    /// w Szczecinie.
    /// </summary>
    [Description("w Szczecinie")]
    Szczecin = 11,

    /// <summary>
    /// w Olsztynie.
    /// </summary>
    [Description("w Olsztynie")]
    Olsztyn = 12,

    /// <summary>
    /// w Kielcach.
    /// </summary>
    [Description("w Kielcach")]
    Kielce = 13,

    /// <summary>
    /// w Krakowie.
    /// </summary>
    [Description("w Krakowie")]
    Krakow = 14,

    /// <summary>
    /// w Gorzowie Wielkopolskim.
    /// </summary>
    [Description("w Gorzowie Wielkopolskim")]
    GorzowWielkopolski = 15,

    /// <summary>
    /// we Wrocławiu.
    /// </summary>
    [Description("we Wrocławiu")]
    Wroclaw = 16
  }
}

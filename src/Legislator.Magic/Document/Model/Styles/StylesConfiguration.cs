using System.Collections.Generic;

namespace Legislator.Magic.Document.Model.Styles
{
    /// <summary>
    ///     Konfiguracja stylów do księgowania
    /// </summary>
    public class StylesConfiguration : List<StyleConfiguration>
    {
    }
}

/*
 * Indexing states labelled through Description, with explicit values: None is 0, Complete 1, and
 * Error, NotFoundFile, EmptyContent and WrongFileType take 2 to 5. Reordering members therefore
 * keeps stored numbers.
 */
using System.ComponentModel;

namespace CommonShared.Enumerations
{
    public enum ElasticSearchStatus
    {
        [Description("Nie zaindeksowany")]
        None = 0,

        [Description("Zaindeksowany")]
        Complete = 1,

        [Description("Bład przy indeksowaniu")]
        Error = 2,

        [Description("Nie znaleziono pliku")]
        NotFoundFile = 3,

        [Description("Pusty dokument")]
        EmptyContent = 4,
        
        [Description("Błędny typ pliku")]
        WrongFileType = 5
    }
}

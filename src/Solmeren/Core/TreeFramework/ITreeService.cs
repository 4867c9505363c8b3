using System.Collections.Generic;
using Solmeren.Core.DictionaryFramework;

namespace Solmeren.Core.TreeFramework
{
    /// <summary>
    /// Słownik o budowie drzewa: zwraca korzenie (pozycje bez rodzica).
    /// </summary>
    public interface ITreeService<T> : IDictionaryService<T> where T : XPDictionaryObject<T>
    {
        IEnumerable<T> GetMainEntities();
    }
}

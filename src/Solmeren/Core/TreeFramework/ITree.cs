using System;
using System.Collections.Generic;

namespace Solmeren.Core.TreeFramework
{
    /// <summary>
    /// Węzeł drzewa: nazwa, przypięty obiekt (Tag), rodzic i dzieci. Węzły porównuje się przy
    /// sortowaniu drzewa.
    /// </summary>
    public interface ITree<T, V> : IComparable
    {
        string Name { get; }

        V Tag { get; }

        T GetParent { get; }

        IEnumerable<T> GetChildren { get; }
    }
}

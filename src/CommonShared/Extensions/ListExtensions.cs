using System;
using System.Collections.Generic;

namespace CommonShared.Extensions
{
    /// <summary>
    /// Klasa z publicznymi metodami rozszerzającymi dla generycznej listy
    /// </summary>
    public static class ListExtensions
    {
        /// <summary>
        /// Metoda dzieli listę na grupy z listami przekazanymi w argumancie funkcji
        /// </summary>
        /// <typeparam name="T">Parametr generyczny</typeparam>
        /// <param name="list">Przekazana lista</param>
        /// <param name="sizeOfList">Pożądana ilośc listy</param>
        /// <returns>Lista z listami typu przekazanego w argumentach metody</returns>
        public static List<List<T>> SplitIntoLists<T>(this List<T> list, int sizeOfList)
        {
            // A zero step would make the loop below never advance.
            if (sizeOfList <= 0)
                throw new ArgumentException("sizeOfList must be greater than 0.");

            var listOfLists = new List<List<T>>();

            for (int i = 0; i < list.Count; i += sizeOfList)
            {
                // The last chunk takes whatever remains, e.g. 7 items with size 3 give chunks of
                // 3, 3 and 1; an empty list gives an empty result.
                int count = list.Count - i > sizeOfList ? sizeOfList : (list.Count - i);
                listOfLists.Add(list.GetRange(i, count));
            }
            return listOfLists;
        }
    }
}

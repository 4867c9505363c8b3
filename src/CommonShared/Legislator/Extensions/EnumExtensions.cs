using System;
using System.Collections.Generic;
using System.ComponentModel;
using CommonShared.Extensions;

namespace Legislator.Extensions
{
    public static class EnumExtensions
    {
        /// <summary>
        /// Metoda zwraca kolekcję wartości Enuma o zadanym typie
        /// </summary>
        public static IEnumerable<T> GetEnumValues<T>() where T : IConvertible
        {
            // Zwracana lista wartości
            List<T> values = new List<T>();
            // Pętla wszystkich wartości danego Enuma
            foreach (var value in Enum.GetValues(typeof(T)))
            {
                // Each boxed enum value is cast to T, so T must be the enum type itself, even
                // though the constraint only asks for IConvertible.
                values.Add((T)value);
            }

            return values;
        }

        /// <summary>
        /// Metoda pozwala na pozyskanie Enuma na podstawie jego zadanego opisu
        /// </summary>
        /// <typeparam name="T">Typ Enuma musi zostać określony podczas wywołania funkcji (<typeparamref name="T"/>)</typeparam>
        /// <returns>Funkcja zwraca wskazaną wartość Enuma o podanym opisie</returns>
        public static T GetEnumByDescription<T>(string description)
        {
            // Only enum types are accepted; any other T throws before the values are read.
            if (!typeof(T).IsEnum)
                throw new InvalidEnumArgumentException("The specified type is not an enum");

            foreach (var theValue in Enum.GetValues(typeof(T)))
            {
                // Descriptions are compared case-insensitively, and the first member whose
                // description matches wins.
                if (String.Compare(((Enum)theValue).GetDescription(), description, true) == 0)
                    return (T)theValue;
            }

            // With no match this returns default(T), the value 0, which looks the same as a real
            // member whose value is 0.
            return default(T);
        }
    }
}

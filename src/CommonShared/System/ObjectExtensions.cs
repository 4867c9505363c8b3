using System;
using System.Collections.Generic;
using System.Linq;
using Legislator.Extensions;

namespace System
{

    /// <summary>
    /// Zestaw metod rozszerzających <see cref="System.Object"/>
    /// </summary>
    public static class ObjectExtensions
    {
        /// <summary>
        /// Metoda zwraca wartość logiczną prawda, jeżeli obiekt <paramref name="o"/> nie jest pusty lub nie jest typem MissingType
        /// </summary>
        public static bool IsNotNullOrMissing(this object o)
        {
            return !o.IsNullOrMissing();
        }

        /// <summary>
        /// Metoda zwraca wartość logiczną prawda, jeżeli obiekt <paramref name="o"/> jest pusty lub jest typem MissingType
        /// </summary>
        public static bool IsNullOrMissing(this object o)
        {
            if (o.IsNull())
                return true;
            object m = Type.Missing;
            // Reference comparison with the Type.Missing singleton, used for omitted optional COM
            // arguments.
            if (o == m)
                return true;

            return false;
        }


        /// <summary>
        /// Zwraca kolekcję, z której uczyniono niepowtarzalność wskazaną przez parametr <paramref name="keySelector"/>
        /// </summary>
        public static IEnumerable<TSource> DistinctBy<TSource, TKey>(this IEnumerable<TSource> source, Func<TSource, TKey> keySelector)
        {
            // Lazy, and keeps the first element for each key; later duplicates are skipped.
            HashSet<TKey> knownKeys = new HashSet<TKey>();
            foreach (TSource element in source)
            {
                if (knownKeys.Add(keySelector(element)))
                    yield return element;
            }
        }

        /// <summary>
        /// Metoda dodaje wskazany obiekt jako element listy po każdym obiekcie na liście spełniającym podany warunek.
        /// </summary>
        /// <remarks>W sytuacji kiedy element na którym dodajemy nowy element listy jest ostatnim elementem listy, nowy element zostanie dodany normalnie dopisany za ostatnim elementem listy. Funkcja ma na celu rozdzielnie poszczególnych elementów listy o określonym typie.</remarks>
        public static void AddAfterEach<T>(this IList<T> list, Func<T, bool> condition, T objectToAdd)
        {
            // Indexes are taken in descending order, so an insert never shifts positions still to
            // be handled. For example, [a, b] with both matching gives [a, x, b, x].
            var indexes = list.Select((o, i) => new { Value = o, Index = i })
                .Where(p => condition(p.Value))
                .OrderByDescending(p => p.Index);

            foreach (var item in indexes)
            {
                if (item.Index + 1 == list.Count)
                {
                    list.Add(objectToAdd);
                }
                else
                {
                    list.Insert(item.Index + 1, objectToAdd);
                }
            }
        }

        /// <summary>
        /// Funkcja wkłada kolekcję elementów typu T na stos, dzięki temu jest możliwe zdejmowanie z niego wszystkich elementów na raz
        /// </summary>
        public static void PushRange<T>(this Stack<T> stack, IEnumerable<T> range)
        {
            foreach (var item in range)
            {
                stack.Push(item);
            }
        }

        /// <summary>
        /// Metoda wyszukuje wszystkie elementy w przekazanej w parametrze kolekcji. Wyszukiwanie jest rekurencyjne, tzn. jeżeli przekazany w parametrze <paramref name="list"/> zestaw elementów typu <typeparamref name="T"/> będzie zawierać inne kolekcje elementów typu <typeparamref name="T"/>, zostaną także sprawdzone, aż do wyczerpania po głębokości wszystkich możliwych kolekcji.
        /// </summary>
        public static IEnumerable<T> GetDescendants<T>(this IEnumerable<T> list, Func<T, bool> condition)
        {
            // A stack is enumerated last-in first-out, so nested matches, pushed after the first
            // level, come out first, and each group comes out reversed.
            Stack<T> items = new Stack<T>();
            // elementy pierwszego poziomu
            var first = list.Where(condition);
            // elementy pierwszego poziomu mają priorytet przed wszytkimi pozostałymi elementami
            if(first.IsNotNull() && first.Count() > 0)
                items.PushRange(first);

            foreach (var node in list)
            {
                // Recursion happens only when an element is itself an IList<T>, so T has to be a
                // type that lists can be.
                if (node is IList<T>)
                {
                    var l = GetDescendants(node as IList<T>, condition);
                    if(l.IsNotNull() && l.Count() > 0)
                        items.PushRange(l);
                }
            }

            return items;
        }

        /// <summary>
        /// Metoda zwraca pierwszy znaleziony element typu <typeparamref name="T"/> w przekazanej w parametrze kolekcji.
        /// </summary>
        public static T GetDescendantsFirst<T>(this IList<T> list, Func<T, bool> condition)
        {
            // sprawdzenie, czy na pierwszym poziomie kolekcji istnieje obiekt spełniający dany warunek
            var first = list.Where(condition);
            // jeżeli istnieje zwracany jest pierwszy obiekt
            if (first.IsNotNull() && first.Count() > 0)
                return first.First();

            // dalsze przeszukiwanie
            foreach (var node in list)
            {
                // The first level is fully checked before going deeper. A null or missing result
                // gives default(T).
                if (node is IList<T>)
                {
                    var l = GetDescendantsFirst(node as IList<T>, condition);
                    if (l.IsNotNull())
                        return l;
                }
            }

            return default(T);
        }
    }
}

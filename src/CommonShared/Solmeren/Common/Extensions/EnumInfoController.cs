/*
 * Builds lists of EnumInfo<T> wrappers for an enum type, each initialised with one value and the
 * caller's DisplayValueSource. GetShortDataSource wraps exactly the supplied values in their given
 * order, duplicates included, while GetDataSource takes every value of the enum, sorted by
 * GetDescription, minus those listed to ignore.
 */
using Solmeren.Common.Enumerations;
using CommonShared.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Solmeren.Common.Extensions
{
    public abstract class EnumInfoController
    {
        public static IEnumerable<IEnumInfo<T>> GetShortDataSource<T>(DisplayValueSource displayValueSource, IEnumerable<T> source) where T : Enum, new()
        {
            List<IEnumInfo<T>> list = new List<IEnumInfo<T>>();

            foreach (T value in source)
            {
                EnumInfo<T> item = new EnumInfo<T>();
                item.Initialize(value, displayValueSource);
                list.Add(item);
            }

            return list;
        }

        public static IEnumerable<IEnumInfo<T>> GetDataSource<T>(DisplayValueSource displayValueSource, params T[] ignoreList) where T : Enum, new()
        {
            List<IEnumInfo<T>> list = new List<IEnumInfo<T>>();

            // Sorting is by description text, not by numeric value.
            foreach (var value in ((Enum.GetValues(typeof(T)).Cast<T>().OrderBy(x => x.GetDescription()))))
            {
                bool ignore = false;

                // A params array is empty when no ignore values are passed, but it is null if a
                // caller passes null explicitly; this check covers that case.
                if (ignoreList.IsNotNull())
                {
                    foreach (T ignoreItem in ignoreList)
                    {
                        if (ignoreItem.Equals(value))
                        {
                            ignore = true;

                            break;
                        }
                    }
                }

                if (!ignore)
                {
                    EnumInfo<T> item = new EnumInfo<T>();

                    item.Initialize(value, displayValueSource);

                    list.Add(item);
                }
            }

            return list;
        }

    }
}

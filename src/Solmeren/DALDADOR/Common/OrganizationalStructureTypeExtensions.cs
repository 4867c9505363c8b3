/*
 * Applies the same attribute lookups to OrganizationalStructureType members: it lists which
 * element types a structure type allows and gives its sort order, falling back to defaults when
 * the attribute is missing or reflection fails.
 */
using System;
using DALDADOR.Common.Attributes;

using DALDADOR.Common.Enumerations;


using System.Collections.Generic;


using CommonShared.Attributes;



namespace DALDADOR.Common

{
    /// <summary>

    /// OrganizationalStructureTypeExtensions

    /// </summary>

    public static class OrganizationalStructureTypeExtensions

    {

        /// <summary>

        /// Zwraca dostępne typy elementów w strukturze organizacyjnej

        /// </summary>

        /// <param name="value">this</param>

        /// <returns>lista elementów możliwych do utworzenia</returns>

        public static IEnumerable<OrganizationalStructureElementType> Children(this OrganizationalStructureType value)

        {

            try

            {

                // A value with no matching enum field makes GetField return null, and the
                // resulting exception is caught below.
                var result = value.GetType().GetField(value.ToString()).GetCustomAttributes(typeof(ChildrenAttribute), false) as ChildrenAttribute[];



                return result.Length == 0 ? new List<OrganizationalStructureElementType>() : result[0].Elements;

            }

            catch

            {

                // A failed lookup gives an empty list, the same as a member without
                // ChildrenAttribute.
                return new List<OrganizationalStructureElementType>();

            }

        }



        /// <summary>Gets the sorting index.</summary>

        /// <param name="value">this</param>

        /// <returns>Wartość przeznaczona do sortowania</returns>

        public static int GetSortingIndex(this OrganizationalStructureType value)

        {

            try

            {

                var result = value.GetType().GetField(value.ToString()).GetCustomAttributes(typeof(SortingIndexAttribute), false) as SortingIndexAttribute[];



                return result.Length == 0 ? value.ToInt() : result[0].SortIndex;

            }

            catch

            {

                // A failed lookup gives 0, which can tie with members whose index or ToInt result
                // is 0.
                return default(int);

            }

        }

    }

}

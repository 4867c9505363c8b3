/*
 * Reads marker attributes declared on the OrganizationalStructureElementType members through
 * reflection, finding the field whose name equals value.ToString(), so each answer comes from how
 * that enum member is declared rather than from stored data. Each method falls back to a default
 * when the attribute is absent or the lookup throws.
 */
using System;
using DALDADOR.Common.Attributes;

using DALDADOR.Common.Enumerations;


using System.Collections.Generic;


using CommonShared.Attributes;



namespace DALDADOR.Common

{
    /// <summary>OrganizationalStructureElementTypeExtensions</summary>

    public static class OrganizationalStructureElementTypeExtensions

    {

        /// <summary>

        /// Status elementu

        /// </summary>

        /// <param name="value">this</param>

        /// <returns>true - gdy element jest stałym elementem struktury</returns>

        public static bool IsFixed(this OrganizationalStructureElementType value)

        {

            try

            {

                // An undefined numeric value has no field of that name, so GetField yields null
                // and the catch below takes over.
                var result = value.GetType().GetField(value.ToString()).GetCustomAttributes(typeof(IsFixedAttribute), false) as IsFixedAttribute[];



                // True only when at least one IsFixedAttribute is declared; the attribute's
                // contents are not read.
                return result.Length == 0 ? false : true;

            }

            catch

            {

                return false;

            }

        }



        /// <summary>

        /// Zwraca dostępne typy elementów w strukturze organizacyjnej

        /// </summary>

        /// <param name="value">this</param>

        /// <returns>lista elementów możliwych do utworzenia</returns>

        public static IEnumerable<OrganizationalStructureElementType> Children(this OrganizationalStructureElementType value)

        {

            try

            {

                var result = value.GetType().GetField(value.ToString()).GetCustomAttributes(typeof(ChildrenAttribute), false) as ChildrenAttribute[];



                // Only the first ChildrenAttribute is used; a member without one gives an empty
                // list.
                return result.Length == 0 ? new List<OrganizationalStructureElementType>() : result[0].Elements;

            }

            catch

            {

                return new List<OrganizationalStructureElementType>();

            }

        }



        /// <summary>Gets the sorting index.</summary>

        /// <param name="value">this</param>

        /// <returns>Wartość przeznaczona do sortowania</returns>

        public static int GetSortingIndex(this OrganizationalStructureElementType value)

        {

            try

            {

                var result = value.GetType().GetField(value.ToString()).GetCustomAttributes(typeof(SortingIndexAttribute), false) as SortingIndexAttribute[];



                // Without a SortingIndexAttribute the member sorts by its ToInt result, while a
                // failed lookup below yields 0 instead.
                return result.Length == 0 ? value.ToInt() : result[0].SortIndex;

            }

            catch

            {

                return default(int);

            }

        }

    }

}

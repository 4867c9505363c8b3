namespace System.Reflection

{
    using System.Reflection;

    using CommonShared.Attributes;



    /// <summary>

    /// PropertyInfoExtensions

    /// </summary>

    public static class PropertyInfoExtensions

    {



        /// <summary>

        /// Nazwa elementu xml przypisanego do atrybutu

        /// </summary>

        /// <param name="value">this</param>

        /// <returns>nazwa elementu w postaci tekstowej</returns>

        public static string GetElementName(this PropertyInfo value)

        {

            // Any failure while reading the attribute yields an empty string, so callers cannot
            // tell a missing attribute from a reflection error.
            try

            {

                object[] attr = value.GetCustomAttributes(typeof(ElementNameAttribute), false);

                // Only the first ElementNameAttribute is used; with no attribute the result is an
                // empty string.
                string result = attr.Length == 0 ? string.Empty : ((ElementNameAttribute)attr[0]).Name;



                return result;

            }

            catch

            {

                return string.Empty;

            }

        }



    }

}

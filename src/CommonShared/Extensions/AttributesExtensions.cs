/*
 * Looks up per-member custom attributes on three specific enum types and returns a text value for
 * display or markup. Each method finds the enum field whose name equals the value's ToString and
 * takes the first attribute of one type declared on it, without searching inherited attributes.
 * When the attribute is absent it falls back to the member name, except GetCssClass. Any exception
 * yields an empty string, including one from a numeric value that matches no field name.
 */
using CommonShared.Attributes;
using CommonShared.Enumerations;
using System.ComponentModel.DataAnnotations;
using System.Xml.Serialization;

namespace CommonShared.Extensions
{
    public static class AttributesExtensions
    {


        /// <summary>
        /// Wyciąga atrybut z enum MasterName
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static string GetMasterName(this LegalActRelationType value)
        {
            try
            {
                MasterNameAttribute[] attributes = (MasterNameAttribute[])value.GetType().GetField(value.ToString()).GetCustomAttributes(typeof(MasterNameAttribute), false);

                return attributes.Length > 0 ? attributes[0].Name : value.ToString();

            }
            catch
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Wyciąga atrybut z enum SlaveName
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static string GetSlaveName(this LegalActRelationType value)
        {
            try
            {
                SlaveNameAttribute[] attributes = (SlaveNameAttribute[])value.GetType().GetField(value.ToString()).GetCustomAttributes(typeof(SlaveNameAttribute), false);

                return attributes.Length > 0 ? attributes[0].Name : value.ToString();

            }
            catch
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Wyciąga atrybut z enum ElementName
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static string GetElementName(this LegalActUnitStatus value)
        {
            try
            {
                // For a LegalActUnitStatus argument C# picks this overload over
                // EnumExtensions.GetElementName(System.Enum), because the exact type is a better
                // match than the boxing conversion to System.Enum; both read ElementNameAttribute
                // the same way.
                ElementNameAttribute[] attributes = (ElementNameAttribute[])value.GetType().GetField(value.ToString()).GetCustomAttributes(typeof(ElementNameAttribute), false);

                return attributes.Length > 0 ? attributes[0].Name : value.ToString();

            }
            catch
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Wyciąga atrybut z enum CssClass
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static string GetCssClass(this BELTETOLegalActStatus value)
        {
            try
            {
                CssClassAttribute[] attributes = (CssClassAttribute[])value.GetType().GetField(value.ToString()).GetCustomAttributes(typeof(CssClassAttribute), false);

                // Unlike the other methods here, a member without CssClassAttribute yields an
                // empty string rather than its name, so no stray word ends up as a class.
                return attributes.Length > 0 ? attributes[0].Value : string.Empty;

            }
            catch
            {
                return string.Empty;
            }
        }


    }
}

/*
 * Reads metadata attached to members of any enum and returns one text property of it: the display
 * name, short name or prompt from DisplayAttribute, an accusative form, a description, the XML
 * serialization name, a category, an element name or a ZTP name. Every method finds the field
 * named by the value's ToString and takes the first matching attribute declared on it, without
 * inherited ones. It returns the chosen property, falls back to the member name when the attribute
 * is absent, and returns an empty string if anything throws.
 */
using CommonShared.Attributes;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Xml.Serialization;
namespace CommonShared.Extensions
{
    public static class EnumExtensions
    {
        /// <summary>
        /// Wyciąga atrybut z enum DisplayAttribute 
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static string GetDisplayName(this System.Enum value)
        {
            try
            {
                // For a value that is not a single defined member, such as a cast number or a
                // combination of flags, ToString gives a number or a comma list and GetField
                // returns null. The resulting NullReferenceException lands in the catch, which
                // gives an empty string.
                DisplayAttribute[] attributes = (DisplayAttribute[])value.GetType().GetField(value.ToString()).GetCustomAttributes(typeof(DisplayAttribute), false);

                return attributes.Length > 0 ? attributes[0].Name : value.ToString();
            }
            catch
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Wyciąga atrybut z enum DisplayAttribute
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static string GetDisplayShortName(this System.Enum value)
        {
            try
            {
                DisplayAttribute[] attributes = (DisplayAttribute[])value.GetType().GetField(value.ToString()).GetCustomAttributes(typeof(DisplayAttribute), false);

                // When DisplayAttribute is present, its ShortName property is returned as stored,
                // without the fallback to Name that DisplayAttribute.GetShortName would apply.
                return attributes.Length > 0 ? attributes[0].ShortName : value.ToString();
            }
            catch
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Wyciąga atrybut z enum DisplayAttribute
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static string GetDisplayPrompt(this System.Enum value)
        {
            try
            {
                DisplayAttribute[] attributes = (DisplayAttribute[])value.GetType().GetField(value.ToString()).GetCustomAttributes(typeof(DisplayAttribute), false);

                // Prompt is likewise read directly, so an attribute without a prompt does not fall
                // back to the member name.
                return attributes.Length > 0 ? attributes[0].Prompt : value.ToString();
            }
            catch
            {
                return string.Empty;
            }
        }

        public static string GetAccusativeName(this System.Enum value)
        {
            try
            {
                AccusativeAttribute[] attributes = (AccusativeAttribute[])value.GetType().GetField(value.ToString()).GetCustomAttributes(typeof(AccusativeAttribute), false);

                return attributes.Length > 0 ? attributes[0].Name : value.ToString();
            }
            catch
            {
                return string.Empty;
            }
        }

        public static string GetDescription(this System.Enum value)
        {
            try
            {
                DescriptionAttribute[] attributes = (DescriptionAttribute[])value.GetType().GetField(value.ToString()).GetCustomAttributes(typeof(DescriptionAttribute), false);

                return attributes.Length > 0 ? attributes[0].Description : value.ToString();
            }
            catch
            {
                return string.Empty;
            }
        }

        public static string GetXmlEnum(this System.Enum value)
        {
            try
            {
                // XmlEnumAttribute.Name is the text XmlSerializer writes for the member. Without
                // the attribute the member name is returned, which matches XmlSerializer's own
                // default.
                XmlEnumAttribute[] attributes = (XmlEnumAttribute[])value.GetType().GetField(value.ToString()).GetCustomAttributes(typeof(XmlEnumAttribute), false);

                return attributes.Length > 0 ? attributes[0].Name : value.ToString();
            }
            catch
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Wyciąga atrybut z enum Category
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static string GetCategory(this System.Enum value)
        {
            try
            {
                CategoryAttribute[] attributes = (CategoryAttribute[])value.GetType().GetField(value.ToString()).GetCustomAttributes(typeof(CategoryAttribute), false);

                return attributes.Length > 0 ? attributes[0].Category : value.ToString();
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
        public static string GetElementName(this System.Enum value)
        {
            try
            {
                // For LegalActUnitStatus values the more specific overload in AttributesExtensions
                // is chosen instead, with the same lookup.
                ElementNameAttribute[] attributes = (ElementNameAttribute[])value.GetType().GetField(value.ToString()).GetCustomAttributes(typeof(ElementNameAttribute), false);

                return attributes.Length > 0 ? attributes[0].Name : value.ToString();
            }
            catch
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Wyciąga atrybut z enum ZTPName
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static string GetZTPName(this System.Enum value)
        {
            try
            {
                ZTPNameAttribute[] attributes = (ZTPNameAttribute[])value.GetType().GetField(value.ToString()).GetCustomAttributes(typeof(ZTPNameAttribute), false);

                return attributes.Length > 0 ? attributes[0].Name : value.ToString();
            }
            catch
            {
                return string.Empty;
            }
        }
    }
}

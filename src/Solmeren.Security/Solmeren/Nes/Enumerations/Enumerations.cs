/*
 * Enums whose members map to fixed texts: an XmlEnum value, which XmlSerializer writes in place of
 * the member name, or a Description text for display. The static class gives DocumentClassType and
 * ContactType members as text by passing them to the shared GetDescription helper. Most enums have
 * a single member, so each of them serializes to one fixed value.
 */
using System.ComponentModel;
using System.Xml.Serialization;

namespace Solmeren.Nes.Enumerations
{
    public enum LanguageCode
    {
        [XmlEnum("pol"), Description("polski")]
        pol
    }

    /// <summary>The events a metadata date stands for: publication, the act's date and the last modification.</summary>
    public enum EventDateType
    {
        [XmlEnum("opublikowany")]
        ARC_P,
        [XmlEnum("dostepnyPo")]
        ARC_D,
        [XmlEnum("zmodyfikowany")]
        ARC_R
    }

    public enum AccessType
    {
        [XmlEnum("wszystko")]
        public_no_restriction
    }

    public enum AccessDateType
    {
        [XmlEnum("od")]
        date_of_creation
    }

    /// <summary>
    /// This enum and ContactType carry Description instead of XmlEnum, so XmlSerializer would still
    /// write the member names; their texts come through the extension methods below.
    /// </summary>
    public enum DocumentClassType
    {
        [Description("tekst")]
        administrative
    }

    public enum InstitutionIdType
    {
        [XmlEnum("NIP")]
        TAX_ID,
        [XmlEnum("REGON")]
        registration_number_in_the_National_Official_Register_of_the_Economy
    }

    public enum ContactType
    {
        [Description("email")]
        email,
        [Description("faks")]
        fax,
        [Description("telefon")]
        telephone
    }

    public enum CountryCodeType
    {
        [XmlEnum("PL")]
        PL
    }

    public enum RelationType
    {
        [XmlEnum("odnosiSieDo")]
        references,
        [XmlEnum("maZrodlo")]
        base_of_creation
    }

    public enum ArchivalCategoryType
    {
        [XmlEnum("A")]
        A
    }
}

namespace Solmeren.Nes
{
    using Solmeren.Nes.Enumerations;

    public static class EnumerationsExtensions
    {
        /// <summary>
        /// Both methods only forward to the shared helper, so adding a member without a Description
        /// attribute affects these calls alone and not XML serialization.
        /// </summary>
        public static string GetDocumentClassType(this DocumentClassType value)
        {
            return CommonShared.Extensions.EnumExtensions.GetDescription(value);
        }

        public static string GetContactType(this ContactType value)
        {
            return CommonShared.Extensions.EnumExtensions.GetDescription(value);
        }
    }
}

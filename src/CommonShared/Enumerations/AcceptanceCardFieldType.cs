/*
 * Field kinds, each with a Polish label in its Description attribute. Values are implicit, 0 for
 * Int through 6 for Keywords, so reordering members changes any stored number.
 */
using System;
using CommonShared.Consts;

namespace CommonShared.Enumerations
{
    using System.ComponentModel;

    using CommonShared.Attributes;

    public enum AcceptanceCardFieldType
    {
        [Description("Liczba")]
        Int,

        [Description("Tekst")]
        String,

        [Description("Pole wyboru")]
        Bool,

        [Description("Data")]
        Date,

        [Description("Lista wyboru")]
        Select,

        [Description("Użytkownik")]
        User,

        [Description("Hasła skorowidza")]
        Keywords
    }
}

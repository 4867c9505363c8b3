/*
 * Maps LegalActType values to the Polish wording used in titles of amending acts, and maps free
 * text back to a LegalActType. The getters read AmendmentAttribute or GenetiveNameAttribute from
 * the enum member by reflection. GetLegalActTypeByAttributeValue compares the input against those
 * names and against the display, category and accusative names from EnumExtensions.
 * GetAmendmentTitleStartText uses the gender from GetLegalActTypeGenderKind to choose an opening
 * phrase, then adds the accusative or genitive name.
 */
using CommonShared.Attributes;
using CommonShared.Enumerations;
using System;
using System.Linq;

namespace CommonShared.Extensions
{
    /// <summary>
    /// Publiczne metody rozszerzające dla enumeratora LegalActType
    /// </summary>
    public static class LegalActTypeExtensions
    {
        /// <summary>
        /// Rozszerzenie zwraca w dopełniaczu nazwę aktu prawnego 
        /// </summary>
        /// <param name="value">Enum</param>
        /// <returns>Zwraca w dopełniaczu nazwę aktu prawnego </returns>
        public static string GetGenetiveNameValue(this LegalActType value)
        {
            try
            {
                // Looks up the field named after the enum value and takes the first
                // GenetiveNameAttribute on it. For a value that is not a single named member,
                // GetField returns null. The exception that follows lands in the catch, which
                // yields an empty string.
                GenetiveNameAttribute[] attributes = (GenetiveNameAttribute[])value.GetType().GetField(value.ToString()).GetCustomAttributes(typeof(GenetiveNameAttribute), false);
                return attributes.Length > 0 ? attributes[0].Name : string.Empty;
            }
            catch
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Rozszerzenie zwraca miejcownik nazwy wykonanej odpowiednio czynności w zebraniu wiążącym
        /// </summary>
        /// <param name="value">Enum</param>
        /// <returns>Odpowiednio czynności w zebraniu wiążącym(kryst)</returns>
        public static string GetAmendmentBindingFrom(this Enum value)
        {
            try
            {
                // Unlike GetGenetiveNameValue, a member with no AmendmentAttribute yields its own
                // identifier through value.ToString(). A failed lookup still yields an empty
                // string. The getters that follow use the same pattern.
                AmendmentAttribute[] attributes = (AmendmentAttribute[])value.GetType().GetField(value.ToString()).GetCustomAttributes(typeof(AmendmentAttribute), false);
                // AmendmentAttribute's constructors never assign BindingFrom, so an attribute that
                // does not set it yields null here, not an empty string.
                return attributes.Length > 0 ? attributes[0].BindingFrom : value.ToString();
            }
            catch
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Rozszerzenie zwraca opis w przypadku wielu przepisów zmieniających
        /// </summary>
        /// <param name="value">Enum</param>
        /// <returns>Zwraca opis w przypadku wielu przepisów zmieniających</returns>
        public static string GetAmendmentMultipleFootnotesText(this Enum value)
        {
            try
            {
                AmendmentAttribute[] attributes = (AmendmentAttribute[])value.GetType().GetField(value.ToString()).GetCustomAttributes(typeof(AmendmentAttribute), false);
                // MultipleFootnotesText is also left unassigned by AmendmentAttribute's
                // constructors, so an attribute that omits it yields null.
                return attributes.Length > 0 ? attributes[0].MultipleFootnotesText : value.ToString();
            }
            catch
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Rozszerzenie zwraca odmienioną nazwę czynności wykonanej w zebraniu wiążącym
        /// </summary>
        /// <param name="value">Enum</param>
        /// <returns>Zwraca odmienioną nazwę czynności wykonanej w zebraniu wiążącym</returns>
        public static string GetAmendmentAblativeName(this Enum value)
        {
            try
            {
                AmendmentAttribute[] attributes = (AmendmentAttribute[])value.GetType().GetField(value.ToString()).GetCustomAttributes(typeof(AmendmentAttribute), false);
                // AblativeName is likewise left unassigned by the attribute's constructors, so the
                // result can be null when the attribute exists.
                return attributes.Length > 0 ? attributes[0].AblativeName : value.ToString();
            }
            catch
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Rozszerzenie zwraca nazwę w lm
        /// </summary>
        /// <param name="value">Enum</param>
        /// <returns>Zwraca nazwę w lm</returns>
        public static string GetAmendmentPluralName(this Enum value)
        {
            try
            {
                AmendmentAttribute[] attributes = (AmendmentAttribute[])value.GetType().GetField(value.ToString()).GetCustomAttributes(typeof(AmendmentAttribute), false);
                // The default AmendmentAttribute constructor sets PluralName to an empty string,
                // so an attribute that omits it yields empty, not null.
                return attributes.Length > 0 ? attributes[0].PluralName : value.ToString();
            }
            catch
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Rozszerzenie zwraca nazwę elementu
        /// </summary>
        /// <param name="value">Enum</param>
        /// <returns>Zwraca nazwę elementu</returns>
        public static string GetAmendmentElementName(this Enum value)
        {
            try
            {
                AmendmentAttribute[] attributes = (AmendmentAttribute[])value.GetType().GetField(value.ToString()).GetCustomAttributes(typeof(AmendmentAttribute), false);
                // Name comes from the attribute's single-argument constructor and is empty
                // otherwise.
                return attributes.Length > 0 ? attributes[0].Name : value.ToString();
            }
            catch
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Zwraca typ aktu prawnego dopasowanego do przekazanego argumentu
        /// </summary>
        /// <param name="typeString">Wartość typu</param>
        /// <returns>Typ aktu prawnego</returns>
        public static LegalActType GetLegalActTypeByAttributeValue(this string typeString)
        {
            // Members are tried in declaration order and the first match wins. This includes a
            // match found only after diacritic folding, so a later member that would match exactly
            // is never reached.
            var values = Enum.GetValues(typeof(LegalActType)).Cast<LegalActType>();
            // The input is lower-cased, then stripped of spaces, of the two-character sequence
            // backslash-n, of non-breaking spaces and of vertical tabs. typeString must not be
            // null, because nothing here catches the failure of ToLower.
            string value = typeString.ToLower().Replace(" ", "").Replace("\\n", "").Replace("\u00A0", "").Replace("\v", "");

            foreach (var item in values)
            {
                // Each candidate name is only lower-cased and stripped of spaces, without the
                // other removals applied to the input. When a member has no AmendmentAttribute,
                // the three amendment names fall back to the member identifier, so the identifier
                // itself also matches.
                string nameValue = EnumExtensions.GetDisplayName(item).ToLower().Replace(" ", "");
                string categoryValue = EnumExtensions.GetCategory(item).ToLower().Replace(" ", "");
                string accusativeValue = EnumExtensions.GetAccusativeName(value: item).ToLower().Replace(" ", "");

                string amendmentElementName = GetAmendmentElementName(item).ToLower().Replace(" ", "");
                string amendmentPluralName = GetAmendmentPluralName(item).ToLower().Replace(" ", "");
                string amendmentAblativeName = GetAmendmentAblativeName(item).ToLower().Replace(" ", "");

                if (nameValue == value || value == categoryValue || value == accusativeValue
                    || value == amendmentElementName || value == amendmentPluralName || value == amendmentAblativeName)
                {
                    return item;
                }
                else
                {
                    // The fallback passes fold one diacritic at a time on both sides: ę to e, then
                    // ł to l, then ą to a. For example, the input "rozporzadzenie" against
                    // "rozporządzenie" fails the exact test and matches in the third pass. Text
                    // that differs by two different diacritics matches in none of the passes.
                    string tmp = value.Replace("ę", "e");
                    if ((nameValue.Replace("ę", "e") == tmp || tmp == categoryValue.Replace("ę", "e") || tmp == accusativeValue.Replace("ę", "e")
                        || tmp == amendmentElementName.Replace("ę", "e") || tmp == amendmentPluralName.Replace("ę", "e") || tmp == amendmentAblativeName.Replace("ę", "e")))
                    {
                        return item;
                    }

                    tmp = value.Replace("ł", "l");

                    if ((nameValue.Replace("ł", "l") == tmp || tmp == categoryValue.Replace("ł", "l") || tmp == accusativeValue.Replace("ł", "l")
                        || tmp == amendmentElementName.Replace("ł", "l") || tmp == amendmentPluralName.Replace("ł", "l") || tmp == amendmentAblativeName.Replace("ł", "l")))
                    {
                        return item;
                    }

                    tmp = value.Replace("ą", "a");

                    if ((nameValue.Replace("ą", "a") == tmp || tmp == categoryValue.Replace("ą", "a") || tmp == accusativeValue.Replace("ą", "a")
                        || tmp == amendmentElementName.Replace("ą", "a") || tmp == amendmentPluralName.Replace("ą", "a") || tmp == amendmentAblativeName.Replace("ą", "a")))
                    {
                        return item;
                    }
                }
            }

            // Returned when no member matches by any name in any pass.
            return LegalActType.nieokreslony;
        }

        /// <summary>
        /// Zwraca enumerator przypisany do rodzaju aktu prawnego
        /// </summary>
        /// <param name="type">Rodzaj aktu prawnego</param>
        /// <returns>Rodzaj rodzaju aktu prawnego wyliczony przez enum</returns>
        public static LegalActTypeGenderKind GetLegalActTypeGenderKind(this LegalActType type)
        {
            // Sorts types by the grammatical gender of their Polish name into Male or Indefinite,
            // with Female for every member not listed. GetAmendmentTitleStartText pairs Indefinite
            // with the participle ending in -e.
            switch (type)
            {
                case LegalActType.komunikat:
                case LegalActType.wyrok:
                case LegalActType.aneks:
                case LegalActType.statut:
                case LegalActType.protokol:
                case LegalActType.rozkaz:
                case LegalActType.regulamin:
                case LegalActType.komentarz:
                case LegalActType.apel:
                case LegalActType.dekret:
                case LegalActType.dokument:
                case LegalActType.plan:
                case LegalActType.raport:
                case LegalActType.traktat:
                case LegalActType.uklad:
                case LegalActType.wykaz:
                case LegalActType.Przewodnik:
                case LegalActType.list_intencyjny:
                case LegalActType.tekst_ujednolicony:
                case LegalActType.wniosek:
                    {
                        return LegalActTypeGenderKind.Male;
                    }
                case LegalActType.rozporzadzenie:
                case LegalActType.zarzadzenie:
                case LegalActType.oswiadczenie:
                case LegalActType.postanowienie:
                case LegalActType.porozumienie:
                case LegalActType.ogloszenie:
                case LegalActType.obwieszczenie:
                case LegalActType.sprawozdanie:
                case LegalActType.porozumienie_miedzygminne:
                case LegalActType.rozstrzygniecie_nadzorcze:
                case LegalActType.zarzadzenie_wewnetrzne:
                case LegalActType.porozumienie_komunalne:
                case LegalActType.zestawienie:
                case LegalActType.zawiadomienie:
                case LegalActType.orzeczenie:
                case LegalActType.sprostowanie:
                case LegalActType.stanowisko:
                case LegalActType.wyjasnienie:
                case LegalActType.zalecenie:
                case LegalActType.rozporzadzenie_porzadkowe:
                case LegalActType.zarzadzenie_porzadkowe:
                case LegalActType.upowaznienie:
                case LegalActType.WskazanieNadzorcze:
                case LegalActType.ZawiadomienieOWszczeciuPostepowania:
                case LegalActType.pelnomocnictwo:
                case LegalActType.pelnomocnictwo_ogolne:
                case LegalActType.zarzadzenie_zastepcze:
                case LegalActType.polecenie:
                case LegalActType.powierzenie:
                    {
                        return LegalActTypeGenderKind.Indefinite;
                    }
                default:
                    return LegalActTypeGenderKind.Female;
            }
        }

        /// <summary>
        /// Zwraca odpowiedni tekst wstępu do tytułu ustawy zmieniającej akt prawny
        /// </summary>
        /// <param name="type">Typ aktu prawnego</param>
        /// <param name="startTextType">Typ wstępu do tytułu ustawy zmieniającej</param>
        /// <returns>Odpowiedni wstęp do tytułu ustawy zmieniającej</returns>
        public static string GetAmendmentTitleStartText(this LegalActType type, AmendmentTitleStartTextType startTextType = AmendmentTitleStartTextType.Default)
        {
            // The result is built as phrase, then name, then a trailing space. Gender changes only
            // the participle used with Default. Law and Invalid1 give the same phrase for every
            // gender.
            string retVal = string.Empty;

            // A start type that no inner switch handles adds no phrase, so the result is just the
            // genitive name and a space.
            switch (GetLegalActTypeGenderKind(type))
            {
                case LegalActTypeGenderKind.Male:
                    {
                        switch (startTextType)
                        {
                            case AmendmentTitleStartTextType.Default:
                                retVal += "zmieniający ";
                                break;
                            case AmendmentTitleStartTextType.Law:
                                retVal += "o zmianie ";
                                break;
                            case AmendmentTitleStartTextType.Invalid1:
                                // Like the other phrases this one ends with a space, so it stays
                                // apart from the appended genitive name.
                                retVal += "w sprawie zmiany ";
                                break;
                        }
                    }
                    break;
                case LegalActTypeGenderKind.Female:
                    {
                        switch (startTextType)
                        {
                            case AmendmentTitleStartTextType.Default:
                                retVal += "zmieniająca ";
                                break;
                            case AmendmentTitleStartTextType.Law:
                                retVal += "o zmianie ";
                                break;
                            case AmendmentTitleStartTextType.Invalid1:
                                retVal += "w sprawie zmiany ";
                                break;
                        }
                    }
                    break;
                case LegalActTypeGenderKind.Indefinite:
                    {
                        switch (startTextType)
                        {
                            case AmendmentTitleStartTextType.Default:
                                retVal += "zmieniające ";
                                break;
                            case AmendmentTitleStartTextType.Law:
                                retVal += "o zmianie ";
                                break;
                            case AmendmentTitleStartTextType.Invalid1:
                                retVal += "w sprawie zmiany ";
                                break;
                        }
                    }
                    break;
            }

            // Default pairs the participle with the accusative name. Every other start type pairs
            // its prepositional phrase with the genitive name. For example, Law on a Female type
            // gives "o zmianie ", then the genitive name, then a space.
            if (startTextType == AmendmentTitleStartTextType.Default)
            {
                retVal += type.GetAccusativeName();
            }
            else
            {
                retVal += type.GetGenetiveNameValue();
            }


            // The result always ends with a space, even when the added name is empty.
            retVal += " ";

            return retVal;
        }
    }
}

/*
 * Defines an attribute that carries one Voivodeship value and turns it into three strings: a
 * database name, a seat city and a region name. Each string comes from its own switch over the
 * stored value, with no shared state besides that one property. The three switches cover the same
 * sixteen members, but they differ in what an unmatched value yields. No call order is needed: any
 * property can be read at any time after construction.
 */
using System;


namespace Solmeren.Common.Attributes
{
    /// <summary>
    /// With only the target list given, AllowMultiple keeps its default of false, so one element
    /// can carry at most one such attribute.
    /// </summary>
    [System.AttributeUsage(System.AttributeTargets.All)]
    public class VoivodeshipAttribute : System.Attribute
    {
        /// <summary>
        /// The setter is public, so in attribute syntax a named argument such as Voivodeship = X is
        /// applied after the constructor and overrides its positional value. All three derived
        /// names then follow the overriding value.
        /// </summary>
        public CommonShared.Enumerations.Voivodeship Voivodeship { get; set; }

        /// <summary>
        /// Maps the office to its database name; an enum value not listed here yields an empty
        /// string, not an error.
        /// </summary>
        public string DatabaseName
        {
            // The result depends only on Voivodeship, so two attributes for the same office always
            // give equal names, and the getter never throws.
            get
            {
                // Starts empty so any unlisted value falls through to an empty name.
                string dbName = string.Empty;
                // An integer cast to the enum that matches no case skips the whole switch. For
                // example, (Voivodeship)99 leaves dbName as the empty string it started with.
                switch (Voivodeship)
                {
                    // The sixteen names share one prefix but each has a different suffix, so no
                    // two members map to the same database. Adding a case with a reused suffix
                    // would send two offices to one database.
                    case CommonShared.Enumerations.Voivodeship.DOLNOSLASKIE:
                        dbName = "epoczta3_duw";
                        break;
                    case CommonShared.Enumerations.Voivodeship.KUJAWSKO_POMORSKIE:
                        dbName = "epoczta3_kuw";
                        break;
                    case CommonShared.Enumerations.Voivodeship.LODZKIE:
                        dbName = "epoczta3_uwl";
                        break;
                    case CommonShared.Enumerations.Voivodeship.LUBELSKIE:
                        dbName = "epoczta3_lub";
                        break;
                    case CommonShared.Enumerations.Voivodeship.LUBUSKIE:
                        dbName = "epoczta3_luw";
                        break;
                    case CommonShared.Enumerations.Voivodeship.MALOPOLSKIE:
                        dbName = "epoczta3_uwm";
                        break;
                    case CommonShared.Enumerations.Voivodeship.MAZOWIECKIE:
                        dbName = "epoczta3_muw";
                        break;
                    case CommonShared.Enumerations.Voivodeship.OPOLSKIE:
                        dbName = "epoczta3_ouw";
                        break;
                    case CommonShared.Enumerations.Voivodeship.PODKARPACKIE:
                        dbName = "epoczta3_puw";
                        break;
                    case CommonShared.Enumerations.Voivodeship.PODLASKIE:
                        dbName = "epoczta3_uwb";
                        break;
                    case CommonShared.Enumerations.Voivodeship.POMORSKIE:
                        dbName = "epoczta3_uwp";
                        break;
                    case CommonShared.Enumerations.Voivodeship.SLASKIE:
                        dbName = "epoczta3_uwk";
                        break;
                    case CommonShared.Enumerations.Voivodeship.SWIETOKRZYSKIE:
                        dbName = "epoczta3_suw";
                        break;
                    case CommonShared.Enumerations.Voivodeship.WARMINSKO_MAZURSKIE:
                        dbName = "epoczta3_uwo";
                        break;
                    case CommonShared.Enumerations.Voivodeship.WIELKOPOLSKIE:
                        dbName = "epoczta3_uww";
                        break;
                    case CommonShared.Enumerations.Voivodeship.ZACHODNIOPOMORSKIE:
                        dbName = "epoczta3_zuw";
                        break;
                }

                // Callers that open a connection with this value get an empty database name for an
                // unmatched office, not an exception, so they need their own check.
                return dbName;
            }
        }

        /// <summary>
        /// Seat city of the office; unlike DatabaseName, an unlisted value falls back to Warszawa
        /// instead of an empty string.
        /// </summary>
        public string City
        {
            get
            {
                // Every path below assigns city, including the default, so this empty start value
                // is never returned.
                string city = string.Empty;
                switch (Voivodeship)
                {
                    // The cases follow the same order as in DatabaseName, which makes the two
                    // switches easy to compare line by line.
                    case CommonShared.Enumerations.Voivodeship.DOLNOSLASKIE:
                        city = "Wrocław";
                        break;
                    case CommonShared.Enumerations.Voivodeship.KUJAWSKO_POMORSKIE:
                        city = "Bydgoszcz";
                        break;
                    case CommonShared.Enumerations.Voivodeship.LODZKIE:
                        city = "Łódź";
                        break;
                    case CommonShared.Enumerations.Voivodeship.LUBELSKIE:
                        city = "Lublin";
                        break;
                    case CommonShared.Enumerations.Voivodeship.LUBUSKIE:
                        city = "Gorzów Wielkopolski";
                        break;
                    case CommonShared.Enumerations.Voivodeship.MALOPOLSKIE:
                        city = "Kraków";
                        break;
                    case CommonShared.Enumerations.Voivodeship.MAZOWIECKIE:
                        city = "Warszawa";
                        break;
                    case CommonShared.Enumerations.Voivodeship.OPOLSKIE:
                        city = "Opole";
                        break;
                    case CommonShared.Enumerations.Voivodeship.PODKARPACKIE:
                        city = "Rzeszów";
                        break;
                    case CommonShared.Enumerations.Voivodeship.PODLASKIE:
                        city = "Białystok";
                        break;
                    case CommonShared.Enumerations.Voivodeship.POMORSKIE:
                        city = "Gdańsk";
                        break;
                    case CommonShared.Enumerations.Voivodeship.SLASKIE:
                        city = "Katowice";
                        break;
                    case CommonShared.Enumerations.Voivodeship.SWIETOKRZYSKIE:
                        city = "Kielce";
                        break;
                    case CommonShared.Enumerations.Voivodeship.WARMINSKO_MAZURSKIE:
                        city = "Olsztyn";
                        break;
                    case CommonShared.Enumerations.Voivodeship.WIELKOPOLSKIE:
                        city = "Poznań";
                        break;
                    case CommonShared.Enumerations.Voivodeship.ZACHODNIOPOMORSKIE:
                        city = "Szczecin";
                        break;
                    // Default keeps the capital as seat for any value not matched above, so
                    // callers never receive an empty city.
                    default:
                        // Warszawa is also the result for MAZOWIECKIE, so an unknown value and
                        // MAZOWIECKIE give the same city. Only DatabaseName or StateName can tell
                        // them apart: (Voivodeship)99 gives an empty string there, while
                        // MAZOWIECKIE gives a non-empty one.
                        city = "Warszawa";
                        break;
                }

                return city;
            }
        }

        /// <summary>
        /// Region adjective for the office; cases are listed in a different order from the other
        /// switches, so when adding a value check all three.
        /// </summary>
        public string StateName
        {
            get
            {
                // Left unassigned on purpose: definite assignment makes every path through the
                // switch set it. Without the default branch the code would not compile.
                string stateName;
                switch (Voivodeship)
                {
                    case CommonShared.Enumerations.Voivodeship.PODLASKIE:
                        stateName = "Podlaski";
                        break;
                    case CommonShared.Enumerations.Voivodeship.KUJAWSKO_POMORSKIE:
                        // Two-part names here use a space between the parts, the same as the
                        // WARMINSKO_MAZURSKIE case, so a caller comparing against a hyphenated
                        // form will not match.
                        stateName = "Kujawsko Pomorski";
                        break;
                    case CommonShared.Enumerations.Voivodeship.DOLNOSLASKIE:
                        stateName = "Dolnośląski";
                        break;
                    case CommonShared.Enumerations.Voivodeship.LODZKIE:
                        stateName = "Łódźki";
                        break;
                    case CommonShared.Enumerations.Voivodeship.LUBUSKIE:
                        stateName = "Lubuski";
                        break;
                    case CommonShared.Enumerations.Voivodeship.POMORSKIE:
                        stateName = "Pomorski";
                        break;
                    case CommonShared.Enumerations.Voivodeship.MALOPOLSKIE:
                        stateName = "Małopolski";
                        break;
                    case CommonShared.Enumerations.Voivodeship.LUBELSKIE:
                        stateName = "Lubelski";
                        break;
                    case CommonShared.Enumerations.Voivodeship.WARMINSKO_MAZURSKIE:
                        stateName = "Warmiński Mazurski";
                        break;
                    case CommonShared.Enumerations.Voivodeship.OPOLSKIE:
                        stateName = "Opolski";
                        break;
                    case CommonShared.Enumerations.Voivodeship.WIELKOPOLSKIE:
                        stateName = "Wielkopolski";
                        break;
                    case CommonShared.Enumerations.Voivodeship.PODKARPACKIE:
                        stateName = "Podkarpacki";
                        break;
                    case CommonShared.Enumerations.Voivodeship.SLASKIE:
                        stateName = "Śląski";
                        break;
                    case CommonShared.Enumerations.Voivodeship.SWIETOKRZYSKIE:
                        stateName = "Świętokrzyski";
                        break;
                    case CommonShared.Enumerations.Voivodeship.MAZOWIECKIE:
                        stateName = "Mazowiecki";
                        break;
                    case CommonShared.Enumerations.Voivodeship.ZACHODNIOPOMORSKIE:
                        stateName = "Zachodniopomorski";
                        break;
                    // Unlisted values give an empty region name, matching DatabaseName rather than
                    // City.
                    default:
                        // For an unmatched value the text is empty, so a caller that puts it into
                        // a sentence gets a blank where the region should be.
                        stateName = string.Empty;
                        break;
                }


                // Reached on every path, because each case and the default assign stateName before
                // breaking.
                return stateName;
            }
        }

        /// <summary>
        /// The office is fixed at construction; the three name properties are recomputed from it on
        /// each read.
        /// </summary>
        public VoivodeshipAttribute(CommonShared.Enumerations.Voivodeship voivodeship)
        {
            // Assigned through the property, so the value can be replaced later, as with the
            // named-argument override noted on the property.
            Voivodeship = voivodeship;
        }
    }
}

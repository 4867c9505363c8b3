using System;


namespace Solmeren.Common.Attributes
{
    [System.AttributeUsage(System.AttributeTargets.All)]
    public class VoivodeshipAttribute : System.Attribute
    {
        public CommonShared.Enumerations.Voivodeship Voivodeship { get; set; }

        /// <summary>
        /// Maps the office to its database name; an enum value not listed here yields an empty
        /// string, not an error.
        /// </summary>
        public string DatabaseName
        {
            get
            {
                // Starts empty so any unlisted value falls through to an empty name.
                string dbName = string.Empty;
                switch (Voivodeship)
                {
                    case CommonShared.Enumerations.Voivodeship.DUW:
                        dbName = "epoczta3_duw";
                        break;
                    case CommonShared.Enumerations.Voivodeship.KUW:
                        dbName = "epoczta3_kuw";
                        break;
                    case CommonShared.Enumerations.Voivodeship.UWL:
                        dbName = "epoczta3_uwl";
                        break;
                    case CommonShared.Enumerations.Voivodeship.LUB:
                        dbName = "epoczta3_lub";
                        break;
                    case CommonShared.Enumerations.Voivodeship.LUW:
                        dbName = "epoczta3_luw";
                        break;
                    case CommonShared.Enumerations.Voivodeship.UWM:
                        dbName = "epoczta3_uwm";
                        break;
                    case CommonShared.Enumerations.Voivodeship.MUW:
                        dbName = "epoczta3_muw";
                        break;
                    case CommonShared.Enumerations.Voivodeship.OUW:
                        dbName = "epoczta3_ouw";
                        break;
                    case CommonShared.Enumerations.Voivodeship.PUW:
                        dbName = "epoczta3_puw";
                        break;
                    case CommonShared.Enumerations.Voivodeship.UWB:
                        dbName = "epoczta3_uwb";
                        break;
                    case CommonShared.Enumerations.Voivodeship.UWP:
                        dbName = "epoczta3_uwp";
                        break;
                    case CommonShared.Enumerations.Voivodeship.UWK:
                        dbName = "epoczta3_uwk";
                        break;
                    case CommonShared.Enumerations.Voivodeship.SUW:
                        dbName = "epoczta3_suw";
                        break;
                    case CommonShared.Enumerations.Voivodeship.UWO:
                        dbName = "epoczta3_uwo";
                        break;
                    case CommonShared.Enumerations.Voivodeship.UWW:
                        dbName = "epoczta3_uww";
                        break;
                    case CommonShared.Enumerations.Voivodeship.ZUW:
                        dbName = "epoczta3_zuw";
                        break;
                }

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
                string city = string.Empty;
                switch (Voivodeship)
                {
                    case CommonShared.Enumerations.Voivodeship.DUW:
                        city = "Wrocław";
                        break;
                    case CommonShared.Enumerations.Voivodeship.KUW:
                        city = "Bydgoszcz";
                        break;
                    case CommonShared.Enumerations.Voivodeship.UWL:
                        city = "Łódź";
                        break;
                    case CommonShared.Enumerations.Voivodeship.LUB:
                        city = "Lublin";
                        break;
                    // LUW maps to Gorzów Wielkopolski, so the seat city cannot be inferred from
                    // the symbol alone.
                    case CommonShared.Enumerations.Voivodeship.LUW:
                        city = "Gorzów Wielkopolski";
                        break;
                    // UWM maps to Kraków and UWO to Olsztyn below, so symbol letters do not follow
                    // city names.
                    case CommonShared.Enumerations.Voivodeship.UWM:
                        city = "Kraków";
                        break;
                    case CommonShared.Enumerations.Voivodeship.MUW:
                        city = "Warszawa";
                        break;
                    case CommonShared.Enumerations.Voivodeship.OUW:
                        city = "Opole";
                        break;
                    case CommonShared.Enumerations.Voivodeship.PUW:
                        city = "Rzeszów";
                        break;
                    case CommonShared.Enumerations.Voivodeship.UWB:
                        city = "Białystok";
                        break;
                    case CommonShared.Enumerations.Voivodeship.UWP:
                        city = "Gdańsk";
                        break;
                    case CommonShared.Enumerations.Voivodeship.UWK:
                        city = "Katowice";
                        break;
                    case CommonShared.Enumerations.Voivodeship.SUW:
                        city = "Kielce";
                        break;
                    case CommonShared.Enumerations.Voivodeship.UWO:
                        city = "Olsztyn";
                        break;
                    case CommonShared.Enumerations.Voivodeship.UWW:
                        city = "Poznań";
                        break;
                    case CommonShared.Enumerations.Voivodeship.ZUW:
                        city = "Szczecin";
                        break;
                    // Default keeps the capital as seat for any value not matched above, so
                    // callers never receive an empty city.
                    default:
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
                string stateName;
                switch (Voivodeship)
                {
                    case CommonShared.Enumerations.Voivodeship.UWB:
                        stateName = "Podlaski";
                        break;
                    case CommonShared.Enumerations.Voivodeship.KUW:
                        stateName = "Kujawsko Pomorski";
                        break;
                    case CommonShared.Enumerations.Voivodeship.DUW:
                        stateName = "Dolnośląski";
                        break;
                    case CommonShared.Enumerations.Voivodeship.UWL:
                        stateName = "Łódźki";
                        break;
                    case CommonShared.Enumerations.Voivodeship.LUW:
                        stateName = "Lubuski";
                        break;
                    case CommonShared.Enumerations.Voivodeship.UWP:
                        stateName = "Pomorski";
                        break;
                    case CommonShared.Enumerations.Voivodeship.UWM:
                        stateName = "Małopolski";
                        break;
                    case CommonShared.Enumerations.Voivodeship.LUB:
                        stateName = "Lubelski";
                        break;
                    // UWO is Warmiński Mazurski here, while UWM above is Małopolski.
                    case CommonShared.Enumerations.Voivodeship.UWO:
                        stateName = "Warmiński Mazurski";
                        break;
                    case CommonShared.Enumerations.Voivodeship.OUW:
                        stateName = "Opolski";
                        break;
                    case CommonShared.Enumerations.Voivodeship.UWW:
                        stateName = "Wielkopolski";
                        break;
                    case CommonShared.Enumerations.Voivodeship.PUW:
                        stateName = "Podkarpacki";
                        break;
                    case CommonShared.Enumerations.Voivodeship.UWK:
                        stateName = "Śląski";
                        break;
                    case CommonShared.Enumerations.Voivodeship.SUW:
                        stateName = "Świętokrzyski";
                        break;
                    case CommonShared.Enumerations.Voivodeship.MUW:
                        stateName = "Mazowiecki";
                        break;
                    case CommonShared.Enumerations.Voivodeship.ZUW:
                        stateName = "Zachodniopomorski";
                        break;
                    // Unlisted values give an empty region name, matching DatabaseName rather than
                    // City.
                    default:
                        stateName = string.Empty;
                        break;
                }


                return stateName;
            }
        }

        /// <summary>
        /// The office is fixed at construction; the three name properties are recomputed from it on
        /// each read.
        /// </summary>
        public VoivodeshipAttribute(CommonShared.Enumerations.Voivodeship voivodeship)
        {
            Voivodeship = voivodeship;
        }
    }
}

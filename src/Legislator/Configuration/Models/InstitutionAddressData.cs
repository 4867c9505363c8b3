using Solmeren.Common;
using Solmeren.Zipx.Package.Properties;
using CommonShared;
using Newtonsoft.Json;
using System;
using System.Drawing.Imaging;
using System.Xml.Linq;

namespace Legislator.Configuration.Models
{
    /// <summary>
    /// Model danych dla adresu instytucji w widoku dla edytora konfiguracji
    /// </summary>
    public class InstitutionAddressData : IConfigFileItem<InstitutionAddressData>
    {
        /// <summary>
        /// Nazwa elementu XML dla modelu danych adresu instytucji
        /// </summary>
        public string ElementName => "Address";

        /// <summary>
        /// Typ adresu instytucji
        /// </summary>
        public InstitutionAddressType AddressType { get; set; }

        /// <summary>
        /// Numer budynku ulicy na adresie instytucji
        /// </summary>
        public string BuildingNumber { get; set; }

        /// <summary>
        /// Kod kraju adresu instytucji
        /// </summary>
        public string CountryCode { get; set; }

        /// <summary>
        /// Numer lokalu na adresie instytucji
        /// </summary>
        public string FlatNumber { get; set; }

        /// <summary>
        /// Poczta na adresie instytucji
        /// </summary>
        public string Post { get; set; }

        /// <summary>
        /// Numer skrytki pocztowej na adresie instytucji
        /// </summary>
        public string PostBoxNumber { get; set; }

        /// <summary>
        /// Symbol ulicy na adresie instytucji
        /// </summary>
        public string StreetSymbol { get; set; }

        /// <summary>
        /// Symbol województwa na adresie instytucji
        /// </summary>
        public string Voivodeship { get; set; }

        /// <summary>
        /// Nazwa ulicy na adresie instytucji
        /// </summary>
        public string Street { get; set; }
        /// <summary>
        /// powiat
        /// </summary>
        public string County { get; set; }
        /// <summary>
        /// Gmina
        /// </summary>
        public string District { get; set; }

        /// <summary>
        /// Kod pocztowy na adresie instytucji
        /// </summary>
        public string PostCode { get; set; }

        /// <summary>
        /// Nazwa miasta na adresie instytucji
        /// </summary>
        public string City { get; set; }

        /// <summary>
        /// Model danych z domyślnymi wartościami dla edytora konfiguracji w Legislatorze
        /// </summary>
        [JsonIgnore]
        public InstitutionAddressData Default => new InstitutionAddressData()
        {
            AddressType = InstitutionAddressType.Correspondence,
            BuildingNumber = string.Empty,
            City = string.Empty,
            County = string.Empty,
            CountryCode = string.Empty,
            District = string.Empty,
            FlatNumber = string.Empty,
            Post = string.Empty,
            PostBoxNumber = string.Empty,
            PostCode = string.Empty,
            Street = string.Empty,
            StreetSymbol = string.Empty,
            Voivodeship = string.Empty
        };

        /// <summary>
        /// Tworzy model danych adresu instytucji z przekazanego elementu XML
        /// </summary>
        /// <param name="e">Element XML z danymi dla adresu instytucji</param>
        public InstitutionAddressData(XElement e = null)
        {
            // Without an element every field stays null and AddressType keeps its enum default.
            if (e.IsNotNull())
            {
                LoadData(e);
            }
        }

        /// <summary>
        /// Metoda zwraca element XML z pełną strukturą modelu danych
        /// </summary>
        public XElement GetData()
        {
            // Null strings are written as empty attributes, so a saved and reloaded address never
            // holds null in these fields when the attributes are present.
            return new XElement(ElementName
                , new XAttribute("AddressType", AddressType)
                , new XAttribute("BuildingNumber", BuildingNumber ?? string.Empty)
                , new XAttribute("CountryCode", CountryCode ?? string.Empty)
                , new XAttribute("FlatNumber", FlatNumber ?? string.Empty)
                , new XAttribute("Post", Post ?? string.Empty)
                , new XAttribute("PostBoxNumber", PostBoxNumber ?? string.Empty)
                , new XAttribute("StreetSymbol", StreetSymbol ?? string.Empty)
                , new XAttribute("Voivodeship", Voivodeship ?? string.Empty)
                , new XAttribute("Street", Street ?? string.Empty)
                , new XAttribute("County", County ?? string.Empty)
                 , new XAttribute("District", District ?? string.Empty)
                , new XAttribute("PostCode", PostCode ?? string.Empty)
                , new XAttribute("City", City ?? string.Empty)
                );
        }

        /// <summary>
        /// Metoda inicjuje dane modelu danych na podstawie danych w elemencie XML
        /// </summary>
        /// <param name="e">Element XML z danymi</param>
        /// <returns>Wskaźnik na dane modelu danych inicjowanego na podstawie przekazanego elementu XML</returns>
        public InstitutionAddressData LoadData(XElement e)
        {
            if (e.IsNotNull() && e.Name.LocalName == ElementName)
            {
                // AddressType is stored by enum name, as XAttribute writes it, and parsed back by
                // name.
                AddressType = e.Attribute("AddressType").Value().GetEnumByName<InstitutionAddressType>();
                BuildingNumber = e.Attribute("BuildingNumber").Value();
                CountryCode = e.Attribute("CountryCode").Value();
                FlatNumber = e.Attribute("FlatNumber").Value();
                Post = e.Attribute("Post").Value();
                PostBoxNumber = e.Attribute("PostBoxNumber").Value();
                StreetSymbol = e.Attribute("StreetSymbol").Value();
                Voivodeship = e.Attribute("Voivodeship").Value();
                Street = e.Attribute("Street").Value();
                County = e.Attribute("County").Value();
                District = e.Attribute("District").Value();
                PostCode = e.Attribute("PostCode").Value();
                City = e.Attribute("City").Value();
            }
            return this;
        }

        /// <summary>
        /// Metoda zwraca nazwę ulicy zawierającą symbol ulicy i numer budynku i lokalu oddzielone znakiem /
        /// </summary>
        /// <returns>Nazwa ulicy zawierająca symbol ulicy i numer budynku i lokalu oddzielone znakiem /</returns>
        public string GetStreetAndNumber()
        {
            var number = "";
            // Building and flat numbers are joined with "/" only when both are present; e.g. "12"
            // and "3" give "12/3 ", while "12" alone gives "12 ".
            if (BuildingNumber.IsNotNullOrEmpty())
            {
                number = BuildingNumber;
            }
            if (number.IsNotNullOrEmpty() && FlatNumber.IsNotNullOrEmpty())
            {
                number += "/";
            }
            if (FlatNumber.IsNotNullOrEmpty())
            {
                number += FlatNumber + " ";
            }
            else
            {
                number += " ";
            }
            // A dot is appended to the street symbol unless it already ends with one; e.g. "ul",
            // "Long" and "12/3 " give "ul. Long 12/3 ". A null StreetSymbol throws here.
            return StreetSymbol + (StreetSymbol.EndsWith(".") ? "" : ".") + " " + Street + " " + number;
        }

        /// <summary>
        /// Metoda zwraca nazwę miasta z kodem pocztowym
        /// </summary>
        /// <returns>Nazwa miasta z kodem pocztowym</returns>
        public string GetCityAndZipCode()
        {
            return PostCode + " " + City;
        }

        /// <summary>
        /// Metoda zamienia obiekt danych adresu na tekst
        /// </summary>
        public override string ToString()
        {
            try
            {
                // The street part already ends with a space, so the whole address reads for
                // example "ul. Long 12/3 00-950 Town".
                return GetStreetAndNumber() + GetCityAndZipCode();
            }
            catch
            {
                // Falls back to the type name when building the text throws, for example on a null
                // street symbol.
                return base.ToString();
            }
        }
    }
}

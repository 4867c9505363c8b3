using System;
using System.Xml.Linq;
using CommonShared;
using Newtonsoft.Json;

namespace Legislator.Configuration.Models
{
    /// <summary>
    /// Model danych dla kontaktu instytucji w widoku dla edytora konfiguracji
    /// </summary>
    public class InstitutionContactData : IConfigFileItem<InstitutionContactData>
    {
        /// <summary>
        /// Numer telefonu kontaktowego instytucji
        /// </summary>
        public string Phone { get; set; }

        /// <summary>
        /// Numer faksu kontaktowego instytucji
        /// </summary>
        public string Fax { get; set; }

        /// <summary>
        /// Email kontaktowy instytucji
        /// </summary>
        public string Email { get; set; }

        /// <summary>
        /// Adres BIP kontaktu instytucji
        /// </summary>
        public string BIP { get; set; }

        /// <summary>
        /// Nazwa elementu XML dla modelu danych kontaktu instytucji
        /// </summary>
        public string ElementName => "Contact";

        /// <summary>
        /// Model danych kontaktu instytucji z domyślnymi wartościami dla edytora konfiguracji w Legislatorze
        /// </summary>
        [JsonIgnore]
        public InstitutionContactData Default => new InstitutionContactData()
        {
            BIP = string.Empty,
            Email = string.Empty,
            Fax = string.Empty,
            Phone = string.Empty,
        };

        /// <summary>
        /// Metoda zwraca element XML z pełną strukturą modelu danych
        /// </summary>
        public XElement GetData()
        {
            // Null values are written as empty attributes, so a saved contact always carries all
            // four attributes.
            return new XElement(ElementName
                , new XAttribute("Phone", Phone ?? string.Empty)
                , new XAttribute("Fax", Fax ?? string.Empty)
                , new XAttribute("Email", Email ?? string.Empty)
                , new XAttribute("BIP", BIP ?? string.Empty));
        }

        /// <summary>
        /// Metoda inicjuje dane modelu danych na podstawie danych w elemencie XML
        /// </summary>
        /// <param name="e">Element XML z danymi</param>
        /// <returns>Wskaźnik na dane modelu danych inicjowanego na podstawie przekazanego elementu XML</returns>
        public InstitutionContactData LoadData(XElement e)
        {
            // Unlike most models here, the element name is not checked, so any non-null element is
            // read as a contact.
            if (e.IsNotNull())
            {
                Phone = e.Attribute("Phone").Value();
                Fax = e.Attribute("Fax").Value();
                Email = e.Attribute("Email").Value();
                BIP = e.Attribute("BIP").Value();
            }
            return this;
        }
    }
}

using System;
using System.Xml.Linq;
using CommonShared;
using Newtonsoft.Json;

namespace Legislator.Configuration.Models
{
    /// <summary>
    /// Model danych dla typu dystryktu w widoku dla edytora konfiguracji
    /// </summary>
    public class DistrictType : IConfigFileItem<DistrictType>
    {
        /// <summary>
        /// Model danych z domyślnymi wartościami dla edytora konfiguracji w Legislatorze
        /// </summary>
        [JsonIgnore]
        public DistrictType Default => new DistrictType
        {
            Description = string.Empty,
            Id = 0,
            Name = string.Empty
        };

        /// <summary>
        /// numer id dystryktu
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// nazwa dystryktu
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// opis dytrystu
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// Nazwa elementu XML dla modelu danych typu dystryktu
        /// </summary>
        public string ElementName => "DistrictType";

        /// <summary>
        /// Metoda zwraca element XML z pełną strukturą modelu danych
        /// </summary>
        public XElement GetData()
        {
            // Id is written as a number and the texts as attributes, with null text saved as
            // empty.
            return new XElement(ElementName
                , new XAttribute("Name", Name ?? string.Empty)
                , new XAttribute("Id", Id)
                , new XAttribute("Description", Description ?? string.Empty)
                );
        }

        /// <summary>
        /// Metoda inicjuje dane modelu danych na podstawie danych w elemencie XML
        /// </summary>
        /// <param name="e">Element XML z danymi</param>
        /// <returns>Wskaźnik na dane modelu danych inicjowanego na podstawie przekazanego elementu XML</returns>
        public DistrictType LoadData(XElement e)
        {
            // The element name is not checked; any non-null element is read, and a missing Id
            // attribute goes through ToInt.
            if (e.IsNotNull())
            {
                Id = e.Attribute("Id").Value().ToInt();
                Name = e.Attribute("Name").Value();
                Description = e.Attribute("Description").Value();
            }
            return this;
        }
    }
}

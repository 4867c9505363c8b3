using System;
using System.Collections.Generic;
using System.Xml.Linq;
using CommonShared;
using Newtonsoft.Json;

namespace Legislator.Configuration.Models
{
    /// <summary>
    /// Model danych kolekcji adresów dla instytucji w widoku dla edytora konfiguracji
    /// </summary>
    public class InstitutionAddressesData : List<InstitutionAddressData>, IConfigFileItem<InstitutionAddressesData>
    {
        /// <summary>
        /// Model danych z domyślnymi wartościami dla edytora konfiguracji w Legislatorze
        /// </summary>
        [JsonIgnore]
        public InstitutionAddressesData Default => new InstitutionAddressesData();

        /// <summary>
        /// Nazwa elementu XML dla modelu danych
        /// </summary>
        public string ElementName => "Addresses";

        /// <summary>
        /// Metoda zwraca elementy XML z danymi opcji z tego modelu danych
        /// </summary>
        /// <returns>Element XML z danymi opcji z tego modelu danych</returns>
        public XElement GetData()
        {
            // Addresses are written in list order, which GetDefaultAddress relies on when there is
            // no General address.
            var root = new XElement(ElementName);
            this.ForEach(x => root.Add(x.GetData()));
            return root;
        }

        /// <summary>
        /// Metoda inicjuje model danych na podstawie danych z elementu i jego potomnych elementów XML
        /// </summary>
        /// <param name="e">Element XML, na podstawie którego ma być załadowany model danych</param>
        /// <returns>Wskaźnik na model danych, który został załadowany danymi z elementu XML</returns>
        public InstitutionAddressesData LoadData(XElement e)
        {
            if (e.IsNotNull() && e.Name.LocalName == ElementName)
            {
                // Each child element becomes an address, and a child with another name adds an
                // address that has no loaded values.
                foreach (var sub in e.Elements())
                {
                    this.Add(new InstitutionAddressData(sub));
                }
            }
            return this;
        }
    }
}

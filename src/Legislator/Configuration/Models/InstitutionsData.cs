using System;
using Solmeren.Common;
using Solmeren.Zipx.Package.Properties;
using CommonShared;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Drawing.Imaging;
using System.Linq;
using System.Xml.Linq;

namespace Legislator.Configuration.Models
{
    /// <summary>
    /// Model opcji konfiguracyjnych dla edytora konfiguracji
    /// </summary>
    public class InstitutionsData : List<InstitutionData>, IConfigFileItem<InstitutionsData>
    {
        /// <summary>
        /// Model danych z domyślnymi wartościami dla edytora konfiguracji w Legislatorze
        /// </summary>
        [JsonIgnore]
        public InstitutionsData Default => new InstitutionsData();

        /// <summary>
        /// Nazwa elementu XML dla modelu danych
        /// </summary>
        public string ElementName => "Institutions";

        /// <summary>
        /// Metoda zwraca elementy XML z danymi opcji z tego modelu danych
        /// </summary>
        /// <returns>Element XML z danymi opcji z tego modelu danych</returns>
        public XElement GetData()
        {
            var root = new XElement(ElementName);
            // Institutions are written in list order and read back in the same order, which
            // decides which one GetDefault picks when none is marked main.
            ForEach(x => root.Add(x.GetData()));
            return root;
        }

        /// <summary>
        /// Metoda inicjuje model danych na podstawie danych z elementu i jego potomnych elementów XML
        /// </summary>
        /// <param name="e">Element XML, na podstawie którego ma być załadowany model danych</param>
        /// <returns>Wskaźnik na model danych, który został załadowany danymi z elementu XML</returns>
        public InstitutionsData LoadData(XElement e)
        {
            if (e.IsNotNull() && e.Name.LocalName == ElementName)
            {
                // Each child becomes an institution through the constructor, which also accepts a
                // null element and loads nothing for a wrong name.
                foreach (var sub in e.Elements())
                {
                    Add(new InstitutionData(sub));
                }
            }
            return this;
        }

        /// <summary>
        /// Metoda zwraca obiekt instytucji o oznaczeniu domyślny
        /// </summary>
        /// <returns>Obiekt instytucji o oznaczeniu domyślny</returns>
        public InstitutionData GetDefault()
        {
            // The first institution with IsMain wins, even if several are marked; without one the
            // first in the list is used.
            InstitutionData data = null;
            if (Count > 0)
            {
                data = this.Where(x => x.IsMain).FirstOrDefault();
                if (data.IsNull())
                {
                    data = this.FirstOrDefault();
                }
            }
            if (data.IsNull())
            {
                // An empty list still returns an institution with empty strings and default parts,
                // never null.
                data = new InstitutionData().Default;
            }
            return data;
        }
    }
}

using Solmeren.Common;
using Solmeren.Zipx.Package.Properties;
using CommonShared;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Imaging;
using System.Xml.Linq;
using UnitTrackingChangeStatus = Solmeren.Zipx.Package.Properties.NotesElements.UnitTrackingChangeStatus;

namespace Legislator.Configuration.Models
{
    /// <summary>
    /// Model danych opcji konfiguracyjnych dla opcji akceptacji
    /// </summary>
    public class AcceptanceTypesData : List<AcceptanceTypeData>, IConfigFileItem<AcceptanceTypesData>
    {
        /// <summary>
        /// Wyłączenie akceptacji
        /// </summary>
        public bool Disabled { get; set; }

        /// <summary>
        /// Nazwa elementu XML dla modelu danych dla akceptacji
        /// </summary>
        public virtual string ElementName => "AcceptanceTypes";

        /// <summary>
        /// Model danych z domyślnymi wartościami dla edytora konfiguracji w Legislatorze
        /// </summary>
        public AcceptanceTypesData Default => new AcceptanceTypesData();

        /// <summary>
        ///  Metoda zwraca element XML z pełną strukturą modelu danych
        /// </summary>
        public XElement GetData()
        {
            // Disabled is written as an attribute of the root and each option as a child element,
            // in list order, which is the order LoadData adds them back.
            var root = new XElement(ElementName);
            root.AddOrUpdateAttribute("Disabled", Disabled);
            foreach (var item in this)
            {
                root.Add(item.GetData());
            }
            return root;
        }

        /// <summary>
        /// Metoda inicjuje dane modelu danych na podstawie danych w elemencie XML
        /// </summary>
        /// <param name="e">Element XML z danymi</param>
        /// <returns>Wskaźnik na dane modelu danych inicjowanego na podstawie przekazanego elementu XML</returns>
        public AcceptanceTypesData LoadData(XElement e)
        {
            // A null element or one with another name leaves the list and Disabled unchanged and
            // returns this instance as it is.
            if (e.IsNotNull() && e.Name.LocalName == ElementName)
            {
                Disabled = e.Attribute("Disabled").Value().ToBool();
                // Every child element is turned into an option whatever its name; a child not
                // named "AcceptanceType" still adds an option with default values.
                foreach (var sub in e.Elements())
                {
                    var item = new AcceptanceTypeData();
                    item.LoadData(sub);
                    // Items are appended, not replaced, so loading twice into one instance
                    // duplicates every option.
                    Add(item);
                }
            }
            return this;
        }
    }

    /// <summary>
    /// Model danych opcji konfiguracyjnych dla opcji akceptacji
    /// </summary>
    public class AcceptanceTypeData : IConfigFileItem<AcceptanceTypeData>
    {
        /// <summary>
        /// Nazwa elementu XML dla modelu danych dla akceptacji
        /// </summary>
        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
        public string ElementName => "AcceptanceType";

        /// <summary>
        /// Model danych z domyślnymi wartościami dla edytora konfiguracji w Legislatorze
        /// </summary>
        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
        public AcceptanceTypeData Default => new AcceptanceTypeData();

        /// <summary>
        /// Rodzaj akceptacji
        /// </summary>
        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
        public UnitTrackingChangeStatus Kind { get; set; }

        /// <summary>
        /// Rodzaj akceptacji jako tekst do wyświetlania w użytkownikowi w edytorze konfiguracji
        /// </summary>
        [DisplayName("Rodzaj")]
        public string KindText
        {
            get
            {
                // Only Accepted and Rejected have display text; any other status shows as an empty
                // string in the editor.
                switch (Kind)
                {
                    case UnitTrackingChangeStatus.Accepted: { return "Akceptacja"; }
                    case UnitTrackingChangeStatus.Rejected: { return "Odrzucenie"; }
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// Nazwa przycisku akceptacji
        /// </summary>
        [DisplayName("Tekst na przycisku")]
        public string Name { get; set; }

        /// <summary>
        /// Opis przycisku
        /// </summary>
        [DisplayName("Opis wyświetlany w podpowiedzi")]
        public string Description { get; set; }

        /// <summary>
        /// Wymagaj podania uzasadnienia akceptacji
        /// </summary>
        [DisplayName("Wymagaj podania uzasadnienia")]
        public bool CauseRequired { get; set; }

        /// <summary>
        /// Metoda zwraca element XML z pełną strukturą modelu danych
        /// </summary>
        public XElement GetData()
        {
            // A null Name is written as an empty attribute, while a null Description drops the
            // Description element, because XElement skips null content.
            return new XElement(ElementName
                , new XAttribute("Kind", Kind)
                , new XAttribute("Name", Name ?? string.Empty)
                , new XAttribute("CauseRequired", CauseRequired)
                , Description.IsNotNull() ? new XElement("Description", Description) : null);
        }

        /// <summary>
        /// Metoda inicjuje dane modelu danych na podstawie danych w elemencie XML
        /// </summary>
        /// <param name="e">Element XML z danymi</param>
        /// <returns>Wskaźnik na dane modelu danych inicjowanego na podstawie przekazanego elementu XML</returns>
        public AcceptanceTypeData LoadData(XElement e)
        {
            if (e.IsNotNull() && e.Name.LocalName == ElementName)
            {
                // Kind is stored by enum name, as written by the XAttribute in GetData, and read
                // back by name.
                Kind = e.Attribute("Kind").Value().GetEnumByName<UnitTrackingChangeStatus>();
                Name = e.Attribute("Name").Value();
                CauseRequired = e.Attribute("CauseRequired").Value().ToBool();
                // When the Description element is absent, the value returned for it is what
                // Description becomes after loading.
                Description = e.Element("Description").Value();
            }
            return this;
        }
    }
}

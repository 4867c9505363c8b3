using Solmeren.Common;
using Solmeren.Zipx.Package.Properties;
using CommonShared;
using Newtonsoft.Json;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Xml.Linq;

namespace Legislator.Configuration.Models
{
    /// <summary>
    /// Model danych dla instytucji w widoku dla edytora konfiguracji
    /// </summary>
    public class InstitutionData : IConfigFileItem<InstitutionData>
    {
        /// <summary>
        /// Nazwa elementu XML dla modelu danych instytucji
        /// </summary>
        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
        public string ElementName => "Institution";

        /// <summary>
        /// Identyfikator id instytucji
        /// </summary>
        [DisplayName("ID"), Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
        public int MineroId { get; set; }

        /// <summary>
        /// Nazwa instytucji
        /// </summary>
        [DisplayName("Nazwa")]
        public string Name { get; set; }

        /// <summary>
        /// Identyfikator regon instytucji
        /// </summary>
        [DisplayName("Regon"), Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
        public string Regon { get; set; }

        /// <summary>
        /// Identyfikator NIP instytucji
        /// </summary>
        [DisplayName("NIP")]
        public string TaxId { get; set; }

        /// <summary>
        /// Oznaczenie czy to instytucja domyślna
        /// </summary>
        [DisplayName("Główna"), Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
        public bool IsMain { get; set; }

        /// <summary>
        /// Email instytucji
        /// </summary>
        [DisplayName("Email")]
        public string Email { get; set; }

        /// <summary>
        /// Logo instytucji
        /// </summary>
        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
        public Image Logo { get; set; }

        /// <summary>
        /// Typ powiatu w jakim znajduje się placówka
        /// </summary>
        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
        public DistrictType DistrictType { get; set; }

        /// <summary>
        /// Adres instytucji
        /// </summary>
        [DisplayName("Adres")]
        public string Address
        {
            get
            {
                // Shows the General address, or the first one when there is no General address,
                // and an empty string when there are no addresses.
                var address = GetDefaultAddress();
                if (address.IsNotNull())
                {
                    return address.ToString();
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// Kolekcja danych adresów dla instytucji
        /// </summary>
        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
        public InstitutionAddressesData Addresses { get; private set; }

        /// <summary>
        /// Dane kontaktowe instytucji
        /// </summary>
        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
        public InstitutionContactData Contact { get; set; }

        /// <summary>
        /// Model instytucji z domyślnymi wartościami dla edytora konfiguracji w Legislatorze
        /// </summary>
        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
        [JsonIgnore]
        public InstitutionData Default => new InstitutionData()
        {
            Addresses = new InstitutionAddressesData().Default,
            Contact = new InstitutionContactData().Default,
            Email = string.Empty,
            IsMain = false,
            Name = string.Empty,
            Regon = string.Empty,
            TaxId = string.Empty,
            MineroId = 0,
            Logo = null,
            DistrictType = new DistrictType().Default,
        };

        /// <summary>
        /// Metoda zwraca podgląd logo instytucji
        /// </summary>
        /// <param name="width">Szerokość podglądu logo instytucji</param>
        /// <param name="height">Wysokość podglądu logo instytucji</param>
        /// <returns>Bitmapa z podglądem logo instytucji</returns>
        public Image GetThumbnailLogo(int width, int height)
        {
            // Without a logo no bitmap is created and the caller gets null; otherwise the caller
            // owns the returned bitmap.
            if (Logo.IsNotNull())
            {
                var outImage = new Bitmap(width, height);
                using (Graphics g = Graphics.FromImage(outImage))
                {
                    g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                    g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                    // The logo is stretched to the given size without keeping its aspect ratio,
                    // for example 200x100 drawn into 50x50.
                    g.FillRectangle(Brushes.Transparent, 0, 0, width, height);
                    g.DrawImage(Logo, 0, 0, width, height);
                }
                return outImage;
            }
            return null;
        }

        /// <summary>
        /// Tworzy model danych instytucji z przekazanego elementu XML
        /// </summary>
        /// <param name="e">Element XML z danymi dla instytucji</param>
        public InstitutionData(XElement e = null)
        {
            // Addresses, Contact and DistrictType are created before loading, because LoadData
            // calls LoadData on these existing objects and GetData calls GetData on them.
            Addresses = new InstitutionAddressesData();
            Contact = new InstitutionContactData();
            DistrictType = new DistrictType().Default;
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
            // The logo element is left out when there is no logo, because GetLogoData returns null
            // and XElement skips null content.
            return new XElement(ElementName
                , new XAttribute("Name", Name ?? string.Empty)
                , new XAttribute("Regon", Regon ?? string.Empty)
                , new XAttribute("TaxId", TaxId ?? string.Empty)
                , new XAttribute("IsMain", IsMain)
                , new XAttribute("Email", Email ?? string.Empty)
                , new XAttribute("ID", MineroId)
                , Addresses.GetData()
                , Contact.GetData()
                , GetLogoData()
                , DistrictType.GetData());
        }

        /// <summary>
        /// Metoda inicjuje dane modelu danych na podstawie danych w elemencie XML
        /// </summary>
        /// <param name="e">Element XML z danymi</param>
        /// <returns>Wskaźnik na dane modelu danych inicjowanego na podstawie przekazanego elementu XML</returns>
        public InstitutionData LoadData(XElement e)
        {
            if (e.IsNotNull() && e.Name.LocalName == ElementName)
            {
                Name = e.Attribute("Name").Value();
                Regon = e.Attribute("Regon").Value();
                TaxId = e.Attribute("TaxId").Value();
                IsMain = e.Attribute("IsMain").Value().ToBool();
                Email = e.Attribute("Email").Value();
                MineroId = e.Attribute("ID").Value().ToInt();
                // Addresses are appended to the current list, so loading into an instance that
                // already holds addresses keeps the old ones too.
                Addresses.LoadData(e.Element(Addresses.ElementName));
                Contact.LoadData(e.Element(Contact.ElementName));
                // A logo that cannot be decoded is ignored and the previous Logo value stays.
                LoadLogo(e);
                this.DistrictType.LoadData(e.Element(this.DistrictType.ElementName));
            }
            return this;
        }

        /// <summary>
        /// Metoda zwraca obiekt adresu o znacznie domyślny
        /// </summary>
        /// <returns>Obiekt adresu o znacznie domyślny</returns>
        public InstitutionAddressData GetDefaultAddress()
        {
            InstitutionAddressData address = null;
            if (Addresses.Count > 0)
            {
                // A General address is preferred; otherwise the first address in the list is
                // returned, and null when the list is empty.
                address = Addresses.Where(x => x.AddressType == InstitutionAddressType.General).FirstOrDefault();
                if (address.IsNull())
                {
                    address = Addresses.FirstOrDefault();
                }
            }
            return address;
        }

        /// <summary>
        /// Metoda ładuje logo instytucji
        /// </summary>
        /// <param name="e">Element XML z logo instytucji</param>
        private void LoadLogo(XElement e)
        {
            if (e.Element("Logo").IsNotNull())
            {
                try
                {
                    // Any failure while decoding the base64 logo is swallowed by the empty catch.
                    this.Logo = DrawingEx.ImageFromBase64String(e.Element("Logo").Value);
                }
                catch
                { }
            }
        }

        /// <summary>
        /// Metoda zwraca element XML dla modelu danych logo instytucji
        /// </summary>
        /// <returns>Element XML dla modelu danych logo instytucji</returns>
        private XElement GetLogoData()
        {
            if (Logo.IsNotNull())
            {
                // The logo is saved in its own raw format, so reloading gives back the same image
                // type.
                return new XElement("Logo", (DrawingEx.GetBase64String(Logo, Logo.RawFormat)));
            }
            return null;
        }

        /// <summary>
        /// Metoda aktualizuje dane instytucji danymi z kopi wskazanej instytucji
        /// </summary>
        /// <param name="e">Wskaźnik na model danych instytucji</param>
        public void Update(InstitutionData e)
        {
            // The objects are shared with the source, not copied, so later edits through either
            // instance affect both. IsMain is not taken over.
            Addresses = e.Addresses;
            Contact = e.Contact;
            DistrictType = e.DistrictType;
            Email = e.Email;
            Logo = e.Logo;
            Name = e.Name;
            Regon = e.Regon;
            TaxId = e.TaxId;
            MineroId = e.MineroId;
        }
    }
}

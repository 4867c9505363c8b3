/*
 * XAddress converts a postal address between typed properties and one Adres element in the A
 * namespace, and builds instances from two address models. GetXml adds each non-empty property to
 * Adres as a child in a fixed order. It passes the street to XAddressStreet and puts the result in
 * the inherited list L. SetXml reads those children back, overwriting only the properties whose
 * element is present, and returns the same instance. The two Create factories copy fields from a
 * service Address or an InfoPortal AddressModel, and a null source gives an empty address.
 */
namespace Solmeren.OfficeMailbox.Request.Meta
{
    using Services.OfficeMailboxService;
    using System.Collections.Generic;
    using Models.InstitutionsModels;
    using System;
    using System.Xml.Linq;

    /// <summary>
    /// Adres.
    /// </summary>
    public sealed class XAddress : BaseElement, IRequestElement
    {
        /// <summary>
        /// Kod pocztowy.
        /// </summary>
        public string PostalCode { get; set; }

        /// <summary>
        /// Poczta.
        /// </summary>
        public string Post { get; set; }

        /// <summary>
        /// Miejscowość.
        /// </summary>
        public string City { get; set; }

        /// <summary>
        /// Kept as its own element so that GetXml and SetXml hand the Ulica child and its
        /// rodzajUlicy attribute to XAddressStreet rather than treating it as plain text.
        /// </summary>
        public XAddressStreet Street { get; set; }

        /// <summary>
        /// Nr budynku.
        /// </summary>
        public string Building { get; set; }

        /// <summary>
        /// Nr lokalu.
        /// </summary>
        public string Appartment { get; set; }

        /// <summary>
        /// Skrytka pocztowa.
        /// </summary>
        public string POBox { get; set; }

        /// <summary>
        /// Kraj.
        /// </summary>
        public string Country { get; set; }

        /// <summary>
        /// Identyfikator miejscowości (TERC).
        /// </summary>
        public string TERC { get; set; }

        /// <summary>
        /// Identyfikator miejscowości (SIMC).
        /// </summary>
        public string SIMC { get; set; }

        /// <summary>
        /// Identyfikator miejscowości (ULIC).
        /// </summary>
        public string ULIC { get; set; }

        /// <summary>
        /// Nazwa województwa.
        /// </summary>
        public string Province { get; set; }

        /// <summary>
        /// Nazwa powiatu.
        /// </summary>
        public string District { get; set; }

        /// <summary>
        /// Nazwa gminy.
        /// </summary>
        public string Community { get; set; }

        /// <summary>
        /// Uwagi.
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// Every property starts null, so GetXml on a new instance yields an Adres element with no
        /// children at all.
        /// </summary>
        public XAddress() { }

        /// <summary>
        /// Every field is optional; empty or null values are left out, and the children follow a
        /// fixed order with Ulica between Miejscowosc and Budynek.
        /// </summary>
        public IEnumerable<XElement> GetXml()
        {
            // InitInternalList is called before L is filled, and GetXml returns L itself, holding
            // just the one Adres element built below.
            InitInternalList();
            var Adres = new XElement(A("Adres"));
            if (!string.IsNullOrEmpty(PostalCode))
            {
                Adres.Add(new XElement(A("KodPocztowy"), new XText(PostalCode)));
            }
            if (!string.IsNullOrEmpty(Post))
            {
                Adres.Add(new XElement(A("Poczta"), new XText(Post)));
            }
            if (!string.IsNullOrEmpty(City))
            {
                Adres.Add(new XElement(A("Miejscowosc"), new XText(City)));
            }
            // Street is added whenever the object exists, even with a null name, because
            // XAddressStreet then writes Ulica with empty text; since both Create overloads always
            // set Street for a non-null source, their output always contains Ulica.
            if (Street != null)
            {
                Adres.Add(Street.GetXml());
            }
            if (!string.IsNullOrEmpty(Building))
            {
                Adres.Add(new XElement(A("Budynek"), new XText(Building)));
            }
            if (!string.IsNullOrEmpty(Appartment))
            {
                Adres.Add(new XElement(A("Lokal"), new XText(Appartment)));
            }
            if (!string.IsNullOrEmpty(POBox))
            {
                Adres.Add(new XElement(A("SkrytkaPocztowa"), new XText(POBox)));
            }
            if (!string.IsNullOrEmpty(Country))
            {
                Adres.Add(new XElement(A("Kraj"), new XText(Country)));
            }
            if (!string.IsNullOrEmpty(TERC))
            {
                Adres.Add(new XElement(A("TERC"), new XText(TERC)));
            }
            if (!string.IsNullOrEmpty(SIMC))
            {
                Adres.Add(new XElement(A("SIMC"), new XText(SIMC)));
            }
            if (!string.IsNullOrEmpty(ULIC))
            {
                Adres.Add(new XElement(A("ULIC"), new XText(ULIC)));
            }
            if (!string.IsNullOrEmpty(Province))
            {
                Adres.Add(new XElement(A("Wojewodztwo"), new XText(Province)));
            }
            if (!string.IsNullOrEmpty(District))
            {
                Adres.Add(new XElement(A("Powiat"), new XText(District)));
            }
            if (!string.IsNullOrEmpty(Community))
            {
                Adres.Add(new XElement(A("Gmina"), new XText(Community)));
            }
            if (!string.IsNullOrEmpty(Description))
            {
                Adres.Add(new XElement(A("Uwagi"), new XText(Description)));
            }
            // For example, with PostalCode "00-950" and City "Lublin" set and every other field
            // null, Adres holds KodPocztowy followed by Miejscowosc and nothing else.
            L.Add(Adres);
            return L;
        }

        /// <summary>
        /// Only elements that exist overwrite properties; missing ones keep whatever value the
        /// object already had.
        /// </summary>
        public BaseElement SetXml(XElement e)
        {
            #region Adres

            // The children are read from e without checking e's own name, and a missing child
            // leaves the property as it was, so parsing into a reused instance can mix old and new
            // values.
            if (IsExist(e, A("KodPocztowy")))
            {
                PostalCode = e.Element(A("KodPocztowy")).Value;
            }
            if (IsExist(e, A("Poczta")))
            {
                Post = e.Element(A("Poczta")).Value;
            }
            if (IsExist(e, A("Miejscowosc")))
            {
                City = e.Element(A("Miejscowosc")).Value;
            }
            // A fresh XAddressStreet is parsed each time, so the street kind of an earlier Street
            // does not carry over; without a rodzajUlicy attribute the kind stays at the enum's
            // default value.
            if (IsExist(e, A("Ulica")))
            {
                Street = new XAddressStreet().SetXml(e.Element(A("Ulica"))) as XAddressStreet;
            }
            if (IsExist(e, A("Budynek")))
            {
                Building = e.Element(A("Budynek")).Value;
            }
            if (IsExist(e, A("Lokal")))
            {
                Appartment = e.Element(A("Lokal")).Value;
            }
            if (IsExist(e, A("SkrytkaPocztowa")))
            {
                POBox = e.Element(A("SkrytkaPocztowa")).Value;
            }
            if (IsExist(e, A("Kraj")))
            {
                Country = e.Element(A("Kraj")).Value;
            }
            if (IsExist(e, A("TERC")))
            {
                TERC = e.Element(A("TERC")).Value;
            }
            if (IsExist(e, A("SIMC")))
            {
                SIMC = e.Element(A("SIMC")).Value;
            }
            if (IsExist(e, A("ULIC")))
            {
                ULIC = e.Element(A("ULIC")).Value;
            }
            if (IsExist(e, A("Wojewodztwo")))
            {
                Province = e.Element(A("Wojewodztwo")).Value;
            }
            if (IsExist(e, A("Powiat")))
            {
                District = e.Element(A("Powiat")).Value;
            }
            if (IsExist(e, A("Gmina")))
            {
                Community = e.Element(A("Gmina")).Value;
            }
            if (IsExist(e, A("Uwagi")))
            {
                Description = e.Element(A("Uwagi")).Value;
            }
            #endregion
            // Returning this as BaseElement lets a parent cast the result back, the way this class
            // casts the XAddressStreet result with as.
            return this;
        }

        /// <summary>
        /// Konwertuje dane adresowe ServiceBus na postać danych strony InfoPortal.
        /// </summary>
        public static XAddress Create(Address address)
        {
            // A null source gives an empty XAddress rather than null, so callers can call GetXml
            // on the result without a null check.
            if (address != null)
            {
                // Names cross over here: the source District becomes Community (written as Gmina)
                // and County becomes District (written as Powiat). TERC, SIMC, ULIC, POBox and
                // Description are left null, and the street kind is copied directly because it
                // already has the service StreetSymbol type.
                return new XAddress()
                {
                    Appartment = address.FlatNo,
                    Building = address.BuildingNo,
                    City = address.City,
                    Community=address.District,
                    Country = address.CountryCode,
                    District = address.County,
                    Post = address.Post,
                    PostalCode = address.PostCode,
                    Street = new XAddressStreet
                    {
                        Type = address.StreetSymbol,
                        Value = address.StreetName
                    },
                    Province = address.Voivodeship
                };
            }
            else
            {
                return new XAddress();
            }
        }

        /// <summary>
        /// Konwertuje dane adraesowe InfoPortal na postać danych XML (metaopisu).
        /// </summary>
        public static XAddress Create(AddressModel address)
        {
            if (address != null)
            {
                // Unlike the other overload, the country code and voivodeship are turned into text
                // with ToString. The street symbol is matched by its name to the service
                // StreetSymbol through GetEnumByName, and the same District to Community and
                // County to District crossing applies.
                return new XAddress()
                {
                    Appartment = address.FlatNo,
                    Building = address.BuildingNo,
                    City = address.City,
                    Community=address.District,
                    Country = address.CountryCode.ToString(),
                    District = address.County,
                    Post = address.Post,
                    PostalCode = address.PostCode,
                    Street = new XAddressStreet
                    {
                        Type = address.StreetSymbol.ToString().GetEnumByName<Services.OfficeMailboxService.StreetSymbol>(),
                        Value = address.StreetName
                    },
                    Province = address.Voivodeship.ToString()
                };
            }
            else
            {
                // As in the other overload, a null model yields an empty address whose GetXml
                // produces a bare Adres element.
                return new XAddress();
            }
        }
    }
}

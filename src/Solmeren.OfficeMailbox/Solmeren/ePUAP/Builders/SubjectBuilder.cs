/*
 * Builds a PodmiotTyp describing an institution. The constructor links a fresh InstytucjaTyp, with
 * empty identifier and address objects, into the subject's Item, and each setter writes one field
 * of that institution and returns the builder. Because the link is made up front, setters can run
 * in any order, and Build returns the same subject object, so later setter calls still change it.
 */
using Solmeren.ePUAP.Models.Generated;

namespace Solmeren.ePUAP.Builders
{
    public class SubjectBuilder : ISubjectBuilder
    {
        private PodmiotTyp _podmiotTyp;

        private InstytucjaTyp _instytucjaTyp;

        public SubjectBuilder()
        {
            _podmiotTyp = new PodmiotTyp();
            _instytucjaTyp = new InstytucjaTyp();
            // Creating IdInstytucji and Adres here lets the NIP, KRS, REGON and address setters
            // assign fields without null checks.
            _instytucjaTyp.IdInstytucji = new IdInstytucjiTyp();
            _instytucjaTyp.Adres = new AdresTyp();
            _podmiotTyp.Item = _instytucjaTyp;
        }

        public PodmiotTyp Build()
        {
            return _podmiotTyp;
        }

        public ISubjectBuilder SetBuilding(string building)
        {
            _instytucjaTyp.Adres.Budynek = building;
            return this;
        }

        public ISubjectBuilder SetCommune(string commune)
        {
            _instytucjaTyp.Adres.Gmina = commune;
            return this;
        }

        public ISubjectBuilder SetCounty(string county)
        {
            _instytucjaTyp.Adres.Powiat = county;
            return this;
        }

        public ISubjectBuilder SetEmail(string email)
        {
            // A new KontaktTyp replaces any earlier one, so only the latest email is kept.
            // ItemsElementName and Items are parallel arrays whose single entries pair the Email
            // kind with the address.
            _instytucjaTyp.Kontakt = new KontaktTyp();
            _instytucjaTyp.Kontakt.ItemsElementName = new ItemsChoiceType1[1] { ItemsChoiceType1.Email };
            _instytucjaTyp.Kontakt.Items = new string[1] { email };
            return this;
        }

        public ISubjectBuilder SetInstitutionName(string institutionName)
        {
            _instytucjaTyp.NazwaInstytucji = institutionName;
            return this;
        }

        public ISubjectBuilder SetKRS(string krs)
        {
            _instytucjaTyp.IdInstytucji.KRS = krs;
            return this;
        }

        public ISubjectBuilder SetLocality(string locality)
        {
            _instytucjaTyp.Adres.Miejscowosc = locality;
            return this;
        }

        public ISubjectBuilder SetNIP(string nip)
        {
            _instytucjaTyp.IdInstytucji.NIP = nip;
            return this;
        }

        public ISubjectBuilder SetPostCode(string postCode)
        {
            _instytucjaTyp.Adres.KodPocztowy = postCode;
            return this;
        }

        public ISubjectBuilder SetREGON(string regon)
        {
            _instytucjaTyp.IdInstytucji.REGON = regon;
            return this;
        }

        public ISubjectBuilder SetStreet(string street)
        {
            _instytucjaTyp.Adres.Ulica = new UlicaTyp();
            // Setting rodzajUlicySpecified to false leaves the street kind out of the serialized
            // XML, so only the street value is written. Each call also replaces the previous
            // UlicaTyp.
            _instytucjaTyp.Adres.Ulica.rodzajUlicySpecified = false;
            _instytucjaTyp.Adres.Ulica.Value = street;
            return this;
        }

        public ISubjectBuilder SetVoivodeship(string voivodeship)
        {
            _instytucjaTyp.Adres.Wojewodztwo = voivodeship;
            return this;
        }
    }
}

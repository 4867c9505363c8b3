/*
 * Holds an institution's KRS, NIP and REGON numbers plus any number of other typed identifiers,
 * and maps them to and from an IdInstytucji element. The constructors and the Create helper fill
 * the values. GetXml writes the non-empty numbers followed by each extra identifier. SetXml reads
 * them back, passing the extras to XInstitutionIdOther.
 */
using System.Collections.Generic;
using System.Xml.Linq;

namespace Solmeren.OfficeMailbox.Request.Meta
{
    public sealed class XInstitutionId : BaseElement, IRequestElement
    {
        /// <summary>
        /// krajowy rejestr sądowy
        /// </summary>
        public string KRS { get; set; }
        /// <summary>
        /// numer identyfikacji podatkowej
        /// </summary>
        public string NIP { get; set; }
        /// <summary>
        /// rejestr urzędów gospodarki narodowej
        /// </summary>
        public string Regon { get; set; }

        /// <summary>
        /// The setter is private, so callers can add to the list but cannot replace it; it is never
        /// null after construction or SetXml.
        /// </summary>
        public List<XInstitutionIdOther> Others { get; private set; }

        public XInstitutionId()
        {
            this.Others = new List<XInstitutionIdOther>();
        }

        public XInstitutionId(string krs, string nip, string regon, params XInstitutionIdOther[] others)
            : this()
        {
            this.NIP = nip;
            this.KRS = krs;
            this.Regon = regon;
            // A params array can still be null when a caller passes null explicitly. A call with
            // no extras gives an empty array and adds nothing.
            if (others != null)
            {
                foreach (var other in others)
                {
                    this.Others.Add(other);
                }
            }
        }

        /// <summary>
        /// Builds an identifier from a tax number plus an extra entry typed "Id systemu MINERO". For
        /// example, id 42 and taxId "123" give NIP "123" and an extra entry with value "42". KRS
        /// and REGON stay null, so they are not written.
        /// </summary>
        internal static XInstitutionId Create(int id, string taxId)
        {
            return new XInstitutionId(null, taxId, null, new XInstitutionIdOther
                                                        {
                                                            Type = "Id systemu MINERO",
                                                            Value = id.ToString()
                                                        });
        }

        public IEnumerable<XElement> GetXml()
        {
            InitInternalList();

            // Children follow a fixed order: KRS, NIP, REGON, then the extras in list order. A
            // null or empty number is left out entirely.
            var xmlElem = new XElement(I("IdInstytucji"));
            if (!string.IsNullOrEmpty(KRS))
            {
                xmlElem.Add(new XElement(I("KRS"), new XText(KRS)));
            }
            if (!string.IsNullOrEmpty(NIP))
            {
                xmlElem.Add(new XElement(I("NIP"), new XText(NIP)));
            }
            if (!string.IsNullOrEmpty(Regon))
            {
                xmlElem.Add(new XElement(I("REGON"), new XText(Regon)));
            }

            foreach (var other in Others)
            {
                xmlElem.Add(other.GetXml());
            }

            this.L.Add(xmlElem);
            return this.L;
        }

        public BaseElement SetXml(XElement e)
        {
            if (IsExist(e, I("KRS")))
            {
                this.KRS = ge(e, I("KRS")).Value;
            }
            if (IsExist(e, I("NIP")))
            {
                this.NIP = ge(e, I("NIP")).Value;
            }
            if (IsExist(e, I("REGON")))
            {
                this.Regon = ge(e, I("REGON")).Value;
            }
            // Extras are rebuilt from the element on each call, but KRS, NIP and REGON keep their
            // old values when the element lacks them.
            this.Others = new List<XInstitutionIdOther>();
            foreach (var item in e.Elements(I("InnyIdentyfikator")))
            {
                this.Others.Add(new XInstitutionIdOther().SetXml(item) as XInstitutionIdOther);
            }
            return this;
        }
    }
}

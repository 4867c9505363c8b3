/*
 * Holds the configuration of one legislative body (its name in two grammatical cases, two flags, a
 * footnote and a list of act type names) and moves it to and from a LegislativeBody XML element.
 * The constructor creates an empty footnote and act type list first, and LoadData then fills those
 * same objects in place. Properties marked with DisplayName are text views for display, while the
 * Browsable(false) ones carry the data behind them. The body's names are also mapped to
 * LegalActType values, and they are copied into a MarkLegislativeBody.
 */
using Solmeren.Extensions;
using Solmeren.Extensions.ValueInjecter;
using Solmeren.Zipx.Package.Properties.MarkElements;
using CommonShared;
using CommonShared.Enumerations;
using CommonShared.Extensions;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Xml.Linq;

namespace Legislator.Configuration.Models
{
    public class LegislativeBodyData : IConfigFileItem<LegislativeBodyData>, ICloneable
    {
        [Browsable(false)]
        public string ElementName => "LegislativeBody";

        [DisplayName("Nazwa")]
        public string NameNominative { get; set; }

        [DisplayName("Nazwa w dopełniaczu")]
        public string NameGenitive { get; set; }

        [DisplayName("Czy domyślny")]
        public bool IsDefault { get; set; }

        [DisplayName("Organ wewnętrzny")]
        public bool IsBelongToUs { get; set; }

        [Browsable(false)]
        public FootnoteTextData Footnote { get; set; }

        [DisplayName("Treść przypisu")]
        public string FootnoteText
        {
            get
            {
                if (this.Footnote.IsNotNull())
                {
                    return this.Footnote.Value;
                }

                return string.Empty;
            }
        }

        [Browsable(false)]
        public LegalActTypesData LegalActTypes { get; private set; }

        [DisplayName("Typy aktów")]
        public string LegalActTypesText
        {
            get
            {
                if (this.LegalActTypes.IsNotNull() && this.LegalActTypes.Count > 0)
                {
                    var text = string.Empty;
                    // The loop leaves a trailing ", " after the last name, and that separator is
                    // what RemoveLastChar is given.
                    this.LegalActTypes.ForEach(x => text += x.Value + ", ");
                    return text.RemoveLastChar(", ");
                }
                return string.Empty;
            }
        }

        public LegislativeBodyData(XElement e = null)
        {
            this.Footnote = new FootnoteTextData();
            // Both objects must exist before LoadData runs, because LoadData reads
            // Footnote.ElementName and loads into both instances rather than replacing them.
            this.LegalActTypes = new LegalActTypesData();
            if (e.IsNotNull())
            {
                this.LoadData(e);
            }
        }

        public XElement GetData()
        {
            // XAttribute rejects a null value, so NameNominative and NameGenitive must be non-null
            // before saving.
            var id = new XAttribute("Name", NameNominative);
            // The attribute name "NameGenetive" is also what LoadData reads, so the two must stay
            // identical for saved files to load.
            var dm = new XAttribute("NameGenetive", NameGenitive);
            var id2 = new XAttribute("IsDefault", IsDefault);
            var bi = new XAttribute("IsBelongToUs", IsBelongToUs);
            // An empty act type list yields null from its GetData, which XElement skips, so no
            // LegalActTypes child is written.
            return new XElement(ElementName, new object[] { id, dm, id2, bi, Footnote.GetData(), LegalActTypes.GetData() });
        }

        public LegislativeBodyData LoadData(XElement e)
        {
            if (e.IsNotNull())
            {
                if (e.Name.LocalName == ElementName)
                {
                    // Attributes are read without checking that they exist, so the result for a
                    // missing one depends on the Value and ToBool helpers.
                    NameNominative = e.Attribute("Name").Value();
                    NameGenitive = e.Attribute("NameGenetive").Value();
                    this.IsDefault = e.Attribute("IsDefault").Value().ToBool();
                    this.IsBelongToUs = e.Attribute("IsBelongToUs").Value().ToBool();
                    this.Footnote.LoadData(e.Element(Footnote.ElementName));
                    this.LegalActTypes.LoadData(e.Element(this.LegalActTypes.ElementName));
                }
            }
            return this;
        }

        [Browsable(false)]
        [JsonIgnore]
        public LegislativeBodyData Default
        {
            get
            {
                // Every read builds a new instance with both flags false and empty names, unlike
                // GetDefault below.
                return new LegislativeBodyData
                {
                    Footnote = new FootnoteTextData().Default as FootnoteTextData,
                    IsBelongToUs = false,
                    IsDefault = false,
                    LegalActTypes = new LegalActTypesData().Default,
                    NameNominative = string.Empty,
                    NameGenitive = string.Empty
                };
            }
        }

        public LegalActType GetDefaultLegalActType()
        {
            var name = NameNominative;
            // Falls back to the genitive only when the nominative is empty or whitespace; a null
            // nominative skips the checks below and the method returns uchwala.
            if (name.IsNotNull() && name.Trim().IsEmpty()) name = NameGenitive;
            if (name.IsNotNullOrEmpty())
            {
                // The checks run in order and the first match wins, so "Rada Ministrów" lowercases
                // to contain "rada" and gives uchwala before "minister" is tested, while "Wójt
                // Gminy" gets past the first two checks and gives zarzadzenie.
                if (name.ToLower().Contains("rada")) return LegalActType.uchwala;
                if (name.ToLower().Contains("minister")) return LegalActType.zarzadzenie;
                if (name.ToLower().ContainsInTable(false, "wójt", "wojt", "burmistrz", "starosta", "prezydent", "prezes")) return LegalActType.zarzadzenie;
                if (name.ToLower().Contains("wyborcz")) return LegalActType.obwieszczenie;
            }
            return LegalActType.uchwala;
        }

        public IEnumerable<LegalActType> GetLegalActTypes()
        {
            var result = new List<LegalActType>();
            if (this.LegalActTypes.Count > 0)
            {
                foreach (var i in this.LegalActTypes)
                {
                    // Empty act type names are skipped, and each remaining name is turned into a
                    // LegalActType by its enum name.
                    if (i.Value.IsNotNullOrEmpty()) result.Add(i.Value.GetEnumByName<LegalActType>());
                }
            }
            return result;
        }

        public MarkLegislativeBody AsMarkLegislativeBody()
        {
            var result = new MarkLegislativeBody { Genetive = this.NameGenitive, Nominative = this.NameNominative };
            // GenerateId sets the Id on every call; this body keeps no Id of its own.
            result.Id = string.Empty.GenerateId();
            return result;
        }

        public object Clone()
        {
            var newData = new LegislativeBodyData();
            newData.InjectFrom(this);
            return newData;
        }

        public override string ToString()
        {
            return NameNominative;
        }

        public static LegislativeBodyData GetDefault()
        {
            // A sample body marked as both the default and internal, with placeholder names and an
            // empty footnote and act type list.
            return new LegislativeBodyData
            {
                IsDefault = true,
                Footnote = new FootnoteTextData(),
                IsBelongToUs = true,
                LegalActTypes = new LegalActTypesData(),
                NameGenitive = "Rady Miasta Przykładowo",
                NameNominative = "Rada Miasta Przykładowo",
            };
        }
    }
}

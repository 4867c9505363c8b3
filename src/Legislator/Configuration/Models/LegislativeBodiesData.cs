/*
 * Collection of legislative bodies read from and written to a LegislativeBodies element, with
 * lookups by default flag, by name and by mark. Entries stay unique by the pair of nominative and
 * genitive names: Add replaces a matching entry in place, and LoadData goes through that Add, so a
 * later duplicate in the XML overwrites an earlier one.
 */
using Solmeren.Zipx.Package.Properties.MarkElements;
using CommonShared;
using Legislator.DependencyInjection;
using Newtonsoft.Json;
using System;
using System.Linq;
using System.Xml.Linq;

namespace Legislator.Configuration.Models
{
    public class LegislativeBodiesData : System.Collections.Generic.List<LegislativeBodyData>, IConfigFileItem<LegislativeBodiesData>
    {
        [JsonIgnore]
        public LegislativeBodiesData Default => new LegislativeBodiesData();

        public string ElementName => "LegislativeBodies";

        /// <summary>
        /// Unlike the legal act type list, an empty collection still yields an empty
        /// LegislativeBodies element.
        /// </summary>
        public XElement GetData()
        {
            XElement root = new XElement(ElementName);
            ForEach(x => root.Add(x.GetData()));
            return root;
        }

        public LegislativeBodiesData LoadData(XElement e)
        {
            if (e.IsNotNull() && e.Name.LocalName == ElementName)
            {
                foreach (var i in e.Elements())
                {
                    Add(new LegislativeBodyData(i));
                }
            }
            return this;
        }

        /// <summary>
        /// Picks in three steps: the first entry flagged IsDefault, else the first body belonging
        /// to us with both names filled, else the first entry with both names filled; returns null
        /// when none qualifies.
        /// </summary>
        public LegislativeBodyData GetDefault()
        {
            var body = this.Where(x => x.IsDefault).FirstOrDefault();
            if (body.IsNull()) body = this.Where(x => x.IsBelongToUs && x.NameGenitive.IsNotNullOrEmpty() && x.NameNominative.IsNotNullOrEmpty()).FirstOrDefault();
            if (body.IsNull()) body = this.Where(x => x.NameGenitive.IsNotNullOrEmpty() && x.NameNominative.IsNotNullOrEmpty()).FirstOrDefault();
            return body;
        }

        /// <summary>
        /// Finds body by its nominative or genitive name
        /// </summary>
        /// <param name="name">Body name that should be found</param>
        public LegislativeBodyData GetByName(string name)
        {
            if (this.Count > 0)
            {
                // Both sides are lower-cased and trimmed, so " Council " matches "council"; the
                // first entry in list order matching either form wins.
                return this.Where(x => x.NameGenitive.ToLower().Trim().Equals(name.ToLower().Trim()) || x.NameNominative.ToLower().Trim().Equals(name.ToLower().Trim())).FirstOrDefault();
            }
            return null;
        }

        public LegislativeBodyData GetByMark(MarkLegislativeBody markBody)
        {
            if (markBody.IsNotNull() && this.Count > 0)
            {
                // Matches on the nominative name only, with an exact, case-sensitive comparison.
                return this.Where(x => x.NameNominative.Equals(markBody.Nominative)).FirstOrDefault();
            }
            return null;
        }

        /// <summary>
        /// Hides List.Add with new, so the replace-on-duplicate rule applies only when called
        /// through this type, not through a List reference.
        /// </summary>
        public new void Add(LegislativeBodyData e)
        {
            var body = this.Where(x => x.NameNominative.Equals(e.NameNominative) && x.NameGenitive.Equals(e.NameGenitive)).FirstOrDefault();
            if (body.IsNotNull())
            {
                var i = IndexOf(body);
                this[i] = e;
                return;
            }
            else
            {
                base.Add(e);
                return;
            }
        }
    }

}

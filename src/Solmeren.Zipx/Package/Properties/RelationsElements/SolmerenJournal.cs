/*
 * Describes one journal publication by type, year, optional number and position, and renders it
 * two ways: as a dotted publish-number key and as a readable citation.
 */
using Solmeren.Zipx.Extensions;
using CommonShared;
using CommonShared.Enumerations;
using CommonShared.Extensions;
using System;
using System.Xml.Linq;

namespace Solmeren.Zipx.Package.Properties.RelationsElements
{
    public class SolmerenJournal
        : ZipxXmlBase
    {
        public int Year { get; set; }

        public int Position { get; set; }

        public int? Number { get; set; }

        public JournalType Type { get; set; }

        #region inheritance
        protected override void ImportPreviousVersionXml(XElement xml)
        {

        }

        protected override XName N(string localName)
        {
            return this.Get(localName, "external");
        }

        /// <summary>
        /// Joins the type's description, after RemoveLastChar("."), with year, number when present,
        /// and position, all dot-separated; Year 2017, Number 987, Position 1544 gives
        /// "&lt;description&gt;.2017.987.1544", and with no number "&lt;description&gt;.2017.1544".
        /// </summary>
        public string PublishNumber 
        {
            get
            {
                //arch-r.2017.987.1544
                var type = this.Type.GetDescription()
                    .RemoveLastChar(".")
                    + "." 
                    + this.Year.ToString() 
                    + "." 
                    + (Number.HasValue ? Number.Value.ToString() + "." : string.Empty) 
                    + this.Position.ToString();
                return type;
            }
        }
        
        /// <summary>
        /// Builds the citation from GetZTPName, e.g. "&lt;name&gt; z 2017 Nr 987 poz. 1544", and
        /// drops the " Nr 987" part when Number is null.
        /// </summary>
        public override string ToString()
        {
            return Type.GetZTPName() 
                + " z " 
                + this.Year.ToString() 
                + (Number.HasValue ? " Nr " + Number.Value.ToString() : string.Empty) 
                + " poz. " 
                + this.Position.ToString();
        }
        #endregion
    }
}

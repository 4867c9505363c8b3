/*
 * Holds the journal publication reference of a legal act: issue date, journal names, year, number,
 * position and a link. ImportPreviousVersionXml fills every property from attributes of one
 * element, and ToString turns them into a citation.
 */
namespace Legislator.Zipx.Package.Properties.MarkElements
{
    using System;
    using System.Xml.Linq;

    public class MarkJournal : ZipxXmlBase
    {
        #region Properties

        public System.DateTime Date { get; set; }
        public string FullName { get; set; }
        public string ShortName { get; set; }
        public int Year { get; set; }
        public int Number { get; set; }
        public int Position { get; set; }
        public string Url { get; set; }
        /// <summary>
        /// True when either the position or the number is non-zero; the date, names and year do not
        /// count.
        /// </summary>
        public bool HasValue => this.Position != 0 || this.Number != 0;

        #endregion
        #region ImportPreviousVersionXml

        protected override void ImportPreviousVersionXml(XElement xml)
        {
            if (xml != null)
            {
                // Data wydania Dziennika
                this.Date = xml.Attribute("date").Value().ToDateTime();
                // Nazwa pełna
                this.FullName = xml.Attribute("fullname").Value();
                // Nazwa skrócona
                this.ShortName = xml.Attribute("shortname").Value();
                // Rok wydania
                this.Year = xml.Attribute("year").Value().ToInt();
                // Numer Dziennika
                this.Number = xml.Attribute("number").Value().ToInt();
                // Pozycja w aktach prawnych, tam gdzie ustawa prawa zawiera takie kolumny 
                this.Position = xml.Attribute("position").Value().ToInt();
                this.Url = xml.Attribute("url").Value();
            }
        }

        #endregion
        #region N

        /// <summary>
        /// Resolves element names through the base Get with "mark", as every mark element class
        /// shown here does.
        /// </summary>
        protected override XName N(string localName)
        {
            return Get(localName, "mark");
        }

        #endregion
        #region ToString

        public override string ToString()
        {
            // str = "(Dz.U. z 2011 r. Nr 2, poz. 14)"
            var result = '(' + this.ShortName + " z " + this.Year + " r. ";
            // A zero number is left out, so ShortName Dz.U., Year 2011, Number 0 and Position 14
            // give (Dz.U. z 2011 r. poz. 14).
            if (this.Number != 0)
            {
                result += "Nr " + this.Number + ", ";
            }

            result += "poz. " + this.Position + ")";

            return result;
        }

        #endregion
    }
}

/*
 * Describes one publication-journal entry: date, full and short name, year, number, position and
 * URL. ImportPreviousVersionXml reads these from attributes of an older XML form, converting date,
 * year, number and position from text. ToString formats a bracketed citation, leaving out the
 * number part when Number is zero.
 */
namespace Solmeren.Zipx.Package.Properties.MarkElements
{
    using System;
    using System.Xml.Linq;
    using Solmeren.Common.Attributes;
    using Solmeren.Common.Extensions;

    public class MarkJournal : ZipxXmlBase
    {
        public DateTime Date { get; set; }

        public string FullName { get; set; }

        public string ShortName { get; set; }

        public int Year { get; set; }

        public int Number { get; set; }

        public int Position { get; set; }

        public string Url { get; set; }

        /// <summary>
        /// Year and names do not count here, so an entry with only a year still reports no value.
        /// </summary>
        public bool HasValue => this.Position != 0 || this.Number != 0;

        protected override void ImportPreviousVersionXml(XElement xml)
        {
            if (xml != null)
            {
                this.Date = xml.Attribute("date").Value().ToDateTime();
                this.FullName = xml.Attribute("fullname").Value();
                this.ShortName = xml.Attribute("shortname").Value();
                this.Year = xml.Attribute("year").Value().ToInt();
                this.Number = xml.Attribute("number").Value().ToInt();
                this.Position = xml.Attribute("position").Value().ToInt();
                this.Url = xml.Attribute("url").Value();
            }
        }

        protected override XName N(string localName) => this.Get(localName, "mark");

        public override string ToString()
        {
            // Example: ShortName "Dz. U.", Year 2020, Number 0, Position 15 gives "(Dz. U. z 2020
            // r. poz. 15)"; with Number 3 it gives "(Dz. U. z 2020 r. Nr 3, poz. 15)".
            string str = "(" + this.ShortName + " z " + this.Year.ToString() + " r. ";
            if (this.Number != 0)
            {
                str = str + "Nr " + this.Number.ToString() + ", ";
            }
            str = str + "poz. " + this.Position.ToString() + ")";
            return str;
        }
    }
}

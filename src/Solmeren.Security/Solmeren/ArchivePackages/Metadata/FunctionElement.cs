/*
 * Represents the "funkcja" element, whose text is one of three Functions values mapped both ways
 * through each value's Description.
 */
using Solmeren.ArchivePackages.Xml;
using CommonShared.Extensions;
using System;
using System.ComponentModel;
using System.Xml.Linq;

namespace Solmeren.ArchivePackages.Metadata
{
    [Obsolete("Ten schemat nie jest już aktualny! Użyj biblioteki NuGet CYVERA.NES.")]
    public sealed class FunctionElement : XmlElementBase
    {
        public const string NAME = "funkcja";
        public Functions? Function { get; set; }

        public override string Value
        {
            get
            {
                return this.Function.HasValue ? ((Functions)this.Function).GetDescription() : string.Empty;
            }
            set
            {
                // Matching ignores case, e.g. "Zatwierdzil" gives Approved; unmatched text leaves
                // Function null, and the getter then returns an empty string.
                foreach (Functions item in Enum.GetValues(typeof(Functions)))
                {
                    if (item.GetDescription().ToLower() == value.ToLower())
                    {
                        this.Function = item;
                        return;
                    }
                    this.Function = null;
                }
            }
        }

        public override string Name { get { return NAME; } }
        public override string Namespace { get { return "http://www.melberel.gov.pl/standardy/ndap"; } }

        #region Konstruktory
        public FunctionElement() : base() { }

        /// <summary>
        /// SetXml ignores an element with a different local name and leaves Function null;
        /// otherwise FromXml assigns Value, which runs the setter above.
        /// </summary>
        public FunctionElement(XElement xml) : this()
        {
            base.SetXml(xml);
        }
        #endregion

        public enum Functions
        {
            [Description("stworzyl")]
            Created,
            [Description("modyfikowal")]
            Modificated,
            [Description("zatwierdzil")]
            Approved
        }
    }
}

/*
 * Defines the access metadata element and its required accessibility child on top of
 * XmlElementBase. Writing goes through the base GetXml. Validate first rejects a missing
 * accessibility, then SetElements lists the children in a fixed order: accessibility, date,
 * comments. Reading goes through the XElement constructors and SetXml, which fill the properties
 * from matching child elements. AccessibilityElement keeps its value as a nullable enum and
 * converts it to and from text through the enum descriptions.
 */
using Solmeren.ArchivePackages.Xml;
using CommonShared.Extensions;
using System;
using System.ComponentModel;
using System.Linq;
using System.Xml.Linq;

namespace Solmeren.ArchivePackages.Metadata
{
    /// <summary>
    /// Access element; accessibility is required, date and comment are optional.
    /// </summary>
    [Obsolete("Ten schemat nie jest już aktualny! Użyj biblioteki NuGet CYVERA.NES.")]
    public sealed class AccessElement : XmlElementBase
    {
        /// <summary>
        /// Child elements are found by this local name when reading, the same way this class finds
        /// its own children by their NAME constants.
        /// </summary>
        public const string NAME = "dostep";
        public override string Name { get { return NAME; } }
        public override string Namespace { get { return "http://www.melberel.gov.pl/standardy/ndap"; } }

        /// <summary>
        /// Dostępność
        /// </summary>
        public AccessibilityElement Accessibility { get; set; }

        /// <summary>
        /// Data dostępności
        /// </summary>
        public DateElement Date { get; set; }

        /// <summary>
        /// Komentarz
        /// </summary>
        public CommentsElement Comments { get; set; }

        #region Konstruktory
        public AccessElement() : base() { }

        /// <summary>
        /// Chaining to the parameterless constructor makes sure the base Elements and Attributes
        /// lists exist before SetXml runs.
        /// </summary>
        public AccessElement(XElement xml) : this()
        {
            base.SetXml(xml);
        }
        #endregion

        #region XML
        protected override void SetElements()
        {
            // Added even when null; the null check in GetXml skips it, but Validate has already
            // thrown in that case.
            this.Elements.Add(this.Accessibility);
            if (this.Date != null)
            {
                this.Elements.Add(this.Date);
            }
            if (this.Comments != null)
            {
                this.Elements.Add(this.Comments);
            }
        }

        /// <summary>
        /// Accessibility, date and comments are read back from XML.
        /// </summary>
        protected override void SetElements(XElement xml)
        {
            // Only the first child with each local name is read, and namespaces are ignored. A
            // missing dostepnosc leaves Accessibility null, which shows up only later, when
            // Validate runs.
            XElement accessibilityXml = xml.Elements().Where(x => x.Name.LocalName == AccessibilityElement.NAME).FirstOrDefault();
            if (accessibilityXml != null)
            {
                this.Accessibility = new AccessibilityElement(accessibilityXml);
            }
            XElement dateXml = xml.Elements().Where(x => x.Name.LocalName == DateElement.NAME).FirstOrDefault();
            if (dateXml != null)
            {
                this.Date = new DateElement(dateXml);
            }
            XElement commentsXml = xml.Elements().Where(x => x.Name.LocalName == CommentsElement.NAME).FirstOrDefault();
            if (commentsXml != null)
            {
                this.Comments = new CommentsElement(commentsXml);
            }
        }

        /// <summary>
        /// Only checks that Accessibility is present. Whether it holds a usable value is left to
        /// AccessibilityElement.Validate, which runs when the base GetXml builds that child.
        /// </summary>
        public override void Validate()
        {
            if (this.Accessibility == null)
            {
                throw new Exception("Dostępność nie została zdefiniowana!");
            }
        }
        #endregion
    }

    /// <summary>
    /// The value maps to the enum by its description, case-insensitive.
    /// </summary>
    [Obsolete("Ten schemat nie jest już aktualny! Użyj biblioteki NuGet CYVERA.NES.")]
    public sealed class AccessibilityElement : XmlElementBase
    {
        public const string NAME = "dostepnosc";
        public Types? Type { get; set; }

        public override string Value
        {
            get
            {
                // A null Type gives an empty string. GetXml never writes it, though, because
                // Validate throws first.
                return this.Type.HasValue ? ((Types)this.Type).GetDescription() : string.Empty;
            }
            // Unknown text gives null Type; a null value throws on ToLower.
            set
            {
                // Matching ignores case, so "Metadane" and "METADANE" both give Types.Metadata.
                // The value is written back as the lowercase description "metadane".
                foreach (Types item in Enum.GetValues(typeof(Types)))
                {
                    if (item.GetDescription().ToLower() == value.ToLower())
                    {
                        this.Type = item;
                        return;
                    }
                    // This runs after each non-matching item, so it only matters when no item
                    // matches.
                    this.Type = null;
                }
            }
        }

        public override string Name { get { return NAME; } }
        public override string Namespace { get { return "http://www.melberel.gov.pl/standardy/ndap"; } }

        #region Konstruktory
        public AccessibilityElement() : base() { }

        public AccessibilityElement(XElement xml) : this()
        {
            base.SetXml(xml);
        }
        #endregion

        #region XML
        /// <summary>
        /// Unrecognised text read from XML leaves Type null without an error. The failure surfaces
        /// here, on the first GetXml, not during parsing.
        /// </summary>
        public override void Validate()
        {
            if (!this.Type.HasValue)
            {
                throw new Exception("Nie została podana wartość dostępności!");
            }
        }
        #endregion

        #region Enum
        /// <summary>
        /// The descriptions are the exact XML values in both directions. Changing one changes what
        /// is read and what is written, while renaming a member changes neither.
        /// </summary>
        public enum Types
        {
            [Description("wszystko")]
            All,
            [Description("metadane")]
            Metadata,
            [Description("niedostepne")]
            Inaccessible
        }
        #endregion
    }
}

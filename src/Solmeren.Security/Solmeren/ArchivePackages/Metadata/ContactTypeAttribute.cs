/*
 * Holds a contact's "typ" attribute as one of three Types values and converts to and from the text
 * stored in each value's Description.
 */
using CommonShared.Extensions;
using System;
using System.ComponentModel;
using System.Xml.Linq;

namespace Solmeren.ArchivePackages.Metadata
{
    public sealed class ContactTypeAttribute : Solmeren.ArchivePackages.Xml.XmlAttributeBase
    {
        public const string NAME = "typ";
        public Types? Type { get; set; }

        public override string Value
        {
            get
            {
                return this.Type.HasValue ? ((Types)this.Type).GetDescription() : string.Empty;
            }
            set
            {
                // Matching ignores case, e.g. "EMAIL" gives Types.email and the getter then
                // returns "email"; text that matches no Description leaves Type null, so the
                // getter returns an empty string.
                foreach (Types item in Enum.GetValues(typeof(Types)))
                {
                    if (item.GetDescription().ToLower() == value.ToLower())
                    {
                        this.Type = item;
                        return;
                    }
                    this.Type = null;
                }
            }
        }

        public override string Name { get { return NAME; } }

        #region Konstruktory
        public ContactTypeAttribute() { }

        /// <summary>
        /// FromAttribute assigns Value, so the attribute text passes through the setter above.
        /// </summary>
        public ContactTypeAttribute(XAttribute attribute)
        {
            this.FromAttribute(attribute);
        }
        #endregion


        public enum Types
        {
            [Description("telefon")]
            phone,
            [Description("faks")]
            fax,
            [Description("email")]
            email
        }
    }
}

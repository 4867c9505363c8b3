/*
 * Represents one keyword of a legal act, identified by its Guid, with an optional parent Guid and
 * a conversion to a "keyword" XML element. Equals and GetHashCode both use only the Guid. As a
 * result, keywords with the same Guid but different names count as one in sets and dictionaries.
 */
namespace DALDADOR.Common.LegalActs.Model
{
    using System;
    using System.Xml.Linq;

    using DALDADOR.Common.Enumerations;
    using DALDADOR.Common.Model;

    [Serializable]
    public class LegalActSectionKeyword : IKeyword
    {
        #region Public Properties

        public string Name { get; set; }

        public Guid Guid
        {
            get;
            set;
        }

        public Guid? ParentGuid
        {
            get;
            set;
        }

        /// <summary>
        /// The constructor does not set Type, so it holds its default value until assigned.
        /// </summary>
        public KeywordType Type
        {
            get;
            set;
        }

        #endregion Public Properties

        #region Constructors

        public LegalActSectionKeyword(Guid guid, string name, Guid? parentGuid)
        {
            Guid = guid;
            Name = name;
            ParentGuid = parentGuid;
        }

        #endregion Constructors

        public override int GetHashCode()
        {
            return Guid.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            // A non-keyword argument falls back to object equality.
            if (obj is LegalActSectionKeyword)
                return ((LegalActSectionKeyword)obj).Guid == this.Guid;
            else
                return base.Equals(obj);
        }

        public XElement ToXml()
        {
            var element = new XElement("keyword");
            element.Value = Name;
            element.Add(new XAttribute("guid", Guid));
            element.Add(new XAttribute("type", Type.ToInt()));
            // The parent-guid attribute is written only for keywords that have a parent.
            if (ParentGuid.HasValue)
                element.Add(new XAttribute("parent-guid", ParentGuid));
            return element;
        }

    }
}

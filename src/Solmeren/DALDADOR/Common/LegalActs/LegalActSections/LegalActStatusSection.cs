/*
 * Holds a legal act's status as an optional LegalActStatus value plus a free-text description,
 * stored in a "status" XML element. Set rebuilds the whole XML and calls Load. Parse reads the
 * status from the id attribute of the "type" element and the description from the "description"
 * element.
 */
using System;
using System.Text;
using System.Xml.Linq;

using CommonShared.Attributes;
using CommonShared.Extensions;
using DALDADOR.Common.LegalActs.LegalActSections;

namespace DALDADOR.Common.LegalActs.LegalActSections
{
    /// <summary>
    /// Klasa reprezentująca sekcje "rejestru aktów prawnych"
    /// </summary>
    public class LegalActStatusSection : LegalActSectionBase<LegalActStatusSection>, ILegalActStatusSection
    {
        #region Public Properties

        [ElementName("type")]
        public LegalActStatus? Status
        {
            get;
            private set;
        }

        public string Description
        {
            get;
            private set;
        }

        #endregion Public Properties

        #region Constructors

        internal LegalActStatusSection(LegalActMark legalActMark) : base(legalActMark, LegalActSection.Status)
        { }

        #endregion Constructors

        #region Methods

        public void Set(LegalActStatus status, string description)
        {
            // Any previous status XML is discarded, not merged with the new values.
            Xml = new XElement("status");
            // The type element stores the status description as text and its integer value in the
            // id attribute; Parse reads back only the id.
            var element = new XElement("type", status.GetDescription());
            element.Add(new XAttribute("id", status.ToInt()));
            Xml.Add(element);
            Xml.Add(new XElement("description", description));

            Load();
        }

        protected override void Parse()
        {
            // When the "type" element has no id value, Status is not assigned and keeps its
            // earlier value.
            var idAttribute = GetAttributeId("type");
            if (idAttribute.HasValue)
                Status = (LegalActStatus)idAttribute.Value;
            Description = GetString("description");
        }

        protected override void SetDefault()
        {
            Status = null;
            Description = null;
        }

        /// <summary>
        /// The name argument is ignored: the result is the type text, a space, then the description
        /// text.
        /// </summary>
        protected override string GetValue(XElement xml, string name)
        {
            StringBuilder value = new StringBuilder();
            value.Append(xml.Element("type").Value());
            value.Append(" ");
            value.Append(xml.Element("description").Value());
            return value.ToString();
        }

        /// <summary>
        /// Only "description" maps to a label ("Opis"); "type" and any other name give an empty
        /// string.
        /// </summary>
        protected override string GetPropertyName(string name)
        {
            switch (name)
            {
                case "description":
                    return "Opis";
                case "type":
                default:
                    return string.Empty;
            }
        }

        #endregion Methods
    }
}

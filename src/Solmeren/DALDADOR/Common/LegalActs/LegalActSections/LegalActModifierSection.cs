using System;
using System.Xml.Linq;

using CommonShared.Extensions;
using DALDADOR.Common.LegalActs.LegalActSections;

namespace DALDADOR.Common.LegalActs.LegalActSections
{
    /// <summary>
    /// Klasa reprezentująca sekcje "rejestru aktów prawnych"
    /// </summary>
    public class LegalActModifierSection : LegalActSectionBase<LegalActModifierSection>, ILegalActModifierSection
    {
        #region Public Properties

        public string Login
        {
            get;
            set;
        }

        public int InstitutionUserId
        {
            get;
            set;
        }

        #endregion Public Properties

        #region Constructors

        /// <summary>
        /// Sets values directly without writing XML; a later Load from XML may overwrite them.
        /// </summary>
        public LegalActModifierSection(string modifier, int institutionUserId, LegalActMark legalActMark)
            : base(legalActMark, LegalActSection.Modifier)
        {
            this.Login = modifier;
            this.InstitutionUserId = institutionUserId;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="LegalActModifierSection" /> class.
        /// </summary>
        internal LegalActModifierSection(LegalActMark legalActMark) : base(legalActMark, LegalActSection.Modifier)
        { }

        #endregion Constructors

        #region Methods

        protected override void SetDefault()
        {
            Login = string.Empty;
        }

        protected override void Parse()
        {
            if (Xml != null)
                LoadEntries(Xml);
            else
                SetDefault();
        }

        /// <summary>
        /// Only the first modifier element is read; Add keeps a single one so its values are picked up
        /// on load. InstitutionUserId keeps its previous value when the attribute is absent.
        /// </summary>
        private void LoadEntries(XElement collection)
        {
            var element = collection.Element("modifier");

            if (element != null && element.Value != null)
            {
                Login = element.Value.ToString();
                if (element.Attribute("institutionUserId") != null && element.Attribute("institutionUserId").Value != null)
                    InstitutionUserId = element.Attribute("institutionUserId").Value.ToInt();
            }
        }

        /// <summary>
        /// Replaces any existing modifier element with a new one.
        /// </summary>
        public void Add(string login, int institutionUserId)
        {
            if (Xml == null)
                Xml = new XElement(Section.GetElementName());

            var element = new XElement("modifier", login);
            element.Add(new XAttribute("institutionUserId", institutionUserId));
            Xml.Elements("modifier").Remove();
            Xml.Add(element);
            Load();
        }

        protected override string GetPropertyName(string name)
        {
            return string.Empty;
        }
        #endregion Methods
    }
}

/*
 * Exposes a legal act's access section as a list of LegalActSectionLegalActAccess objects kept in
 * step with the section XML. Parse reads every "access" child of Xml through LoadEntries, or calls
 * SetDefault when there is no XML. Add appends a new "access" element to Xml, creating the section
 * root first if needed, and then calls Load.
 */
namespace DALDADOR.Common.LegalActs.LegalActSections
{
    using System;
    using System.Collections.Generic;
    using System.Xml.Linq;

    using DALDADOR.Common.LegalActs.Model;

    using CommonShared;
    using CommonShared.Extensions;

    using Solmeren.Common.Logger;

    /// <summary>
    /// Klasa reprezentująca sekcje "rejestru aktów prawnych"
    /// </summary>
    public class LegalActAccessSection : LegalActSectionBase<LegalActAccessSection>, ILegalActAccessSection
    {
        #region Public Properties

        /// <summary>
        /// Replaced as a whole by LoadEntries and SetDefault, not edited in place. The public
        /// setter also lets callers assign a list directly, which the first constructor does.
        /// </summary>
        public List<LegalActSectionLegalActAccess> Accesses
        {
            get;
            set;
        }

        #endregion Public Properties

        #region Constructors

        public LegalActAccessSection(List<LegalActSectionLegalActAccess> accesses, LegalActMark legalActMark)
            : base(legalActMark, LegalActSection.Access)
        {
            Accesses = accesses;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="LegalActAccessSection" /> class.
        /// </summary>
        internal LegalActAccessSection(LegalActMark legalActMark) : base(legalActMark, LegalActSection.Access)
        { }

        #endregion Constructors

        #region Methods

        protected override void SetDefault()
        {
            Accesses = new List<LegalActSectionLegalActAccess>();
        }

        protected override void Parse()
        {
            if (Xml != null)
                LoadEntries(Xml);
            else
                SetDefault();
        }

        /// <summary>
        /// Entries are built into a local list and assigned to Accesses only after all of them
        /// convert. If any attribute read or conversion throws, the error is logged and Accesses
        /// keeps the list it held before.
        /// </summary>
        private void LoadEntries(XElement collection)
        {
            List<LegalActSectionLegalActAccess> list = new List<LegalActSectionLegalActAccess>();
            try
            {
                foreach (var element in collection.Elements("access"))
                {
                    LegalActSectionLegalActAccess access = new LegalActSectionLegalActAccess();
                    // The element's text, which Add writes from treeElementName, becomes the
                    // display name.
                    access.DisplayName = element.Value;
                    access.RoleId = element.Attribute("access-role-id").Value().ToInt();
                    access.ValidFrom = element.Attribute("valid-from").Value().ToDateTime();
                    access.ValidTo = element.Attribute("valid-to").Value().ToDateTime();
                    access.TreeElementId = element.Attribute("tree-element-id").Value().ToInt();
                    // The modifier-id attribute is optional; when it is absent ModifierId stays at
                    // 0.
                    if(element.Attribute("modifier-id") != null && element.Attribute("modifier-id").Value != null)
                        access.ModifierId = element.Attribute("modifier-id").Value.ToInt();
                    list.Add(access);
                }

                Accesses = list;
            }
            catch (Exception ex)
            {
                SolmerenLogger.Log(ErrorLevels.Error, ex);
            }
        }

        public void Add(string treeElementName, int roleId, int treeElementId, DateTime validFrom, DateTime validTo, int modifierId)
        {
            if (Xml == null)
                Xml = new XElement(Section.GetElementName());

            // The element text carries the tree element name, which LoadEntries reads back as
            // DisplayName.
            XElement element = new XElement("access", treeElementName);
            element.Add(new XAttribute("access-role-id", roleId));
            element.Add(new XAttribute("tree-element-id", treeElementId));
            element.Add(new XAttribute("valid-from", validFrom));
            element.Add(new XAttribute("valid-to", validTo));
            element.Add(new XAttribute("modifier-id", modifierId));
            Xml.Add(element);
            // Add does not check for duplicates, so calling it twice with the same values yields
            // two entries.
            Load();
        }

        /// <summary>
        /// Returns an empty name whatever name is passed.
        /// </summary>
        protected override string GetPropertyName(string name)
        {
            return string.Empty;
        }

        #endregion Methods
    }
}

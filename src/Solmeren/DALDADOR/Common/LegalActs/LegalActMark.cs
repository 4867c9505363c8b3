/*
 * Wraps a legal-act XML element, read and written through XmlFileBase's Xml, and exposes its root
 * attributes as typed properties. Each content area is a section object that is created only when
 * first read and receives this instance. Static Load and Create methods build the mark from a
 * file, an existing element or fresh values, and hand it out inside a read-only or an editable
 * wrapper; the editable wrapper is used for loads that pass a user name and for every Create.
 * Reading Xml first writes each created section back into the base element, replacing its old
 * element, and always rewrites the history element. The returned tree therefore reflects in-memory
 * section changes.
 */
using System;
using System.IO;
using System.Xml.Linq;
using Solmeren.Common.Enumerations.LegalAct;
using Solmeren.Common.Logger;
using DALDADOR.Common.Base;
using DALDADOR.Common.LegalActs.LegalActSections;
using CommonShared.Extensions;

namespace DALDADOR.Common.LegalActs
{
    public class LegalActMark : XmlFileBase
    {
        /// <summary>
        /// Name that UserName reports, and that the constructor stores, when no user name (null or
        /// empty) is given.
        /// </summary>
        public const string SYSTEM_USER_NAME = "System";
        
        /// <summary>
        /// Cached section objects, each null until its property getter first runs; GetXml writes
        /// back only the non-null ones, so a section nobody touched keeps its XML element exactly
        /// as loaded.
        /// </summary>
        private LegalActMarkSection markSection ;
        private LegalActSessionSection sessionSection = null;
        private LegalActStatusSection statusSection = null;
        private LegalActBindingSection bindingSection = null;
        private LegalActJournalSection journalSection = null;
        private LegalActRelationsSection relationsSection = null;
        private LegalActCollectionsSection collectionsSection = null;
        private LegalActAttachmentsSection attachmentsSection = null;
        private LegalActAdditionalDocumentsSection additionalDocumentsSection = null;
        private LegalActKeywordsSection keyworsSection = null;
        private LegalActAccessSection accessSection = null;
        private LegalActHistorySection historySection = null;
        private LegalActModifierSection modifierSection = null;
        private LegalActRecipientsSection recipientsSection = null;
        /// <summary>
        /// Never null or empty after construction, because the constructor substitutes
        /// SYSTEM_USER_NAME; the getter repeats that fallback.
        /// </summary>
        private string userName;

        public string UserName
        {
            get
            {
                if(string.IsNullOrEmpty(userName))
                    return SYSTEM_USER_NAME;
                return userName;
            }
        }

        /// <summary>
        /// Reads institution-id from the raw element; a missing attribute (the null dereference on
        /// .Value) or a non-integer text is swallowed and yields -1, e.g. institution-id="abc"
        /// returns -1.
        /// </summary>
        public int InstitutionId
        {
            get
            {
                try
                {
                    return int.Parse(BaseXml.Attribute("institution-id").Value);
                }
                catch { }
                return -1;
            }
        }

        /// <summary>
        /// Returns null when the id attribute is absent, because the NullReferenceException from
        /// .Value is caught.
        /// </summary>
        public string Id 
        { 
            get 
            {
                try
                {
                    return BaseXml.Attribute("id").Value;
                }catch{
                }
                return null;
            } 
        }

        /// <summary>
        /// Same null fallback as Id, for xml-id, which the Create overload without an xmlId
        /// argument writes as an empty string.
        /// </summary>
        public string XmlId
        {
            get
            {
                try
                {
                    return BaseXml.Attribute("xml-id").Value;
                }
                catch { }
                return null;
            }
        }
        /// <summary>
        /// Only the exact text of LegalActDocumentType.external maps to external; any other present
        /// value maps to internal, and a missing attribute falls through to external. For example
        /// document-type="External" differs in case and is read as internal.
        /// </summary>
        public LegalActDocumentType DocumentType 
        {
            get
            {
                try
                {
                    if (BaseXml.Attribute("document-type")!=null && BaseXml.Attribute("document-type").Value != null)
                        return BaseXml.Attribute("document-type").Value == LegalActDocumentType.external.ToString() ?
                                LegalActDocumentType.external : LegalActDocumentType.@internal;
                }
                catch
                { }
                return LegalActDocumentType.external;

                
            }
        }
        /// <summary>
        /// Parses case-insensitively, so "public" and "Public" both match; a missing attribute or a
        /// text that names no member falls back to Public.
        /// </summary>
        public LegalActAccessibility Accessibility 
        {
            get
            {
                try
                {
                    if (BaseXml.HasAttribute("accessibility"))
                        return (LegalActAccessibility)Enum.Parse(typeof(LegalActAccessibility),
                                                                    CommonSharedXAttributeExtensions.Value(BaseXml.Attribute("accessibility")), true);
                    return LegalActAccessibility.Public;
                }
                catch { }
                return LegalActAccessibility.Public;
            }
            // Removes any existing attribute before adding, because XElement.Add throws when an
            // attribute with the same name is already present.
            set
            {
                BaseXml.RemoveAttribute("accessibility");
                BaseXml.Add(new XAttribute("accessibility", value.ToString()));
            }
        }

        /// <summary>
        /// Read straight from the is-project attribute, which GenerateXml writes from a bool.
        /// </summary>
        public bool IsProject 
        {
            get
            {
                return CommonSharedXAttributeExtensions.Value(BaseXml.Attribute("is-project")).ToBool();
            }
        }

        /// <summary>
        /// Each section getter creates its section once, passing this mark as owner, and returns
        /// that same instance afterwards; that instance is what GetXml later writes back.
        /// </summary>
        public LegalActSessionSection Session 
        {
            get
            {
                if (sessionSection == null)
                    sessionSection = new LegalActSessionSection(this);
                return sessionSection;
            }
        }

        public LegalActStatusSection Status 
        { 
            get 
            {
                if (statusSection == null)
                    statusSection = new LegalActStatusSection(this);
                return statusSection;
            }
        }

        public LegalActMarkSection Mark
        {
            get
            {
                if (markSection == null)
                    markSection = new LegalActMarkSection(this);
                return markSection;
            }
        }

        public LegalActBindingSection Binding 
        {
            get
            {
                if (bindingSection == null)
                    bindingSection = new LegalActBindingSection(this);
                return bindingSection;
            }
        }

        public LegalActJournalSection Journal 
        {
            get
            {
                if (journalSection == null)
                    journalSection = new LegalActJournalSection(this);
                return journalSection;
            }
        }

        public LegalActRelationsSection Relations 
        {
            get
            {
                if (relationsSection == null)
                    relationsSection = new LegalActRelationsSection(this);
                return relationsSection;
            }
        }

        public LegalActAttachmentsSection Attachments 
        { 
            get
            {
                if (attachmentsSection == null)
                    attachmentsSection = new LegalActAttachmentsSection(this);
                return attachmentsSection;
            }
        }

        public LegalActAdditionalDocumentsSection AdditionalDocuments
        {
            get
            {
                if (additionalDocumentsSection == null)
                    additionalDocumentsSection = new LegalActAdditionalDocumentsSection(this);
                return additionalDocumentsSection;
            }
        }

        public LegalActCollectionsSection Collections 
        { 
            get
            {
                if (collectionsSection == null)
                    collectionsSection = new LegalActCollectionsSection(this);
                return collectionsSection;
            }
        }

        public LegalActKeywordsSection Keywords 
        { 
            get
            {
                if (keyworsSection == null)
                    keyworsSection = new LegalActKeywordsSection(this);
                return keyworsSection;
            }
        }

        public LegalActHistorySection History 
        {
            get
            {
                if (historySection == null)
                    historySection = new LegalActHistorySection(this);
                return historySection;
            }
        }

        /// <summary>
        /// Access, Modifier and Recipients are the only sections that can be replaced. Assigning
        /// null makes GetXml skip that section until the getter next creates a fresh one.
        /// </summary>
        public LegalActAccessSection Access
        {
            get
            {
                if (accessSection == null)
                    accessSection = new LegalActAccessSection(this);
                return accessSection;
            }
            set
            {
                accessSection = value;
            }
        }

        public LegalActModifierSection Modifier
        {
            get
            {
                if (modifierSection == null)
                    modifierSection = new LegalActModifierSection(this);
                return modifierSection;
            }
            set
            {
                modifierSection = value;
            }
        }

        public LegalActRecipientsSection Recipients
        {
            get
            {
                if (recipientsSection == null)
                    recipientsSection = new LegalActRecipientsSection(this);
                return recipientsSection;
            }
            set
            {
                recipientsSection = value;
            }
        }

        #region XML NODE
        /// <summary>
        /// Reading this property has a side effect: GetXml changes the base element in place before
        /// returning it. Setting it goes straight to the base and leaves the cached sections as
        /// they are.
        /// </summary>
        public override XElement Xml 
        {
            get
            {
                return GetXml(base.Xml);
            }
            protected set
            {
                base.Xml = value;
            }
        }
        #endregion XML NODE
        #region Xml Wrappers
        /// <summary>
        /// Raw base element without the section write-back; the attribute properties use it, so
        /// reading them does not rewrite any section.
        /// </summary>
        internal XElement BaseXml
        {
            get
            {
                return base.Xml;
            }
        }

        /// <summary>
        /// Written with bool.ToString(), which gives True or False, while is-project is written by
        /// the bool XAttribute constructor as lowercase true or false; both are read back through
        /// ToBool.
        /// </summary>
        public bool IsPublicDisplay
        {
            get
            {
                return CommonSharedXAttributeExtensions.Value(BaseXml.Attribute("IsPublicDisplay")).ToBool();
            }
            set
            {
                // Same remove-then-add as Accessibility, since Add would throw on a duplicate
                // attribute.
                BaseXml.RemoveAttribute("IsPublicDisplay");
                BaseXml.Add(new XAttribute("IsPublicDisplay", value.ToString()));
            }
        }

        #endregion Xml Wrappers
        #region Constructors
        /// <summary>
        /// Every other constructor chains here, so the user-name fallback is applied before any XML
        /// is set or generated.
        /// </summary>
        private LegalActMark(string userName)
        {
            if (string.IsNullOrEmpty(userName))
                this.userName = SYSTEM_USER_NAME;
            else
                this.userName = userName;
        }
        /// <summary>
        /// Used when loading: the given element becomes the base XML, and sections are created only
        /// when they are accessed.
        /// </summary>
        private LegalActMark(XElement xml, string userName) : this(userName)
        {
            this.Xml = xml;
        }

        /// <summary>
        /// Builds a new legal-act element; the overload that takes isVisibleForAll also writes
        /// IsPublicDisplay.
        /// </summary>
        public LegalActMark(string id, int institutionId, string xmlId, LegalActDocumentType documentType, 
            bool isProject, LegalActAccessibility accessibility, string userName)
            : this(userName)
        {
            GenerateXml(id, institutionId, xmlId, documentType, isProject, accessibility);
        }

        public LegalActMark(string id, int institutionId, string xmlId, LegalActDocumentType documentType,
        bool isProject, LegalActAccessibility accessibility, string userName, bool isVisibleForAll)
            : this(userName)
        {
            GenerateXml(id, institutionId, xmlId, documentType, isProject, accessibility, isVisibleForAll);
        }


        #endregion
        #region Static Factory Methods
        /// <summary>
        /// Loads with no user name, so the mark's user is SYSTEM_USER_NAME. Create returns null for
        /// a missing file or a failed construction, and that null is what gets wrapped.
        /// </summary>
        public static ILegalActMarkReadOnly Load(string path)
        {
            var mark = Create(path, null);
            return new LegalActMarkReadOnly(mark);
        }
        /// <summary>
        /// Same as the read-only load, but the mark carries the caller's user name and is wrapped
        /// for editing.
        /// </summary>
        public static ILegalActMarkEditable Load(string path, string userName)
        {
            var mark = Create(path, userName);
            return new LegalActMarkEditable(mark);
        }
        public static ILegalActMarkReadOnly Load(XElement xml)
        {
            var mark = Create(xml, null);
            return new LegalActMarkReadOnly(mark);
        }
        public static ILegalActMarkEditable Load(XElement xml, string userName)
        {
            var mark = Create(xml, userName);
            return new LegalActMarkEditable(mark);
        }
        public static ILegalActMarkEditable Create(string id, int institutionId, string xmlId, LegalActDocumentType documentType,
            bool isProject, LegalActAccessibility accessibility, string userName)
        {
            var mark = new LegalActMark(id, institutionId, xmlId, documentType, isProject, accessibility, userName);
            return new LegalActMarkEditable(mark);
        }

        public static ILegalActMarkEditable Create(string id, int institutionId, string xmlId, LegalActDocumentType documentType,
            bool isProject, LegalActAccessibility accessibility, string userName, bool isVisibleForAll)
        {
            var mark = new LegalActMark(id, institutionId, xmlId, documentType, isProject, accessibility, userName, isVisibleForAll);
            return new LegalActMarkEditable(mark);
        }

        /// <summary>
        /// Generates the id as a new Guid string (36 characters with hyphens), so each call gives a
        /// distinct id.
        /// </summary>
        public static ILegalActMarkEditable Create(int institutionId, string xmlId, LegalActDocumentType documentType, bool isProject,
            LegalActAccessibility accessibility, string userName)
        {
            return Create(Guid.NewGuid().ToString(), institutionId, xmlId, documentType, isProject, accessibility, userName);
        }

        /// <summary>
        /// Also generates the id, and writes an empty xml-id.
        /// </summary>
        public static ILegalActMarkEditable Create(int institutionId, LegalActDocumentType documentType, bool isProject,
           LegalActAccessibility accessibility, string userName)
        {
            return Create(Guid.NewGuid().ToString(), institutionId, string.Empty, documentType, isProject, accessibility, userName);
        }

        /// <summary>
        /// Checks that the file exists first, so a missing file returns null instead of throwing.
        /// XElement.Load runs before the try in the XElement overload, so an unreadable or
        /// malformed file throws to the caller rather than being logged.
        /// </summary>
        private static LegalActMark Create(string path, string userName)
        {
            if (!File.Exists(path))
                return null;
            return Create(XElement.Load(path), userName);
        }

        /// <summary>
        /// Any exception from the constructor is logged as Critical and turned into a null result.
        /// </summary>
        private static LegalActMark Create(XElement xml, string userName)
        {
            try
            {
                return new LegalActMark(xml, userName);
            }
            catch (Exception ex)
            {
                SolmerenLogger.Log(ErrorLevels.Critical, ex);
            }
            return null;
        }

        #endregion 
        #region Private Methods
        /// <summary>
        /// Writes each cached section back in this order. SetSectionXml removes the old element and
        /// then appends the new one, so touched sections end up after the other children, in this
        /// order. History is handled last and separately.
        /// </summary>
        private XElement GetXml(XElement xml)
        {
            this.SetSectionXml(xml, statusSection);
            this.SetSectionXml(xml, markSection);
            this.SetSectionXml(xml, sessionSection);
            this.SetSectionXml(xml, statusSection);
            this.SetSectionXml(xml, bindingSection);
            this.SetSectionXml(xml, journalSection);
            this.SetSectionXml(xml, relationsSection);
            this.SetSectionXml(xml, collectionsSection);
            this.SetSectionXml(xml, attachmentsSection);
            this.SetSectionXml(xml, additionalDocumentsSection);
            this.SetSectionXml(xml, keyworsSection);
            this.SetSectionXml(xml, accessSection);
            this.SetSectionXml(xml, modifierSection);
            this.SetSectionXml(xml, recipientsSection);
            
            GetHistory(xml);
            return xml;
        }
        /// <summary>
        /// Calls the History getter, so unlike the other sections the history section is always
        /// created and its element always replaced, even if nothing read it before.
        /// </summary>
        private void GetHistory(XElement xml)
        {
            if (xml.Element(History.Section.GetElementName()) != null)
                xml.Element(History.Section.GetElementName()).Remove();
            xml.Add(History.GetXml());
        }

        /// <summary>
        ///  Set Concrete Section XML Node
        /// </summary>
        /// <typeparam name="T">LegalActSectionBase</typeparam>
        /// <param name="xml">BaseXML</param>
        /// <param name="section">LegalActSectionBase type</param>
        private void SetSectionXml<T>(XElement xml, LegalActSectionBase<T> section) 
            where T : LegalActSectionBase<T>
        {
            // Null sections are skipped, so their loaded element stays as it is. The old element
            // is removed first so the section never appears twice; Element finds only the first
            // child with that name, so only that one is removed.
            if (section != null)
            {
                if (xml.Element(section.Section.GetElementName()) != null)
                    xml.Element(section.Section.GetElementName()).Remove();
                xml.Add(section.Xml);
            }
        }

        /// <summary>
        /// Assigning Xml goes through the base setter. Each later Xml.Add reads the Xml getter,
        /// which runs GetXml, so the history section is already created and its element added while
        /// these attributes are being written.
        /// </summary>
        private void GenerateXml(string id, int institutionId, string xmlId, LegalActDocumentType documentType, 
                                    bool isProject, LegalActAccessibility accessibility)
        {
            Xml = new XElement("legal-act");
            Xml.Add(new XAttribute("version", 1));
            Xml.Add(new XAttribute("institution-id", institutionId));
            Xml.Add(new XAttribute("id", id));
            Xml.Add(new XAttribute("xml-id", xmlId));
            Xml.Add(new XAttribute("document-type", documentType.ToString()));
            Xml.Add(new XAttribute("is-project", isProject));

            Xml.Add(new XAttribute("accessibility", accessibility.ToString()));
        }
        /// <summary>
        /// Same as the other overload, plus IsPublicDisplay, which is written before accessibility.
        /// </summary>
        private void GenerateXml(string id, int institutionId, string xmlId, LegalActDocumentType documentType,
                                    bool isProject, LegalActAccessibility accessibility, bool isVisibleForAll)
        {
            Xml = new XElement("legal-act");
            Xml.Add(new XAttribute("version", 1));
            Xml.Add(new XAttribute("institution-id", institutionId));
            Xml.Add(new XAttribute("id", id));
            Xml.Add(new XAttribute("xml-id", xmlId));
            Xml.Add(new XAttribute("document-type", documentType.ToString()));
            Xml.Add(new XAttribute("is-project", isProject));
            Xml.Add(new XAttribute("IsPublicDisplay", isVisibleForAll.ToString()));
            Xml.Add(new XAttribute("accessibility", accessibility.ToString()));
        }

        #endregion
    }
}

/*
 * Keeps a legal act's recipients as Recipient elements in the section XML and exposes them as a
 * read-only list. Add creates the section element if needed, skips an email already stored,
 * appends a new element carrying the recipient's ids, names, position, external flag and email,
 * and then calls Load. Parse builds Recipients from the XML through GetRecipients, or sets an
 * empty list when there is no XML.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Xml.Linq;

using DALDADOR.Common.LegalActs.Model;

using CommonShared;
using CommonShared.Extensions;

namespace DALDADOR.Common.LegalActs.LegalActSections
{
    /// <summary>
    /// Klasa reprezentująca sekcje "rejestru aktów prawnych"
    /// </summary>
    public class LegalActRecipientsSection : LegalActSectionBase<LegalActRecipientsSection>, ILegalActRecipientsSection
    {
        #region Public Properties

        public ReadOnlyCollection<LegalActSectionRecipient> Recipients
        {
            get;
            private set;
        }

        #endregion Public Properties

        #region Constructors

        internal LegalActRecipientsSection(LegalActMark legalActMark) : base(legalActMark, LegalActSection.Recipients)
        { }

        /// <summary>
        /// The given collection is stored as it is and no XML is written, so if Parse runs later it
        /// replaces this list.
        /// </summary>
        internal LegalActRecipientsSection(LegalActMark legalActMark, ReadOnlyCollection<LegalActSectionRecipient> recipients)
            : base(legalActMark, LegalActSection.Recipients)
        {
            this.Recipients = recipients;
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// Has no effect; recipients are not removed through this method.
        /// </summary>
        public void Remove(int collectionId)
        {
        }

        /// <summary>
        /// Recipients are identified by email, compared case-insensitively; a second add with the
        /// same email is ignored.
        /// </summary>
        public void Add(int treeElementId, int institutionId, string firstName, string lastName, string position, bool isExternal, string email)
        {
            // On the first add the section element is created, named after the section.
            if (Xml == null)
                Xml = new XElement(Section.GetElementName());

            //first check for existence
            XElement recipient = Xml
                .Elements("Recipient")
                .Where(x => x.Attribute("email") != null && x.Attribute("email").Value.ToString().ToLower() == email.ToLower())
                .FirstOrDefault();

            if (recipient != null)
                return;

            //if not exists...
            recipient = new XElement("Recipient", email);
            // The email is written both as element text and as an attribute, and GetRecipients
            // reads back only the attribute.
            recipient.Add(new XAttribute("institution-id", institutionId));
            recipient.Add(new XAttribute("tree-element-id", treeElementId));
            recipient.Add(new XAttribute("FirstName", firstName));
            recipient.Add(new XAttribute("LastName", lastName));
            // The flag is stored as an integer, and GetRecipients reads it back with ToInt and
            // then ToBool.
            recipient.Add(new XAttribute("IsExternal", isExternal.ToInt()));
            recipient.Add(new XAttribute("position", position));
            recipient.Add(new XAttribute("email", email));
            Xml.Add(recipient);
            Load();
        }

        /// <summary>
        /// Missing XML leaves an empty list instead of null.
        /// </summary>
        protected override void Parse()
        {
            if (Xml != null)
            {
                // ToList runs the lazy GetRecipients iterator once, so later edits to the XML do
                // not alter this list.
                Recipients = (from recipient in GetRecipients(Xml)
                              select recipient).ToList().AsReadOnly();
            }
            else
                SetDefault();
        }

        protected override void SetDefault()
        {
            Recipients = (new List<LegalActSectionRecipient>()).AsReadOnly();
        }

        protected override string GetPropertyName(string name)
        {
            // The same label is returned for every name.
            return "Odbiorcy";
        }

        /// <summary>
        /// Missing attributes fall back to null, false or 0; recipients without an email are left
        /// out.
        /// </summary>
        private IEnumerable<LegalActSectionRecipient> GetRecipients(XElement xml)
        {
            foreach (var recipient in xml.Elements("Recipient"))
            {
                var email = recipient.Attribute("email") != null ? recipient.Attribute("email").Value.ToString() : null;
                var firstName = recipient.Attribute("FirstName") != null ? recipient.Attribute("FirstName").Value.ToString() : null;
                var lastName = recipient.Attribute("LastName") != null ? recipient.Attribute("LastName").Value.ToString() : null;
                var isExternal = recipient.Attribute("IsExternal") != null ? (recipient.Attribute("IsExternal").Value.ToInt()).ToBool() : false;
                var institutionId = recipient.Attribute("institution-id") != null ? recipient.Attribute("institution-id").Value.ToInt() : 0;
                var treeElementId = recipient.Attribute("tree-element-id") != null ? recipient.Attribute("tree-element-id").Value.ToInt() : 0;
                var position = recipient.Attribute("position") != null ? recipient.Attribute("position").Value.ToString() : null;
                // The check comes after all attributes are read, so an element whose email
                // attribute is present but empty is dropped as well.
                if (email.IsNotNullOrEmpty())
                {
                    LegalActSectionRecipient leagalActSectionRecipient = new LegalActSectionRecipient(firstName, lastName, email, position, treeElementId, institutionId, isExternal);
                    // Because of yield, elements are read only when the result is enumerated, as
                    // Parse does with ToList.
                    yield return leagalActSectionRecipient;
                }
            }
        }

        #endregion Methods
    }
}

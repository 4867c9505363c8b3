/*
 * Root "dokument" element that ties the other metadata elements together. Repeating children
 * (receivers, identities, creators, dates, relationships, groupings, languages and permissions)
 * live in private lists, which the Add methods or SetElements(XElement) fill. Single children sit
 * in properties. SetElements() writes everything into Elements in a fixed order. Validate enforces
 * the required children, and ToXml adds namespace prefix declarations to the element built by the
 * base class.
 */
using Solmeren.ArchivePackages.Xml;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace Solmeren.ArchivePackages.Metadata
{
    [Obsolete("Ten schemat nie jest już aktualny! Użyj biblioteki NuGet CYVERA.NES.")]
    public sealed class Metadata : XmlElementBase
    {
        public const string NAME = "dokument";
        public const string NAMESPACE = "http://www.melberel.gov.pl/standardy/ndap";

        /// <summary>
        /// These lists are created only in the constructor and are never reassigned, so each Get
        /// method returns the live list itself, not a copy, and a caller holding the result sees
        /// later additions.
        /// </summary>
        List<ReceiverElement> recivers;
        List<IdentityElement> identities;
        List<CreatorElement> creators;
        List<DateElement> dates;
        List<RelationshipElement> relationships;
        List<GroupingElement> groupings;
        List<LanguageElement> languages;
        List<PermissionsElement> permissions;

        #region Sub elements

        /// <summary>
        /// Validate requires Format, Access, Title and Type. SetElements() adds Status and
        /// Qualification only when they are set.
        /// </summary>
        public FormatElement Format { get; set; }

        public AccessElement Access { get; set; }

        public TitleElement Title { get; set; }

        public TypeElement Type { get; set; }

        public DescriptionElement Description { get; set; }

        public StatusElement Status { get; set; }

        public QualificationElement Qualification { get; set; }

        #endregion

        public override string Name
        {
            get
            {
                return NAME;
            }
        }

        public override string Namespace
        {
            get
            {
                return NAMESPACE;
            }
        }

        /// <summary>
        /// Every list starts empty, so the Add methods and the parse loops can append without null
        /// checks, and Validate's Count checks work on a fresh instance.
        /// </summary>
        public Metadata()
        {
            recivers = new List<ReceiverElement>();
            identities = new List<IdentityElement>();
            creators = new List<CreatorElement>();
            dates = new List<DateElement>();
            relationships = new List<RelationshipElement>();
            groupings = new List<GroupingElement>();
            languages = new List<LanguageElement>();
            permissions = new List<PermissionsElement>();
        }

        /// <summary>
        /// Chains to the parameterless constructor so that all eight lists exist before SetXml
        /// runs.
        /// </summary>
        public Metadata(XElement xml) : this() => SetXml(xml);

        /// <summary>
        /// Checks the single children first (Title, Type, Access, Format), then that at least one
        /// identity, creator and date exist, and throws a plain Exception on the first failure.
        /// Receivers, relationships, groupings, languages, permissions, Description, Status and
        /// Qualification are not required, so a document with zero receivers passes.
        /// </summary>
        public override void Validate()
        {
            if (Title == null)
                throw new Exception("Wymagane jest podnie tytułu!");

            if (Type == null)
                throw new Exception("Wymagane jest podnie typu!");

            if (Access == null)
                throw new Exception("Wymagane jest podnie dostępu!");

            if (Format == null)
                throw new Exception("Wymagane jest podnie formatu!");

            if (identities.Count == 0)
                throw new Exception("Wymagane jest podnie identyfikatora!");

            if (creators.Count == 0)
                throw new Exception("Wymagane jest podnie twórcy!");

            if (dates.Count == 0)
                throw new Exception("Wymagane jest podnie daty!");
        }

        /// <summary>
        /// The order of these calls fixes the order of children in Elements: receivers, dates,
        /// Access, Format, groupings, identities, languages, Description, permissions,
        /// Qualification, relationships, Status, creators, Type, Title. Moving a call changes where
        /// that child appears.
        /// </summary>
        protected override void SetElements()
        {
            foreach (var item in recivers)
                Elements.Add(item);

            foreach (var item in dates)
                Elements.Add(item);

            Elements.Add(Access);

            Elements.Add(Format);

            foreach (var item in groupings)
                Elements.Add(item);

            foreach (var item in identities)
                Elements.Add(item);

            if (languages != null && languages.Count > 0)
                foreach (var item in languages)
                    Elements.Add(item);

            // Description is added without a null check, whereas Qualification and Status below
            // are added only when set.
            Elements.Add(Description);

            if (permissions.IsNotNull() && permissions.Count > 0)
                foreach (var item in permissions)
                    Elements.Add(item);

            if (Qualification.IsNotNull())
                Elements.Add(Qualification);

            foreach (var item in relationships)
                Elements.Add(item);

            if (Status != null)
                Elements.Add(Status);

            foreach (var item in creators)
                Elements.Add(item);

            Elements.Add(Type);
            Elements.Add(Title);
        }

        /// <summary>
        /// Repeating children are collected by local name in any namespace and appended to the
        /// lists, which are never cleared here, so running this twice on one instance would add
        /// each element twice. Single children take the first match, and a missing one leaves its
        /// property unchanged.
        /// </summary>
        protected override void SetElements(XElement xml)
        {
            #region Odbiorcy
            foreach (var item in xml.Elements()
                    .Where(x => x.Name.LocalName == "odbiorca"))
            {
                AddReceiver(new ReceiverElement(item));
            }

            #endregion

            #region Daty

            foreach (var item in xml.Elements()
                    .Where(x => x.Name.LocalName == "data"))
            {
                AddDate(new DateElement(item));
            }

            #endregion

            #region Identity

            foreach (var item in xml.Elements()
                 .Where(x => x.Name.LocalName == "identyfikator"))
            {
                AddIdentity(new IdentityElement(item));
            }

            #endregion

            #region Languages

            foreach (var item in xml.Elements()
                 .Where(x => x.Name.LocalName == "jezyk"))
            {
                AddLanguage(new LanguageElement(item));
            }

            #endregion

            #region relations

            foreach (var item in xml.Elements()
                    .Where(x => x.Name.LocalName == "relacja"))
            {
                AddRelationship(new RelationshipElement(item));
            }

            #endregion

            # region groupings

            foreach (var item in xml.Elements()
                   .Where(x => x.Name.LocalName == "grupowanie"))
            {
                AddGrouping(new GroupingElement(item));
            }

            #endregion

            # region creators

            foreach (var item in xml.Elements()
                   .Where(x => x.Name.LocalName == "tworca"))
            {
                AddCreator(new CreatorElement(item));
            }

            #endregion

            // Each "uprawnienia" child becomes a PermissionsElement and goes through AddPermission
            // like the other list-backed children.
            foreach (var item in xml.Elements()
                    .Where(x => x.Name.LocalName == "uprawnienia"))
            {
                AddPermission(new PermissionsElement(item));
            }

            #region Access

            // From here on, single children are read with FirstOrDefault, so a second "dostep" or
            // "format" child is silently ignored.
            var xAccess = xml.Elements()
                 .Where(x => x.Name.LocalName == "dostep")
                 .FirstOrDefault();

            if (xAccess != null)
                Access = new AccessElement(xAccess);

            #endregion

            #region Format

            var xFormat = xml.Elements()
               .Where(x => x.Name.LocalName == "format")
               .FirstOrDefault();

            if (xFormat != null)
                Format = new FormatElement(xFormat);

            #endregion

            #region Title

            // Title and Type are matched through the NAME constants of their classes, while the
            // other lookups in this method use literal names.
            var xTitle = xml.Elements()
                .Where(x => x.Name.LocalName == TitleElement.NAME)
                .FirstOrDefault();

            if (xTitle != null)
                Title = new TitleElement(xTitle);

            #endregion

            #region Type

            var xType = xml.Elements()
              .Where(x => x.Name.LocalName == TypeElement.NAME)
              .FirstOrDefault();

            if (xType != null)
                Type = new TypeElement(xType);

            #endregion

            #region Description

            var xDescription = xml.Elements()
                 .Where(x => x.Name.LocalName == "opis")
                 .FirstOrDefault();

            if (xDescription != null)
                Description = new DescriptionElement(xDescription);

            #endregion

            #region Status

            var xStatus = xml.Elements()
              .Where(x => x.Name.LocalName == "status")
              .FirstOrDefault();

            if (xStatus != null)
                Status = new StatusElement(xStatus);
            #endregion

            #region Qualification

            var xQualification = xml.Elements()
             .Where(x => x.Name.LocalName == "kwalifikacja")
             .FirstOrDefault();

            if (xQualification != null)
                Qualification = new QualificationElement(xQualification);
            #endregion
        }

        /// <summary>
        /// A null array and an empty array are both skipped; any null items inside a non-empty
        /// array are still added.
        /// </summary>
        public void AddPermission(params PermissionsElement[] e)
        {
            if (e.IsNotNull() && e.Length > 0)
            {
                foreach (var item in e)
                {
                    permissions.Add(item);
                }
            }
        }

        public IEnumerable<PermissionsElement> GetPermissions() => permissions;

        /// <summary>
        /// Takes a single receiver and adds it with no checks, so a null is stored as it is;
        /// AddGrouping and AddRelationship behave the same way.
        /// </summary>
        public void AddReceiver(ReceiverElement reciver) => recivers.Add(reciver);

        public IEnumerable<ReceiverElement> GetReceivers() => recivers;

        /// <summary>
        /// A null array is skipped. For example, AddIdentity(a, b) appends a, then b; because
        /// Validate checks only Count, one identity is enough.
        /// </summary>
        public void AddIdentity(params IdentityElement[] e)
        {
            if (e != null)
            {
                foreach (var item in e)
                {
                    identities.Add(item);
                }
            }
        }

        public void AddLanguage(params LanguageElement[] e)
        {
            if (e != null)
            {
                foreach (var item in e)
                {
                    languages.Add(item);
                }
            }
        }

        public IEnumerable<LanguageElement> GetLanguages() => languages;

        public IEnumerable<IdentityElement> GetIdentities() => identities;

        public void AddCreator(params CreatorElement[] e)
        {
            if (e != null)
            {
                foreach (var item in e)
                {
                    creators.Add(item);
                }
            }
        }

        /// <summary>
        /// No getter in this class returns the groupings list; its contents reach Elements through
        /// SetElements().
        /// </summary>
        public void AddGrouping(GroupingElement grouping) => groupings.Add(grouping);

        public IEnumerable<CreatorElement> GetCreators() => creators;

        /// <summary>
        /// Same pattern as AddIdentity: items are appended in argument order, and a null array is
        /// ignored.
        /// </summary>
        public void AddDate(params DateElement[] e)
        {
            if (e != null)
            {
                foreach (var item in e)
                {
                    dates.Add(item);
                }
            }



        }
        public IEnumerable<DateElement> GetDates() => dates;

        public void AddRelationship(RelationshipElement relationship) => relationships.Add(relationship);

        public IEnumerable<RelationshipElement> GetRelationships() => relationships;

        /// <summary>
        /// Takes the element built by base.ToXml and adds xmlns declarations to it: the ndap
        /// prefix, bound to NAMESPACE (the namespace every child class reports), plus two further
        /// prefixes.
        /// </summary>
        public override XElement ToXml()
        {
            XElement xElement = base.ToXml();

            xElement.Add
            (
                new XAttribute(XNamespace.Xmlns + "ndap", NAMESPACE),
                new XAttribute(XNamespace.Xmlns + "un.ece.unedocs.cl.iso3166", "http://www.unece.org/etrades/unedocs/repository/codelists/xml/CountryCode.xsd"),
                new XAttribute(XNamespace.Xmlns + "iso639-2", "http://lcweb.loc.gov/standards/iso639-2/")
            );

            return xElement;
        }
    }
}

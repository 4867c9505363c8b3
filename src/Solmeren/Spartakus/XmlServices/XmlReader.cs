/*
 * Reads a package XML document into an XmlPackageModel. Callers get an IXmlReader from
 * XmlReaderController, call one Initialize overload to set the root held in _xml, then call
 * GetPackageData, which throws if no root was set. Values flow from the root's child elements,
 * then from the article element's attributes, and then each child of the article becomes a
 * LegalAct with its metrics, publication, keywords and relations. Most lookups match by local name
 * and take the first hit. Missing or unparsable numbers become 0 and bad dates become null, while
 * a bad package size or relation type throws and aborts the whole read.
 */
using CommonShared;
using CommonShared.Enumerations;
using CommonShared.Models.Spartakus;
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Linq;

namespace Solmeren.Spartakus.XmlServices
{
    public interface IXmlReader
    {
        /// <summary>
        /// If the path check fails or the file does not exist, _xml keeps its previous value with
        /// no error. Malformed XML in an existing file makes XElement.Load throw.
        /// </summary>
        void Initialize(string filePath);
        void Initialize(XElement xml);
        XmlPackageModel GetPackageData();
    }

    public static class XmlReaderController
    {
        /// <summary>
        /// Each call returns a new reader, so readers share no state.
        /// </summary>
        public static IXmlReader CreateReader()
        {
            return new XmlReader();
        }
    }

    internal class XmlReader : XmlElementName, IXmlReader
    {

        public XmlReader()
        {
        }

        /// <summary>
        /// Root of the loaded document, where every lookup starts. It is set only by Initialize and
        /// reused by every later GetPackageData call.
        /// </summary>
        private XElement _xml;

        public void Initialize(string filePath)
        {
            if (filePath.IsNotNullOrEmpty() && File.Exists(filePath))
            {
                _xml = XElement.Load(filePath);
            }
        }

        /// <summary>
        /// Passing null leaves the reader uninitialised, so a later GetPackageData throws.
        /// </summary>
        public void Initialize(XElement xml)
        {
            _xml = xml;
        }

        public XmlPackageModel GetPackageData()
        {
            // This check must come first because the one-argument GetElementValue dereferences
            // _xml without a null check.
            ValidationInitialize();

            var package = new XmlPackageModel();

            package.Publisher = GetElementValue(PUBLISHER);
            package.JournalName = GetElementValue(JOURNAL_NAME);
            package.LegalActBaseTitle = GetElementValue(LEGAL_ACT_BASE_TITLE);
            package.Symbol = GetElementValue(SYMBOL);
            package.Url = GetElementValue(URL);

            // If there is no article element, articleXml is null and the attribute reads below
            // give a null ArticleNumber, a TotalCount and ArticleId of 0, and a MetaFileSize of
            // Short.
            var articleXml = GetElement(_xml, ARTICLE);

            package.ArticleNumber = GetAttributeValue(articleXml, NR);
            package.TotalCount = GetTotalCount(articleXml);


            var articleId = GetAttributeValue(articleXml, ID);
            // TryParse leaves 0 on failure, so an id of "12a" or a missing id both become
            // ArticleId 0.
            int localArticleNumber; int.TryParse(articleId, out localArticleNumber);
            package.ArticleId = localArticleNumber;

            // A missing package size becomes Short, but a present, unrecognised value throws,
            // which aborts the whole package.
            var metaFileSize = GetAttributeValue(articleXml, META_FILE_SIZE);
            package.MetaFileSize = GetMetaFileSize(metaFileSize);

            package.AddRange(GetLegalActs());
            return package;
        }

        /// <summary>
        /// For example, "1500" gives 1500, while an absent or non-numeric value gives 0.
        /// </summary>
        private int GetTotalCount(XElement articleXml)
        {
            var tc = GetAttributeValue(articleXml, TOTAL_COUNT);
            int totalCount; int.TryParse(tc, out totalCount);

            return totalCount;

        }

        /// <summary>
        /// Returns null when the article element is missing, and an empty list when it has no
        /// children.
        /// </summary>
        private IEnumerable<LegalAct> GetLegalActs()
        {
            var result = new List<LegalAct>();
            var legalActsXml = GetLegalActsXml();
            if (legalActsXml != null)
            {
                foreach (var item in legalActsXml)
                {
                    var legalAct = GetLegalAct(item);
                    if (legalAct != null)
                    {
                        result.Add(legalAct);
                    }
                }

                return result;
            }
            return null;
        }

        /// <summary>
        /// The Id falls back to 0 when it is missing or not numeric. The result is never null, even
        /// for an element with no recognised content.
        /// </summary>
        private LegalAct GetLegalAct(XElement legalActXml)
        {
            var legalAct = new LegalAct();
            var id = GetAttributeValue(legalActXml, ID);
            int localId; int.TryParse(id, out localId);
            legalAct.Id = localId;

            // A missing metrics element still yields a mark, with Type none and null strings, date
            // and title.
            var mark = GetElement(legalActXml, METRICS);
            legalAct.Mark = GetLegalActMart(mark);
            legalAct.AdditionalUnitNumber = GetElementValue(legalActXml, ADDITIONAL_UNIT_NUMBER);

            var publication = GetElement(legalActXml, PUBLICATION);
            // Publication is assigned only when the element exists; otherwise it keeps LegalAct's
            // default.
            if (publication != null)
            {
                legalAct.Publication = GetPublicationInfo(publication);
            }

            legalAct.Keywords = GetKeywords(legalActXml);
            legalAct.Relations = GetRelations(legalActXml);
            return legalAct;
        }

        /// <summary>
        /// Returns null when the relations element is absent. Relation children are selected with
        /// Elements(string), which matches the full name with no namespace, unlike the local-name
        /// lookups elsewhere. Under a default namespace, the list then comes back empty.
        /// </summary>
        private IEnumerable<Relation> GetRelations(XElement legalActXml)
        {
            var relationsXml = GetElement(legalActXml, RELATIONS);
            if (relationsXml != null)
            {
                var relations = relationsXml.Elements(RELATION);
                if (relations != null)
                {
                    var result = new List<Relation>();
                    foreach (var item in relations)
                    {
                        var relation = GetRelation(item);
                        if (relation != null)
                        {
                            result.Add(relation);
                        }
                    }

                    return result;
                }
            }
            return null;
        }

        /// <summary>
        /// The publication values of a relation are read from attributes of the relation element
        /// itself, not from a child element.
        /// </summary>
        private Relation GetRelation(XElement relationXml)
        {
            if (relationXml != null)
            {
                var relation = new Relation();
                relation.RelationId = GetRelationId(relationXml);

                var mark = GetElement(relationXml, METRICS);
                relation.LegalActMark = GetLegalActMart(mark);

                relation.RelationType = GetRelationType(relationXml);
                relation.MasterId = GetMasterId(relationXml);
                relation.SlaveId = GetSlaveId(relationXml);
                relation.Publication = GetPublicationInfo(relationXml);

                return relation;
            }
            return null;
        }

        private int GetSlaveId(XElement relationXml)
        {
            var id = GetAttributeValue(relationXml, SLAVE_ID);
            int localId; int.TryParse(id, out localId);
            return localId;
        }

        private int GetMasterId(XElement relationXml)
        {
            var id = GetAttributeValue(relationXml, MASTER_ID);
            int localId; int.TryParse(id, out localId);
            return localId;
        }

        /// <summary>
        /// Enum.Parse also accepts a numeric string, so "1" parses to the underlying value 1. An
        /// empty or whitespace string throws, and the original exception is replaced by a plain
        /// Exception.
        /// </summary>
        private MetaFileSize GetMetaFileSize(string metaFileSize)
        {
            try
            {
                if (metaFileSize == null)
                {
                    return MetaFileSize.Short;
                }

                // Case-insensitive: "short" and "SHORT" both map to MetaFileSize.Short.
                var result = (MetaFileSize)Enum.Parse(typeof(MetaFileSize), metaFileSize, true);

                return result;
            }
            catch
            {
                throw new Exception("Wielkosc paczki jest niepoprawna");
            }
        }

        private LegalActRelationType GetRelationType(XElement relationXml)
        {
            if (relationXml != null)
            {
                // A missing type attribute gives null, so Enum.Parse throws. Because null is not
                // "Correction", the method then throws as well.
                var type = GetAttributeValue(relationXml, TYPE);
                try
                {
                    var result = (LegalActRelationType)Enum.Parse(typeof(LegalActRelationType), type, true);

                    return result;
                }
                catch
                {
                    // "Correction" is mapped to Rectification by exact, case-sensitive comparison, and
                    // only after the enum parse has failed.
                    if (type == "Correction")
                    {
                        return LegalActRelationType.Rectification;
                    }
                    else
                    {
                        // One invalid relation type aborts the whole package, unlike legal act
                        // types, which fall back to none.
                        throw new Exception("Typ relacji jest niepoprawny");
                    }

                }
            }
            else
            {
                throw new Exception("element relacji jest null");
            }
        }

        private int GetRelationId(XElement relationXml)
        {
            var id = GetAttributeValue(relationXml, ID);
            int localId; int.TryParse(id, out localId);
            return localId;
        }

        /// <summary>
        /// Returns null when the keywords container is absent. Each keyword's Value joins the text
        /// of any nested elements. As with relations, keyword children are matched by full name
        /// rather than by local name.
        /// </summary>
        private IEnumerable<string> GetKeywords(XElement legalActXml)
        {
            var keywords = GetElement(legalActXml, KEYWORDS);
            if (keywords != null)
            {
                var element = keywords.Elements(KEYWORD);
                if (element != null)
                {
                    var result = new List<string>();
                    foreach (var item in element)
                    {
                        result.Add(item.Value);
                    }

                    return result;
                }
            }
            return null;
        }

        /// <summary>
        /// Year, Position and JournalNumber become 0 when missing or not numeric, and Symbol
        /// becomes null when absent.
        /// </summary>
        private Publication GetPublicationInfo(XElement publicationXml)
        {
            var publication = new Publication();

            var year = GetAttributeValue(publicationXml, YEAR);
            int localYear; int.TryParse(year, out localYear);
            publication.Year = localYear;

            var position = GetAttributeValue(publicationXml, POSITION);

            int localPosition; int.TryParse(position, out localPosition);
            publication.Position = localPosition;

            var journalNumber = GetAttributeValue(publicationXml, JOURNAL_NUMBER);
            int localJournalNumber; int.TryParse(journalNumber, out localJournalNumber);
            publication.JournalNumber = localJournalNumber;

            var symbol = GetAttributeValue(publicationXml, SYMBOL);
            publication.Symbol = symbol;

            // The publication-date attribute is read from the same element that supplied the
            // numbers above.
            var publicationDate = GetPublicationDate(publicationXml);
            publication.Date = publicationDate;

            return publication;
        }

        /// <summary>
        /// Empty, missing or unrecognised type names map to none instead of failing.
        /// </summary>
        private LegalActType GetMarkType(XElement markXml)
        {
            var markType = GetAttributeValue(markXml, TYPE_NAME);

            if (!string.IsNullOrEmpty(markType))
            {
                try
                {
                    // Besides ignoring case, Enum.Parse accepts a numeric string such as "7" as
                    // that underlying value.
                    var result = (LegalActType)Enum.Parse(typeof(LegalActType), markType, true);

                    return result;

                }
                catch
                {
                    return LegalActType.none;
                }
            }
            else
            {
                return LegalActType.none;
            }
        }

        /// <summary>
        /// markXml may be null, because every helper called here tolerates null and returns none or
        /// null.
        /// </summary>
        private LegalActMark GetLegalActMart(XElement markXml)
        {
            var lamMark = new LegalActMark();
            lamMark.Type = GetMarkType(markXml);
            lamMark.Number = GetAttributeValue(markXml, NUMBER);
            lamMark.Date = GetLegalActDate(markXml);
            lamMark.LegislativeBodyNominative = GetAttributeValue(markXml, LEGISLATIVE_BODY_NOMINATIVE);
            lamMark.LegislativeBodyGenitive = GetAttributeValue(markXml, LEGISLATIVE_BODY_GENETIVE);
            lamMark.Title = GetLegalActTitle(markXml);

            return lamMark;
        }

        private string GetLegalActTitle(XElement markXml)
        {
            // Returns the text of the first title child, including text inside nested elements, or
            // null if there is none. markXml is non-null whenever a title was found, so the
            // two-argument GetElementValue is safe here.
            var title = GetElement(markXml, TITLE);
            if (title != null)
            {
                return GetElementValue(markXml,TITLE);
            }

            return null;
        }

        private DateTime? GetLegalActDate(XElement markXml)
        {
            var date = GetAttributeValue(markXml, DATE);
            if (!string.IsNullOrEmpty(date))
            {
                try
                {
                    // Convert.ToDateTime parses with the current thread culture, so the same
                    // string can give a different date or fail on another machine. Any failure is
                    // swallowed and gives null.
                    return Convert.ToDateTime(date);
                }
                catch
                {
                }
            }

            return null;
        }

        private DateTime? GetPublicationDate(XElement markXml)
        {
            var date = GetAttributeValue(markXml, PUBLICATION_DATE);
            if (!string.IsNullOrEmpty(date))
            {
                try
                {
                    // Same rules as GetLegalActDate: culture-dependent parsing, and null for an
                    // empty, missing or unparsable value.
                    return Convert.ToDateTime(date);
                }
                catch
                {
                }
            }

            return null;
        }

        /// <summary>
        /// Returns all child elements of the article, or null only when the article element is
        /// missing.
        /// </summary>
        private IEnumerable<XElement> GetLegalActsXml()
        {
            var xml = GetElement(_xml, ARTICLE);
            if (xml != null)
            {
                var result = xml.Elements();
                if (result != null)
                {
                    return result;
                }
            }
            return null;
        }

        /// <summary>
        /// Searches only the root's direct children, ignores namespaces and returns the first
        /// match's text, or null if none matches.
        /// </summary>
        private string GetElementValue(string elementName)
        {
            var elements = _xml.Elements();
            foreach (var item in elements)
            {
                if (item.Name.LocalName.Equals(elementName))
                {
                    return item.Value;
                }
            }

            return null;
        }

        /// <summary>
        /// Null-tolerant: a null parent or no matching child gives null, so callers can chain
        /// lookups without checks.
        /// </summary>
        private XElement GetElement(XElement xml, string elementName)
        {
            if (xml != null)
            {
                var elements = xml.Elements();
                foreach (var item in elements)
                {
                    if (item.Name.LocalName.Equals(elementName))
                    {
                        return item;
                    }
                }
            }

            return null;

        }

        /// <summary>
        /// Unlike GetElement, this overload throws on a null parent, so callers pass only elements
        /// already known to exist.
        /// </summary>
        private string GetElementValue(XElement xml, string elementName)
        {
            var elements = xml.Elements();
            foreach (var item in elements)
            {
                if (item.Name.LocalName.Equals(elementName))
                {
                    return item.Value;
                }
            }

            return null;
        }

        private void ValidationInitialize()
        {
            if (_xml == null)
            {
                // Deliberately raises NullReferenceException with its own message, so callers see
                // the missing initialisation instead of a failure deeper in a lookup.
                throw new NullReferenceException("Nie zainicjalizowano obiektu");
            }
        }

        /// <summary>
        /// Matches by local name, so a prefixed attribute also matches, and takes the first hit. It
        /// returns null when the element is null or has no such attribute.
        /// </summary>
        private string GetAttributeValue(XElement xml, string attributeName)
        {
            if (xml != null)
            {
                var attributes = xml.Attributes();
                foreach (var item in attributes)
                {
                    if (item.Name.LocalName.Equals(attributeName))
                    {
                        return item.Value;
                    }
                }
            }

            return null;
        }
    }
}

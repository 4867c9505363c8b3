/*
 * Maps attribute symbols and tag names onto the attribute definitions of a document group, and
 * builds the attribute list of each document type. LoadAttributes fills the group's Attributes
 * collection from configuration. Every lookup and every Load method reads that collection, so it
 * has to run first. The Load methods attach group attributes to types through AddAttribute, each
 * with a boolean flag. The query methods then filter or search those collections, and some of them
 * write RequiredInDocumentType onto the shared group attribute objects. GetFieldsOfAttributes
 * combines type and group attributes and keeps those the document tree does not report as
 * existing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using LegislatorWord.Configuration;
using LegislatorWord.DocTree;
using LegislatorWord.DocTree.Logic;

namespace LegislatorWord.Document.Main.Providers
{
    /// <summary>
    /// Klasa odpowiedzialna za obsługę atrybutów
    /// </summary>
    public class AttributesManager : IAttributesManager
    {
        /// <summary>
        /// Metoda zwraca atrybut ustawy
        /// </summary>
        /// <param name="docGroup">Grupa ustaw.</param>
        /// <param name="symbol">Symbol atrybutu.</param>
        public IDocGroupAttribute GetAttribute(DocumentGroup docGroup, string symbol)
        {
            // Searches in collection order and returns the first attribute whose Symbol matches
            // exactly, case included. Returns null when nothing matches. Any exception is rethrown
            // with a prefixed message and the original kept as the inner exception.
            try
            {
                foreach (IDocGroupAttribute attr in docGroup.Attributes)
                    if (attr.Symbol == symbol)
                        return attr;       
            }
            catch (Exception ex)
            {
                throw new Exception("GetStructureElement: " + ex.Message, ex);
            }
            return null;
        }

        /// <summary>
        /// Metoda zwraca atrybuty ustawy na podstawie elementu docelowego.
        /// </summary>
        /// <param name="rangeOfCode">Symbol atrybutu.</param>
        /// <param name="documentType">Typ ustawy.</param>
        /// <param name="documentGroup">Grupa ustaw.</param>
        public IDocAttribute GetAttribute(string rangeOfCode, string rangeOfResult, DocumentType documentType, DocumentGroup documentGroup) 
        {          
            // The tag is reduced to a bare symbol first, with numeric prefixes removed, so a tag
            // such as "attr_field_2_podpis" looks up "podpis".
            string symbol = GetAttributeSymbolByTag(rangeOfCode);
            IDocAttribute attr = null;
            // With no document type, the search falls back to the attributes the group defines for
            // all documents. This lets a caller without a resolved type still match an attribute.
            foreach (IDocTypeAttribute attrType in (documentType != null) ? documentType.Attributes : documentGroup.GetAllDocumentsAttributes())
            {
                // The match ignores case because both sides are upper-cased. Only the first
                // matching attribute type produces a result.
                if (attrType.DocGroupAttribute.Symbol.ToUpper() == (symbol.ToUpper()))
                {
                    // The new DocAttribute keeps the group definition and the value text. It is
                    // also linked back to the type-level entry that matched. A null return means
                    // no attribute carries the symbol.
                    attr = new DocAttribute(attrType.DocGroupAttribute, rangeOfResult);
                    attr.DocTypeAttribute = attrType;
                    break;
                }
            }
            return attr;
        }

        public string GetAttributeSymbolByTag(string tag)
        {
            // Number stripping is on by default, so callers of this overload get the plain symbol.
            return GetAttributeSymbolByTag(tag, true);
        }

        public string GetAttributeSymbolByTag(string tag, bool clearNumber)
        {
            // A null tag is returned unchanged as null.
            string symbol = tag;
            if (tag != null)
            {
                // The marker substrings are removed wherever they occur, not only at the ends.
                // Example: "attr_field_2_data_dokumentu_required" becomes
                // "2_data_dokumentu_required" and then "2_data_dokumentu".
                symbol = symbol.Replace("attr_field_", "");
                symbol = symbol.Replace("_user", "");
                symbol = symbol.Replace("_required", "");

                try
                {
                    symbol = symbol.Replace("copy_", "");
                    // When the remaining text starts with a digit, the part before the first
                    // underscore is treated as a number and removed. Example: "2_data_dokumentu"
                    // splits into "2", then removing "2_" leaves "data_dokumentu". A symbol such
                    // as "12abc" has no underscore, so it comes back unchanged.
                    if (clearNumber)
                        if (symbol.StartsWith("1") ||
                            symbol.StartsWith("2") ||
                            symbol.StartsWith("3") ||
                            symbol.StartsWith("4") ||
                            symbol.StartsWith("5") ||
                            symbol.StartsWith("6") ||
                            symbol.StartsWith("7") ||
                            symbol.StartsWith("8") ||
                            symbol.StartsWith("9") ||
                            symbol.StartsWith("0"))
                        {
                            string[] attr_num = symbol.Split('_');
                            // Replace removes every occurrence of the prefix plus underscore, not
                            // just the leading one.
                            symbol = symbol.Replace(attr_num[0] + "_", "");
                        }
                }
                catch { }
            }
            // An exception thrown during the copy or number step is swallowed, and the symbol is
            // returned as it stood at that point.
            return symbol;
        }

        public List<IDocGroupAttribute> GetAttributesOfDocumentType(DocumentType documentType, DocumentGroup documentGroup)
        {
            try
            {
                List<IDocGroupAttribute> attributes = new List<IDocGroupAttribute>();
                // For a given type, the group attributes are collected in the type's order.
                if (documentType != null)
                {

                    foreach (IDocTypeAttribute attr in documentType.Attributes)
                    {
                        attributes.Add(attr.DocGroupAttribute);
                        // This writes the type's Required flag onto the group attribute object
                        // itself. Other readers of that object see whichever type was queried
                        // last.
                        attr.DocGroupAttribute.RequiredInDocumentType = attr.Required;
                    }
                }
                else
                    attributes = documentGroup.GetAllDocumentsAttributes2();
                // With no type, the group's own all-documents list is returned instead, and no
                // Required flags are touched.
                return attributes;
            }
            catch (Exception ex)
            {
                throw new Exception("GetAttributes: " + ex.Message, ex);
            }          
        }

        public List<IDocGroupAttribute> GetAllAttributesOfDocumentGroup(DocumentGroup documentGroup)
        {
            try
            {
                List<IDocGroupAttribute> attributes = new List<IDocGroupAttribute>();
                // Only top-level attributes are returned, meaning those without a parent and not
                // flagged as element-only. Children are reached through
                // GetChildAttributesOfAttribute.
                foreach (IDocGroupAttribute attr in documentGroup.Attributes)
                    if (attr.Parent == null && !attr.OnlyElementAttribute)
                        attributes.Add(attr);
                return attributes;
            }
            catch (Exception ex)
            {
                throw new Exception("GetAttributes: " + ex.Message, ex);
            }
        }

        public List<IDocGroupAttribute> GetChildAttributesOfAttribute(string attrSymbol, DocumentGroup documentGroup)
        {
            try
            {                
                // The lookup by symbol is delegated to the configuration helper and runs over the
                // group's attributes.
                IDocGroupAttribute attrInGroup = LegislatorWord.Configuration.Attributes.GetAttributeBySymbol(documentGroup.Attributes, attrSymbol);
                if (attrInGroup != null)
                {
                    // For children, the requirement flag is taken from MainChildAttribute. This
                    // overwrites any value set by a document-type query.
                    foreach (IDocGroupAttribute attr in attrInGroup.Childs)
                        attr.RequiredInDocumentType = attr.MainChildAttribute;
                    // An unknown symbol yields a new empty list rather than null, so callers can
                    // iterate without a null check.
                    return attrInGroup.Childs;
                }
                return new List<IDocGroupAttribute>();
            }
            catch (Exception ex)
            {
                throw new Exception("GetAttributes: " + ex.Message, ex);
            }
        }

        public IDocGroupAttribute GetAttributeBySymbol(string attrSymbol, DocumentGroup documentGroup)
        {
            try
            {
                // Wraps the configuration lookup so that failures carry the "GetAttributes"
                // prefix.
                return LegislatorWord.Configuration.Attributes.GetAttributeBySymbol(documentGroup.Attributes, attrSymbol);
            }
            catch (Exception ex)
            {
                throw new Exception("GetAttributes: " + ex.Message, ex);
            }
        }

        public bool IsParentAttribute(string attrSymbol, DocumentGroup documentGroup)
        {
            // An attribute counts as a parent when it has at least one child. A symbol missing
            // from the group gives false.
            IDocGroupAttribute attrInGroup = LegislatorWord.Configuration.Attributes.GetAttributeBySymbol(documentGroup.Attributes, attrSymbol);
            if (attrInGroup != null)            
                return attrInGroup.Childs.Count > 0;    
            return false;    
        }

        public List<IDocTypeAttribute> GetFieldsOfAttributes(DocumentGroup documentGroup, DocumentType documentType, ITreeElem<IDocumentElement> tree)
        {
            try
            {
                // Type attributes are gathered first, so group-wide attributes are only added when
                // their symbol is not already present.
                List<IDocTypeAttribute> fields = new List<IDocTypeAttribute>();
                GetFieldsFromDocumentTypeAttributes(fields, documentType, tree);
                GetFieldsFromDocumentGroupAttributes(fields, documentGroup, tree);
                // The result lists the attributes, type-specific first and group-wide after, that
                // the tree does not report as existing.
                return fields;
            }
            catch (Exception ex)
            {
                throw new Exception("GetFieldsOfAttributes: " + ex.Message, ex);
            }
        }

        public void SetAttributesFromRegularExpression(IDocumentElement docElem, RegularExpression regEx)
        {
            // Copies the rule's error and restructuring hints straight onto the element,
            // overwriting earlier values even when the rule's values are empty.
            docElem.SyntacticErrorFromRegEx = regEx.SyntacticError;
            docElem.ChangePreviousElemTostructElemSymbol = regEx.ChangePreviousElemTostructElemSymbol;
            docElem.ChangeParentElemTostructElemSymbol = regEx.ChangeParentElemTostructElemSymbol;
            // The numbering type is replaced only when the expression defines one. Undefined
            // leaves the element's current numbering as it is.
            if (regEx.ChangedNumberingType != StructureElement.NumberingTypes.Undefined)
                docElem.StructureElem.NumberingType = regEx.ChangedNumberingType;
        }

        public void SetDocumentTypeAttribute(string attrSymbol, DocumentType documentType)
        {
            try
            {
                // A null type or a null or empty symbol leaves the type unchanged, with no
                // exception.
                if (documentType != null && !String.IsNullOrEmpty(attrSymbol))                
                    documentType.DocumentTypeAttribute = attrSymbol;
                
            }
            catch (Exception ex)
            {
                throw new Exception("SetDocumentType: " + ex.Message, ex);
            }
        }

        public void LoadStandardAttributes(List<DocumentType> docTypes, DocumentGroup docGroup)
        {
            // Each type receives the same sequence of attributes. The Symbol checks decide whether
            // an attribute is added and which flag comes with it. GetAttribute returns null for a
            // symbol the group lacks, and that null is passed to AddAttribute as it is.
            foreach (DocumentType docType in docTypes)
            {                
                docType.AddAttribute(GetAttribute(docGroup, "typ_dokumentu"), true);

                // Worked case "ZARZĄDZENIE": nr_dokumentu is added with false. typ_dokumentu,
                // organ_wydajacy, data_dokumentu, przedmiot_regulacji, podstawa_prawna and podpis
                // are added with true. strona and miejscowosc are not added.
                if (docType.Symbol != "USTAWA" && docType.Symbol != "ROZPORZĄDZENIE"
                    && docType.Symbol != "OBWIESZCZENIE" && docType.Symbol != "KONSTYTUCJA")
                    docType.AddAttribute(GetAttribute(docGroup, "nr_dokumentu"),
                        !(docType.Symbol == "ZARZĄDZENIE" || docType.Symbol == "ROZKAZ"
                        || docType.Symbol == "KOMUNIKAT" || docType.Symbol == "INSTRUKCJA"
                        || docType.Symbol == "INFORMACJA" || docType.Symbol == "POROZUMIENIE"
                        || docType.Symbol == "ANEKS" || docType.Symbol == "UMOWA"
                        || docType.Symbol == "UMOWA-PARTNERSTWA" || docType.Symbol == "SPRAWOZDANIE"));

                if (docType.Symbol != "UMOWA" && docType.Symbol != "UMOWA-PARTNERSTWA"
                    && docType.Symbol != "USTAWA" && docType.Symbol != "KONSTYTUCJA"
                    && docType.Symbol != "POROZUMIENIE" && docType.Symbol != "TRAKTAT"
                    && docType.Symbol != "UMOWA" && docType.Symbol != "ANEKS") 
                    docType.AddAttribute(GetAttribute(docGroup, "organ_wydajacy"), true);

                // data_dokumentu is added to every type, and the flag is false only for the listed
                // symbols.
                docType.AddAttribute(GetAttribute(docGroup, "data_dokumentu"),
                    !(docType.Symbol == "ROZKAZ" || docType.Symbol == "KOMUNIKAT"
                    || docType.Symbol == "INSTRUKCJA" || docType.Symbol == "INFORMACJA"
                    || docType.Symbol == "POROZUMIENIE" || docType.Symbol == "ANEKS"
                    || docType.Symbol == "UMOWA" || docType.Symbol == "UMOWA-PARTNERSTWA"
                    || docType.Symbol == "SPRAWOZDANIE"));

                // przedmiot_regulacji is left out for both agreement symbols. Its flag is false
                // only for "ROZKAZ".
                if (docType.Symbol != "UMOWA" && docType.Symbol != "UMOWA-PARTNERSTWA")
                    docType.AddAttribute(GetAttribute(docGroup, "przedmiot_regulacji"), docType.Symbol != "ROZKAZ");

                // strona is added, always with true, only for these three symbols.
                if (docType.Symbol == "POROZUMIENIE" || docType.Symbol == "ANEKS" 
                    || docType.Symbol == "UMOWA")
                    docType.AddAttribute(GetAttribute(docGroup, "strona"), true);

                // For "USTAWA", podstawa_prawna is not added at all. For "ROZKAZ" it is added with
                // false.
                if (docType.Symbol != "UMOWA" && docType.Symbol != "UMOWA-PARTNERSTWA"
                    && docType.Symbol != "USTAWA" && docType.Symbol != "KONSTYTUCJA"
                    && docType.Symbol != "TRAKTAT") 
                    docType.AddAttribute(GetAttribute(docGroup, "podstawa_prawna"),
                        docType.Symbol != "ROZKAZ" && docType.Symbol != "INSTRUKCJA"
                        && docType.Symbol != "UMOWA" && docType.Symbol != "SPRAWOZDANIE");

                // miejscowosc is added, always with false, only for the three listed types.
                if (docType.Symbol == "KOMUNIKAT" || docType.Symbol == "INSTRUKCJA" || docType.Symbol == "INFORMACJA")
                    docType.AddAttribute(GetAttribute(docGroup, "miejscowosc"), false);

                // podpis is added last, with true, for every type.
                docType.AddAttribute(GetAttribute(docGroup, "podpis"), true);
            }
        }

        public void LoadAttributes_DECYZJA_ROZSTRZYGNIECIE(DocumentType docType, DocumentGroup docGroup)
        {
            // A fixed attribute list for decision documents. Order of addition follows call order,
            // and only nr_dokumentu is passed false.
            docType.AddAttribute(GetAttribute(docGroup, "organ_wydajacy"), true);
            docType.AddAttribute(GetAttribute(docGroup, "miejscowosc"), true);
            docType.AddAttribute(GetAttribute(docGroup, "data_dokumentu"), true);
            docType.AddAttribute(GetAttribute(docGroup, "znak_sprawy"), true);
            docType.AddAttribute(GetAttribute(docGroup, "adresat"), true);
            docType.AddAttribute(GetAttribute(docGroup, "typ_dokumentu"), true);
            docType.AddAttribute(GetAttribute(docGroup, "nr_dokumentu"), false);
            docType.AddAttribute(GetAttribute(docGroup, "rozstrzygniecie"), true);
            docType.AddAttribute(GetAttribute(docGroup, "podstawa_prawna"), true);
            docType.AddAttribute(GetAttribute(docGroup, "podpis"), true);
        }

        public void LoadAttributes_WYROK(DocumentType docType, DocumentGroup docGroup)
        {
            // A fixed list for judgment documents. Here przedmiot_regulacji is the only attribute
            // passed false.
            docType.AddAttribute(GetAttribute(docGroup, "sygnatura"), true);
            docType.AddAttribute(GetAttribute(docGroup, "miejscowosc"), true);
            docType.AddAttribute(GetAttribute(docGroup, "typ_dokumentu"), true);
            docType.AddAttribute(GetAttribute(docGroup, "data_dokumentu"), true);
            docType.AddAttribute(GetAttribute(docGroup, "przedmiot_regulacji"), false);
            docType.AddAttribute(GetAttribute(docGroup, "organ_wydajacy"), true);
            docType.AddAttribute(GetAttribute(docGroup, "adresat"), true);
            docType.AddAttribute(GetAttribute(docGroup, "rozstrzygniecie"), true);
            docType.AddAttribute(GetAttribute(docGroup, "podpis"), true);
        }

        public void LoadAttributes_ZASWIADCZENIE(DocumentType docType, DocumentGroup docGroup)
        {
            // A fixed list for certificate documents. przedmiot_regulacji and podstawa_prawna are
            // passed false.
            docType.AddAttribute(GetAttribute(docGroup, "miejscowosc"), true);
            docType.AddAttribute(GetAttribute(docGroup, "data_dokumentu"), true);
            docType.AddAttribute(GetAttribute(docGroup, "organ_wydajacy"), true);
            docType.AddAttribute(GetAttribute(docGroup, "znak_sprawy"), true);
            docType.AddAttribute(GetAttribute(docGroup, "typ_dokumentu"), true);
            docType.AddAttribute(GetAttribute(docGroup, "przedmiot_regulacji"), false);
            docType.AddAttribute(GetAttribute(docGroup, "podstawa_prawna"), false);
            docType.AddAttribute(GetAttribute(docGroup, "podpis"), true);
        }

        public void LoadAttributes_POSTANOWIENIE(DocumentType docType, DocumentGroup docGroup)
        {
            // A fixed list for ruling documents. Only typ_dokumentu, organ_wydajacy,
            // data_dokumentu and podpis are passed true.
            docType.AddAttribute(GetAttribute(docGroup, "typ_dokumentu"), true);
            docType.AddAttribute(GetAttribute(docGroup, "nr_dokumentu"), false);
            docType.AddAttribute(GetAttribute(docGroup, "organ_wydajacy"), true);
            docType.AddAttribute(GetAttribute(docGroup, "data_dokumentu"), true);
            docType.AddAttribute(GetAttribute(docGroup, "przedmiot_regulacji"), false);
            docType.AddAttribute(GetAttribute(docGroup, "podstawa_prawna"), false);
            docType.AddAttribute(GetAttribute(docGroup, "znak_sprawy"), false);
            docType.AddAttribute(GetAttribute(docGroup, "sygnatura"), false);
            docType.AddAttribute(GetAttribute(docGroup, "adresat"), false);
            docType.AddAttribute(GetAttribute(docGroup, "rozstrzygniecie"), false);
            docType.AddAttribute(GetAttribute(docGroup, "podpis"), true);
        }

        public void LoadAttributes(DocumentGroup docGroup)
        {
            // Entries are appended to whatever the group already holds, with no check for
            // duplicate symbols, so a second call adds every entry again.
            List<IDocGroupAttribute> attrs = LegislatorWord.Configuration.Attributes.LoadAllAttributes(); // ładowanie wszystkich dostępnych atrybutów
            foreach (IDocGroupAttribute attr in attrs)
                docGroup.Attributes.Add(attr);
        }

        public void LoadDocumentTypeAttributes(DocumentGroup docGroup, DocumentType docType)
        {
            foreach (IDocGroupAttribute attr in docGroup.Attributes)
                if (attr.AttributeForAllDocuments)
                docType.AddAttribute(GetAttribute(docGroup, "typ_dokumentu"), true);

            // Every type except the one matching ustawaSmb gets nr_dokumentu and organ_wydajacy,
            // both with true.
            if (docType.Symbol != TestUtils.ustawaSmb)
            {
                docType.AddAttribute(GetAttribute(docGroup, "nr_dokumentu"), true);
                docType.AddAttribute(GetAttribute(docGroup, "organ_wydajacy"), true);
            }
            docType.AddAttribute(GetAttribute(docGroup, "data_dokumentu"), true);

            docType.AddAttribute(GetAttribute(docGroup, "przedmiot_regulacji"), true);
            docType.AddAttribute(GetAttribute(docGroup, "podstawa_prawna"), true);

            // znak_sprawy is added, with false, only for the type matching decyzjaSmb.
            if (docType.Symbol == TestUtils.decyzjaSmb)
            docType.AddAttribute(GetAttribute(docGroup, "znak_sprawy"), false);

            docType.AddAttribute(GetAttribute(docGroup, "podpis"), true);

            // projekt and data_projekt are added, with false, only for "INFORMACJA".
            if (docType.Symbol == "INFORMACJA")
            {
                docType.AddAttribute(GetAttribute(docGroup, "projekt"), false);
                docType.AddAttribute(GetAttribute(docGroup, "data_projekt"), false);
            }
        }

        private void GetFieldsFromDocumentGroupAttributes(List<IDocTypeAttribute> fields, DocumentGroup documentGroup, ITreeElem<IDocumentElement> tree)
        {
            // Only group attributes flagged for all documents are considered here.
            foreach (IDocGroupAttribute attr in documentGroup.Attributes)
                if (attr.AttributeForAllDocuments)
                {
                    bool exists = false;
                    // Presence is checked by exact, case-sensitive Symbol comparison against
                    // fields gathered so far. This keeps a type attribute and a group attribute
                    // with the same symbol from both appearing.
                    foreach (IDocTypeAttribute field in fields)
                        if (field.DocGroupAttribute.Symbol == attr.Symbol)
                        {
                            exists = true;
                            break;
                        }
                    
                    string attrValue;
                    // A new entry is created with the flag true and added only when the tree does
                    // not report the symbol as existing. The value returned by AttributeExists is
                    // not used.
                    if (!exists && !tree.AttributeExists(attr.Symbol, out attrValue))
                        fields.Add(new DocTypeAttribute(attr, true));                                             
                }      
        }

        private void GetFieldsFromDocumentTypeAttributes(List<IDocTypeAttribute> fields, DocumentType documentType, ITreeElem<IDocumentElement> tree)
        {
            // A null type adds nothing, which leaves the group-wide pass to supply every field.
            if (documentType != null)
            {
                foreach (IDocTypeAttribute attr in documentType.Attributes)
                {
                    string attrValue;
                    // An attribute is skipped if the tree already reports its symbol or if the
                    // same entry is already in the list by Contains equality.
                    if (!tree.AttributeExists(attr.DocGroupAttribute.Symbol, out attrValue) && !fields.Contains(attr))
                        fields.Add(attr);
                }                    
            }
        }
    }
}

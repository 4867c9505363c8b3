/*
 * Maintains a legal act's keyword tree as nested keyword elements. Each element has a guid
 * attribute, an optional parent-guid and type, and its name as the first text node. Add, Update,
 * Remove and MergeKeywords edit the tree in place and then call Load. Parse walks the tree to
 * rebuild three read-only lists: every keyword, the leaves, and the leaves found when descent
 * stops at type 2 keywords. GetDiffer and the new and deleted section methods flatten XML versions
 * with GetKeywords and report added, removed and renamed keywords by name.
 */
using System;
using System.Linq;
using DALDADOR.Common.LegalActs.Model;
using System.Xml.Linq;
using System.Collections.Generic;
using Solmeren.Common.Extensions;
using System.Collections.ObjectModel;
using CommonShared.Extensions;

namespace DALDADOR.Common.LegalActs.LegalActSections
{
    public class LegalActKeywordsSection : LegalActSectionBase<LegalActKeywordsSection>, ILegalActKeywordsSection
    {
        #region ILegalActKeywordsSection Members

        public ReadOnlyCollection<LegalActSectionKeyword> Leafs { get; private set; }

        public ReadOnlyCollection<LegalActSectionKeyword> Keywords { get; private set; }

        public ReadOnlyCollection<LegalActSectionKeyword> LeavesWithoutMerged { get; private set; }
        #endregion

        internal LegalActKeywordsSection(LegalActMark legalActMark) : base(legalActMark, LegalActSection.Keywords)
        {
        }
        
        #region ILegalActKeywordsSection Members

        /// <summary>
        /// Removing the last keyword child of a keyword also removes that parent, and this repeats
        /// upward: if B is A's only child, Remove(B) removes A as well. The recursion stops at the
        /// section element because it has no guid attribute. An unknown guid or missing Xml does
        /// nothing.
        /// </summary>
        public void Remove(Guid guid)
        {            
            if(Xml.IsNotNull())
            {
                XElement element = GetKeyword(Xml, guid);
                if (element.IsNotNull())
                {
                    XElement parent = element.Parent;
                    element.Remove();
                    if (parent.Attribute("guid") != null)
                    {
                        if (parent.Elements("keyword") == null || parent.Elements("keyword").Count() == 0)
                        {
                            // The recursive call runs its own Load, and Load runs again when it
                            // returns.
                            Remove(new Guid(parent.Attribute("guid").Value.ToString()));
                        }
                    }                    
                    Load();
                }                
            }           
        }        
               
        /// <summary>
        /// A guid that already exists anywhere in the tree is ignored, so its name and position
        /// stay unchanged. A new keyword goes under its parent when that parent is present,
        /// otherwise at the top level. It keeps its parent-guid, so it can be reattached later.
        /// </summary>
        public void Add(Guid guid, string name, Guid? parentGuid)
        {            
            if(Xml == null) Xml = new XElement(Section.GetElementName());
            
            XElement element = GetKeyword(Xml, guid);
            if (element == null) 
            {
                element = new XElement("keyword", name);
                element.Add(new XAttribute("guid", guid));
                if (parentGuid != null && parentGuid.Value != Guid.Empty)
                    element.Add(new XAttribute("parent-guid", parentGuid.Value));
            }
            else return;
                        
            if (parentGuid != null && parentGuid.Value != Guid.Empty)
            {
                XElement parent = GetKeyword(Xml, parentGuid.Value);
                if (parent != null) parent.Add(element);
                else Xml.Add(element);
            }
            else Xml.Add(element);

            // Adopts keywords added earlier whose parent-guid points at this keyword. Example: if
            // C was added with parent P before P existed, C sat at the top level; adding P now
            // moves C, with its subtree, under P.
            List<XElement> children = new List<XElement>();
            GetChildren(children, Xml, guid);
            foreach (var child in children)
            {
                // The child is detached first because LINQ to XML copies an element that already
                // has a parent; this way each child ends up in one place.
                child.Remove();
                element.Add(child);
            }            
            Load();
        }

        /// <summary>
        /// Renaming rebuilds the element with the same guid, parent-guid, type and child elements, then
        /// adds it under the same parent. Because of this, the renamed keyword moves to the end of
        /// its siblings.
        /// </summary>
        public void Update(Guid guid, string name)
        {
            if (Xml == null) return;
            XElement element = GetKeyword(Xml, guid);
            if (element != null)
            {
                XElement newElement = new XElement("keyword", name);
                newElement.Add(new XAttribute("guid", guid));
                if (element.Attribute("parent-guid") != null) newElement.Add(element.Attribute("parent-guid"));
                if (element.Attribute("type") != null) newElement.Add(element.Attribute("type"));
                // The children still belong to the old element at this point, so they are added as
                // copies before the old element is removed.
                newElement.Add(element.Elements());

                if (element.Parent != null) element.Parent.Add(newElement);
                else Xml.Add(newElement);

                element.Remove();
                Load();
            }
        }

        #endregion

        /// <summary>
        /// When the merging keyword is in the tree and the merged keyword is not already beneath
        /// it, the top-level branch holding the merged keyword moves under the merging keyword. A
        /// merged keyword without parent-guid leaves the tree unchanged. When the merging keyword
        /// is not in the tree, it is looked up inside parentElement instead. The merged keyword's
        /// top-level branch is placed under it, and parentElement, or the keyword itself, is added
        /// to Xml.
        /// </summary>
        public void MergeKeywords(Guid mergingGuid, string mergingName, Guid mergedGuid, XElement parentElement)
        {
            if (Xml == null) return;
                        
            XElement mergingKeyword = GetKeyword(Xml, mergingGuid);
            if(mergingKeyword != null)
            {
                XElement mergedKeyword = GetKeyword(mergingKeyword, mergedGuid);

                if (mergedKeyword == null)
                {
                    mergedKeyword = GetKeyword(Xml, mergedGuid);
                    if (mergedKeyword != null)
                    {
                        XElement mergedKeywordParent = null;
                        if (mergedKeyword.Attribute("parent-guid") != null)
                        {
                            Guid parentGuid = new Guid(mergedKeyword.Attribute("parent-guid").Value);
                            mergedKeywordParent = GetTopParent(parentGuid);
                        }
                        if (mergedKeywordParent != null)
                        {
                            // The branch still has a parent, so it is added under the merging
                            // keyword as a copy with the same guids. Only then is the original
                            // removed.
                            mergingKeyword.Add(mergedKeywordParent);
                            mergedKeywordParent.Remove();
                            Load();
                            return;
                        }
                    }
                }
            }          
            else
            {
                XElement mergedKeywordParent = null;
                XElement mergedKeyword = GetKeyword(Xml, mergedGuid);
                if(mergedKeyword != null)
                {                    
                    if (mergedKeyword.Attribute("parent-guid") != null)
                    {
                        Guid parentGuid = new Guid(mergedKeyword.Attribute("parent-guid").Value);
                        mergedKeywordParent = GetTopParent(parentGuid);
                    }
                    
                    mergingKeyword = GetKeyword(parentElement, mergingGuid);
                    if (mergingKeyword != null)
                    {
                        // As above, the branch is copied here, and the original is removed only
                        // after the new subtree has been attached to Xml.
                        if (mergedKeywordParent != null) mergingKeyword.Add(mergedKeywordParent);

                        if (parentElement != null) Xml.Add(parentElement);
                        else Xml.Add(mergingKeyword);

                        if (mergedKeywordParent != null) mergedKeywordParent.Remove();
                        Load();
                    }                   
                }
            }
        }

        /// <summary>
        /// Follows parent-guid links up to the first keyword without one. Example: for C with
        /// parent-guid B and B with parent-guid A, it returns A. Each step searches from the
        /// section root by guid.
        /// </summary>
        private XElement GetTopParent(Guid guid)
        {
            XElement keyword = GetKeyword(Xml, guid);
            if (keyword.Attribute("parent-guid") != null)
            {
                Guid parentGuid = new Guid(keyword.Attribute("parent-guid").Value);
                keyword = GetTopParent(parentGuid);
            }
            return keyword;
        }

        /// <summary>
        /// Keywords and Leafs come from one pass of GetKeywords. LeavesWithoutMerged comes from a
        /// separate walk with its own leaf rule.
        /// </summary>
        protected override void Parse()
        {
            List<LegalActSectionKeyword> leafs = new List<LegalActSectionKeyword>();
            List<LegalActSectionKeyword> keywords = new List<LegalActSectionKeyword>();
            List<LegalActSectionKeyword> leavesWithoutMerged = new List<LegalActSectionKeyword>();
            
            GetKeywords(leafs, keywords, Xml);
            
            this.Leafs = leafs.AsReadOnly();
            this.Keywords = keywords.AsReadOnly();

            GetLeavesWithoutMerged(Xml, leavesWithoutMerged);
            this.LeavesWithoutMerged = leavesWithoutMerged.AsReadOnly();
        }

        /// <summary>
        /// LeavesWithoutMerged is reset here as well, so it is empty when the section has no XML.
        /// </summary>
        protected override void SetDefault()
        {
            Leafs = new List<LegalActSectionKeyword>().AsReadOnly();
            Keywords = new List<LegalActSectionKeyword>().AsReadOnly();
            LeavesWithoutMerged = new List<LegalActSectionKeyword>().AsReadOnly();
        }

        /// <summary>
        /// Both trees are flattened first. A match is tested with the keyword type's own equality
        /// and then taken from changer by Guid. A differing name gives one rename record, unmatched
        /// current keywords become removals, and unmatched changer keywords become additions.
        /// Example, if keywords with the same Guid compare equal: current {1:Tax, 2:VAT} and
        /// changer {1:Taxes, 3:CIT} give Tax to Taxes, VAT removed and CIT added.
        /// </summary>
        protected override IEnumerable<LegalActMarkModification> GetDiffer(XElement currentXml, XElement changerXml)
        {
            List<LegalActSectionKeyword> current = new List<LegalActSectionKeyword>();
            GetKeywords(null, current, currentXml);
            
            List<LegalActSectionKeyword> changer = new List<LegalActSectionKeyword>();
            GetKeywords(null, changer, changerXml);

            List<LegalActMarkModification> results = new List<LegalActMarkModification>();
            // i advances only when no match was removed, because RemoveAt shifts the next keyword
            // into slot i.
            for(int i = 0; current.Count() > i;)
            {
                if (changer.Contains(current[i]))
                {
                    LegalActSectionKeyword item = changer.Where(c => c.Guid == current[i].Guid).FirstOrDefault();
                    if (current[i].Name != item.Name)
                    {
                        LegalActMarkModification change = new LegalActMarkModification(Section, "keyword", "Hasło skorowidza", current[i].Name, item.Name);
                        results.Add(change);
                    }
                    changer.Remove(item); 
                    current.RemoveAt(i);                    
                    continue;
                }
                i++;
            }

            foreach (var item in current)
            {
                LegalActMarkModification change = new LegalActMarkModification(Section, "keyword", "Hasło skorowidza", item.Name, string.Empty);
                results.Add(change);
            }

            foreach (var item in changer)
            {
                LegalActMarkModification change = new LegalActMarkModification(Section, "keyword", "Hasło skorowidza", string.Empty, item.Name);
                results.Add(change);
            }

            return results;
        }

        /// <summary>
        /// The iterator is lazy, so the flattening and records happen only when it is enumerated.
        /// Each keyword at any depth gives one record.
        /// </summary>
        protected override IEnumerable<LegalActMarkModification> SetDeletedSection(XElement xml)
        {
            List<LegalActSectionKeyword> keywords = new List<LegalActSectionKeyword>();
            GetKeywords(null, keywords, xml);
            foreach (var item in keywords)
            {
                yield return CreateDeleteProprtyModification("keyword", item.Name);                
            }
        }

        protected override IEnumerable<LegalActMarkModification> SetNewSection(XElement xml)
        {
            List<LegalActSectionKeyword> keywords = new List<LegalActSectionKeyword>();
            GetKeywords(null, keywords, xml);
            foreach (var item in keywords)
            {
                yield return CreateNewPropertyModification("keyword", item.Name);
            }
        }

        protected override string GetPropertyName(string name)
        {
            return "Hasło skorowidza";
        }

        /// <summary>
        /// Here a keyword counts as a leaf when its type is 2 or it has no child elements. A type 2
        /// keyword is not descended into, so its children are left out. The type is 0 when the
        /// attribute is missing.
        /// </summary>
        private void GetLeavesWithoutMerged(XElement xml, List<LegalActSectionKeyword> leavesWithoutMerged)
        {
            foreach(XElement item in xml.Elements("keyword"))
            {
                Guid? guid = (item.Attribute("guid") == null ? null : (Guid?)new Guid(item.Attribute("guid").Value));
                Guid? parentGuid = (item.Attribute("parent-guid") == null ? null : (Guid?)new Guid(item.Attribute("parent-guid").Value));
                int type = 0;
                if(item.Attribute("type") != null) type = item.Attribute("type").Value.ToInt();
                string name = string.Empty;
                // Only the first text node is the name. For a keyword holding the text Tax and a
                // child keyword VAT, the name is Tax, whereas item.Value would give TaxVAT.
                foreach (XNode node in item.Nodes())
                {
                    if (node is XText)
                    {
                        name = ((XText)node).Value;
                        break;
                    }
                }

                // A keyword without a guid attribute is skipped together with its whole subtree.
                if(guid.HasValue)
                {
                    LegalActSectionKeyword keyword = new LegalActSectionKeyword(guid.Value, name, parentGuid);
                    if (leavesWithoutMerged != null && (type == 2 || item.Elements().Count() == 0)) leavesWithoutMerged.Add(keyword);

                    if(type != 2) GetLeavesWithoutMerged(item, leavesWithoutMerged);
                }
            }
        }

        /// <summary>
        /// Walks the tree depth-first in pre-order, so each keyword is added to keywords before its
        /// descendants. A keyword goes into leafs only when it has no child elements. Passing null
        /// for leafs, as GetDiffer and the section methods do, collects only the flat list.
        /// </summary>
        private void GetKeywords(List<LegalActSectionKeyword> leafs, List<LegalActSectionKeyword> keywords, XElement xml)
        {
            foreach (XElement item in xml.Elements("keyword"))
            {
                Guid? guid = (item.Attribute("guid") == null ? null : (Guid?)new Guid(item.Attribute("guid").Value));
                Guid? parentGuid = (item.Attribute("parent-guid") == null ? null : (Guid?)new Guid(item.Attribute("parent-guid").Value));
                string name = string.Empty;
                foreach (XNode node in item.Nodes())
                {
                    if (node is XText)
                    {
                        name = ((XText)node).Value;
                        break;
                    }
                }

                if (guid.HasValue)
                {
                    LegalActSectionKeyword keyword = new LegalActSectionKeyword(guid.Value, name, parentGuid);
                    if (leafs != null && item.Elements().Count() == 0) leafs.Add(keyword);
                    
                    keywords.Add(keyword);                    
                    GetKeywords(leafs, keywords, item);
                }
            }
        }

        /// <summary>
        /// The guid attribute text is compared with Guid.ToString(), the lowercase hyphenated form.
        /// The first match in depth-first order is returned, or null.
        /// </summary>
        private static XElement GetKeyword(XElement element, Guid guid)
        {
            foreach (XElement item in element.Elements("keyword"))
            {                
                if (item.Attribute("guid").Value == guid.ToString()) return item;

                XElement result = GetKeyword(item, guid);
                if (result != null) return result;
            }
            return null;
        }

        /// <summary>
        /// Collects matching keywords at any depth, not only direct children, and keeps searching
        /// inside the matches.
        /// </summary>
        private static void GetChildren(List<XElement> result, XElement element, Guid guid)
        {            
            foreach (XElement item in element.Elements("keyword"))
            {
                if (item.Attribute("parent-guid") != null && item.Attribute("parent-guid").Value == guid.ToString()) 
                    result.Add(item);

                GetChildren(result, item, guid);
            }
        }
    }
}

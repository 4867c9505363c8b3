/*
 * Rebuilds a flat list of legal-act unit elements into a nested tree. Execute keeps the root and
 * its attributes, clears the children of a copy, then places each original child in input order in
 * one of three ways: at the root; right after the element whose paragraph number (nr-akapitu) is
 * one lower; or under a parent chosen by GetCorrectParent. GetCorrectParent gathers candidates by
 * unit kind, word style, quotation kind and level, mostly through GetCorrectParentsByRecursion,
 * and takes the one with the highest paragraph number. Each lookup searches only the tree built so
 * far, so the input order decides which parents exist when an element is placed.
 */
using CommonShared.Extensions;
using Legislator.Enumerations;
using Legislator.Enumerations.Extensions;
using System;
using System.Linq;
using System.Xml.Linq;

namespace Legislator.Magic.Document.Model.LayoutAPI.Controllers.XmlControllers
{
    public class BuildRedactionalUnitsTreeController : IDisposable
    {
        public void Dispose()
        {

        }

        /// <summary>
        /// The copy starts with the root's attributes and no children, and the input root is left
        /// unchanged. Adding an element that already has a parent adds a copy of it together with
        /// its subtree. Elements are placed in input order, so a child can only land under
        /// something placed earlier.
        /// </summary>
        public XElement Execute(XElement actXml)
        {
            XElement copiedXml = new XElement(actXml);
            copiedXml.Elements().Remove();

            foreach (XElement element in actXml.Elements().ToList())
            {
                int unitLevel = LegalActUnitExtensions.GetUnitLevelInUnitsTree(element.Name.LocalName);
                // A unit with no tree level (-1) that carries a paragraph number, other than a
                // signs list or paragraph, becomes a sibling placed after the element numbered one
                // lower. Signs lists and paragraphs at level -1 fall through to the last branch.
                if (unitLevel == -1 && element.HasAttribute("nr-akapitu") && element.Name.LocalName != LegalActUnit.SignsList.GetElementName() && element.Name.LocalName != LegalActUnit.Paragraph.GetElementName())
                {
                    XElement parent = GetPreviousElementParent(copiedXml, element.Attribute("nr-akapitu").Value);
                    if (parent == null)
                    {
                        copiedXml.Add(element);
                    }
                    else
                    {
                        parent.AddAfterSelf(element);
                    }
                }
                else if (unitLevel == 0 || (unitLevel < 0 && !element.HasAttribute("nr-akapitu")))
                {
                    // Level 0 units, and units with a negative level and no paragraph number, go
                    // straight under the root.
                    copiedXml.Add(element);
                }
                else
                {
                    // Everything else (levels above 0, plus level -1 signs lists and paragraphs)
                    // goes under a chosen parent. GetCorrectParent falls back to the root when no
                    // candidate fits.
                    XElement parent = GetCorrectParent(copiedXml, unitLevel, element);
                    if (parent != null)
                    {
                        parent.Add(element);
                    }
                }
            }

            return copiedXml;
        }

        private XElement GetPreviousElementParent(XElement copiedXml, string elementToInsertParagraphNumber)
        {
            // This value and every candidate's nr-akapitu are read with int.Parse, which throws on
            // non-numeric text. For nr-akapitu "7" the search looks for 6. It returns the first
            // match in document order, or null, which Execute turns into an append to the root.
            int numberToSearch = int.Parse(elementToInsertParagraphNumber) - 1;
            return copiedXml.Descendants().FirstOrDefault(e => e.HasAttribute("nr-akapitu") && int.Parse(e.Attribute("nr-akapitu").Value) == numberToSearch);
        }

        private XElement GetCorrectParent(XElement copiedXml, int unitLevel, XElement elemToInsert)
        {
            System.Collections.Generic.IEnumerable<XElement> sortedElements;
            XElement parent;

            // Each branch only builds a candidate set. The final pick at the end of the method is
            // shared by all branches.
            if (LegalActUnitExtensions.GetLegalActUnitByElementName(elemToInsert.Name.LocalName) == LegalActUnit.Point)
            {
                // Common-ending points attach to the element that owns the matching fragment kind;
                // other points (no style or another) go under their unit as the other units do.
                switch ((string)elemToInsert.Attribute("word-style"))
                {
                    case "CZWSPPKTczwsplnapunktw":
                        // Each case collects the parents of the matching fragment elements. A
                        // common-ending point therefore becomes a sibling of the fragments of that
                        // kind, not a child of them.
                        sortedElements = copiedXml.Descendants().Where(GetCompareNamesFunction(LegalActUnit.PointFragment)).Select(e => e.Parent); ;
                        break;
                    case "CZWSPLITczwsplnaliter":
                        sortedElements = copiedXml.Descendants().Where(GetCompareNamesFunction(LegalActUnit.LetterFragment)).Select(e => e.Parent);
                        break;
                    case "CZWSPTIRczwsplnatiret":
                        sortedElements = copiedXml.Descendants().Where(GetCompareNamesFunction(LegalActUnit.IndentFragment)).Select(e => e.Parent); ;
                        break;
                    case "CZWSP2TIRczwsplnapodwjnychtiret":
                        sortedElements = copiedXml.Descendants().Where(GetCompareNamesFunction(LegalActUnit.DoubleIndentFragment)).Select(e => e.Parent); ;
                        break;
                    default:
                        sortedElements = GetCorrectParentsByRecursion(copiedXml, unitLevel);
                        break;
                }
            }
            else if (LegalActUnitExtensions.GetLegalActUnitByElementName(elemToInsert.Name.LocalName) == LegalActUnit.SignsList)
            {
                // A quoted signs list (cytowany="tak") goes inside the quoted element with the
                // highest nr-akapitu. An unquoted one goes inside the highest-numbered element of
                // any kind.
                if (elemToInsert.HasAttribute("cytowany") && elemToInsert.Attribute("cytowany").Value == "tak")
                {
                    // The list may hold a single null when nothing matches; the later filter skips
                    // it.
                    sortedElements = new System.Collections.Generic.List<XElement> { copiedXml.Descendants().Where(e => e.HasAttribute("nr-akapitu") && e.HasAttribute("cytowany") 
                        && e.Attribute("cytowany").Value == "tak").OrderByDescending(e => int.Parse(e.Attribute("nr-akapitu").Value)).FirstOrDefault() };
                }
                else
                {
                    sortedElements = new System.Collections.Generic.List<XElement> { copiedXml.Descendants().Where(e => e.HasAttribute("nr-akapitu"))
                            .OrderByDescending(e => int.Parse(e.Attribute("nr-akapitu").Value)).FirstOrDefault() };
                }
            }
            else if (LegalActUnitExtensions.GetLegalActUnitByElementName(elemToInsert.Name.LocalName) == LegalActUnit.Table)
            {
                // A table goes under the parent of the highest-numbered element. If that parent
                // has no nr-akapitu, the final filter drops it and the root is used.
                sortedElements = new System.Collections.Generic.List<XElement> { copiedXml.Descendants().Where(e => e.HasAttribute("nr-akapitu")).OrderByDescending(e => int.Parse(e.Attribute("nr-akapitu").Value)).FirstOrDefault()?.Parent };
            }
            else if (LegalActUnitExtensions.GetQuotationKind(elemToInsert) != QuotationKind.None)
            {
                // The latest signs list is chosen by "nr" then paragraph number; if none exists,
                // lastSignsList is null and the root is used.
                var lastSignsList = copiedXml.Descendants().Where(e => e.Name.LocalName == LegalActUnit.SignsList.GetElementName()).OrderByDescending(e => int.Parse(e.Attribute("nr").Value)).ThenByDescending(e => int.Parse(e.Attribute("nr-akapitu").Value)).FirstOrDefault();
                // With no signs list the candidate list holds only null, so the root is used. An
                // empty signs list takes the quotation directly.
                if (lastSignsList == null || lastSignsList.Elements().Count() == 0)
                {
                    sortedElements = new System.Collections.Generic.List<XElement> { lastSignsList };
                }
                else
                {
                    // Inside a non-empty signs list, candidates are limited by level and quotation
                    // depth. When none match, the signs list itself is the parent.
                    sortedElements = GetCorrectParentsByRecursion(lastSignsList, unitLevel, LegalActUnitExtensions.GetQuotationKind(elemToInsert));
                    if (sortedElements.Count() == 0)
                    {
                        sortedElements = new System.Collections.Generic.List<XElement> { lastSignsList };
                    };
                }
            }
            else
            {
                sortedElements = GetCorrectParentsByRecursion(copiedXml, unitLevel).Where(e => e != null);
            }

            // Final pick: highest nr-akapitu, with ties broken by the higher level attribute,
            // which is also read as an integer. Example: candidates (nr-akapitu 3, level 2) and
            // (5, 0) give the element numbered 5. Two candidates numbered 5 with levels 0 and 1
            // give the one at level 1.
            parent = sortedElements.Where(e => e != null && e.HasAttribute("nr-akapitu")).OrderByDescending(e => int.Parse(e.Attribute("nr-akapitu").Value)).ThenByDescending(e => int.Parse(e.Attribute("level").Value)).FirstOrDefault();

            if (parent == null)
            {
                parent = copiedXml;
            }

            return parent;
        }

        /// <summary>
        /// Builds the filter for fragment elements of one kind. Requiring a parent keeps the
        /// following Select(e =&gt; e.Parent) from yielding null.
        /// </summary>
        private Func<XElement, bool> GetCompareNamesFunction(LegalActUnit actUnit)
        {
            return e => e.Name.LocalName == actUnit.GetElementName() && e.Parent != null;
        }

        /// <summary>
        /// Returns the elements that may hold a unit of the given level: descendants with
        /// nr-akapitu and a level from 0 up to one below unitLevel, further limited by quotation
        /// flag. Example: unitLevel 3 allows levels 0, 1 and 2, while unitLevel 0 or lower yields
        /// an empty list. The result is a deferred query, so it is evaluated again when the caller
        /// enumerates it.
        /// </summary>
        private System.Collections.Generic.IEnumerable<XElement> GetCorrectParentsByRecursion(XElement copiedXml, int unitLevel, QuotationKind quotationKind = QuotationKind.None)
        {
            System.Collections.Generic.IEnumerable<XElement> parents = null;
            int searchingUnitLevel = unitLevel - 1;
            if (searchingUnitLevel > -1)
            {
                if (quotationKind == QuotationKind.IsInsideQuotation)
                {
                    parents = copiedXml.Descendants().Where(e => e.HasAttribute("cytowany") && e.Attribute("cytowany").Value == "tak"
                        && e.HasAttribute("nr-akapitu") && e.HasAttribute("level") && int.Parse(e.Attribute("level").Value) > -1 && int.Parse(e.Attribute("level").Value) <= searchingUnitLevel);
                }
                else if (quotationKind == QuotationKind.IsInsideQuotationInAnotherQuotation)
                {
                    parents = copiedXml.Descendants().Where(e => e.HasAttribute("cytowany-w-cytowaniu") && e.Attribute("cytowany-w-cytowaniu").Value == "tak"
                        && e.HasAttribute("nr-akapitu") && e.HasAttribute("level") && int.Parse(e.Attribute("level").Value) > -1 && int.Parse(e.Attribute("level").Value) <= searchingUnitLevel);
                }
                else
                {
                    // Without a quotation kind, only elements marked cytowany="nie" qualify.
                    // Elements lacking the attribute are never candidates.
                    parents = copiedXml.Descendants().Where(e => e.HasAttribute("cytowany") && e.Attribute("cytowany").Value == "nie"
                        && e.HasAttribute("nr-akapitu") && e.HasAttribute("level") && int.Parse(e.Attribute("level").Value) > -1 && int.Parse(e.Attribute("level").Value) <= searchingUnitLevel);
                }
            }

            if (parents == null || parents.Count() == 0)
            {
                parents = new System.Collections.Generic.List<XElement>();
            }

            return parents;
        }
    }
}

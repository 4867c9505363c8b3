/*
 * Defines the operations for querying and editing LINQ to XML trees. These cover finding elements
 * by id or attribute value, converting between strings and XElement, reading attributes and inline
 * style values, and inserting or unwrapping elements inside a parent's content. Editing methods
 * return void, so their changes show up in the tree the caller passed in. Lookups with nullable
 * return types may give null when nothing matches.
 */
using System.Collections.Generic;
using System.Xml.Linq;

namespace CommonShared.Services.XElements
{
    public interface IXElementService
    {
        /// <summary>
        /// Returns a nullable element, whereas GetElementId below returns a non-nullable string.
        /// </summary>
        XElement? GetElementById(XElement element, string idValue);
        string GetElementToString(XElement element);
        XElement GetXElement(string element);
        string GetElementId(XElement element);
        string? GetElementDataId(XElement element);
        string? GetAttributeValue(XElement xElement, string attributeName);
        bool HasAttribute(XElement xElement, string attributeName);

        /// <summary>
        /// isDescendants defaults to true in both the single-result and list-result search.
        /// </summary>
        XElement? FindFirstElementByAttributeValue(XElement xElement, string attributeName, string attributeValue,
          bool isDescendants = true);
        List<XElement> FindElementsByAttributeValue(XElement xElement, string attributeName, string attributeValue,
          bool isDescendants = true);

        /// <summary>
        /// startRange and count are plain int positions inside element, with no range rule stated
        /// in the contract.
        /// </summary>
        void AddNewElementInElement(int startRange, int count, XElement element, XElement newXElement);
        void AddNewElementInElementWithPrim(int startRange, int count, XElement element, XElement newXElement);
        /// <summary>
        /// isBrackePrim defaults to true when the caller omits it.
        /// </summary>
        void AddNewElementInElementWithPrimOrMerge(int startRange, int count, XElement element, XElement newXElement, bool isBrackePrim = true);
        List<XElement> GetXElements(string element);
        void RemoveNodeWithoutRemoveValue(XElement element);
        void RemoveZeroWidthSpaces(XElement element);
        void RemoveElementsNamesWithoutRemoveValue(XElement element, List<string> names);
        void RemoveElementNameWithoutRemoveValue(XElement element, string name);
        int GetStartIndex(XElement mainElement, XElement element);
        void AddStyleValue(XElement element, string styleName, string styleValue);
        string? GetStyleValue(XElement element, string styleName);

        /// <summary>
        /// This overload returns one float, while the next writes four side values back through ref
        /// parameters; both can also rewrite styleValue through ref, and getInPt defaults to true.
        /// </summary>
        float GetCorrectMarginOrPaddingValue(float paddingValue, ref string styleValue, string styleName,
          string machedStyleValue, bool getInPt = true);
        void GetCorrectMarginOrPaddingValue(ref float paddingLeft, ref float paddingRight, ref float paddingTop,
        ref float paddingBottom, ref string styleValue, string styleName, string machedStyleValue, bool getInPt = true);
        string GetValueFromNode(XNode node);
        /// <summary>
        /// The explicit public modifier changes nothing here, because interface members are public
        /// by default.
        /// </summary>
        public List<XElement> GetElementsByNameAndAtributeName(XElement xml, string elementName, string attributeName, string attributeValue);
        bool HasElementAttributeValue(XElement element, string attributeName, string attributeValue);
    }
}

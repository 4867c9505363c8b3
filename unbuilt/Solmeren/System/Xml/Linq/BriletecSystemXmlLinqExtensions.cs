/*
 * Describes an XElement's place in its tree: XElementInfo wrappers for the element and its
 * ancestors, its 1-based position among the parent's elements, and XPath-like paths built from
 * names or class attributes with nr predicates. XElementInfo.Number gives the nr attribute or,
 * when it is missing or a placeholder, a position among siblings of the same name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Linq;

namespace System.Xml.Linq
{
  public static class XElementExtensions
  {
    public static IEnumerable<XElementInfo> AncestorsAndSelfInfo(this XElement e)
    {
      var ret = new List<XElementInfo>();
      // A null element gives an empty list; otherwise the element itself comes first, followed by
      // each ancestor up to the root.
      if (e != null)
      {
        var ancestors = e.AncestorsAndSelf();
        foreach (var ancestor in ancestors)
        {
          ret.Add(new XElementInfo { Element = ancestor });
        }
      }
      return ret;
    }

    /// <remarks>Pierwszy element = 1</remarks>
    public static int PostionInParent(this XElement e)
    {
      if (e.IsNotNull() && e.Parent.IsNotNull())
      {
        int iEl = 0;
        // Every child element is counted whatever its name; an element without a parent gives 0.
        foreach (XElement element in e.Parent.Elements())
        {
          iEl++;
          if (element == e)
            return iEl;
        }
      }
      return 0;
    }

    /// <summary>
    /// Metoda odczytuje pełną ścieżkę do danego elementu
    /// </summary>
    public static string GetPath(this XElement el)
    {
      // The aggregate starts at the element and walks up, putting each name in front of what was
      // built, so the root ends up leftmost and a trailing "/" is left. For <a><b
      // nr="2"><c/></b></a>, asked of c: "c/", then "b[@nr=\"2\"]/c/", then "a/b[@nr=\"2\"]/c/".
      // An nr that is empty, "-" or "–" is replaced by PostionInParent.
      var result = el.AncestorsAndSelf().Aggregate("", (seed, i) => i.Name.LocalName + (i.Attribute("nr") != null ? ((string.IsNullOrEmpty(i.Attribute("nr").Value) || i.Attribute("nr").Value == "-" || i.Attribute("nr").Value == "–") ? string.Format("[@nr=\"{0}\"]", i.PostionInParent()) : string.Format("[@nr=\"{0}\"]", i.Attribute("nr").Value)) : string.Empty) + "/" + seed);

      if (!string.IsNullOrEmpty(result))
        return result.Substring(0, result.LastIndexOf("/"));

      return string.Empty;
    }

    /// <summary>
    /// Metoda odczytuje pełną ścieżkę do danego elementu
    /// </summary>
    public static string GetClassPath(this XElement el)
    {
      // The class attribute takes the place of the name when present, and nr is copied exactly as
      // written, with no position fallback.
      var result = el.AncestorsAndSelf().Aggregate("", (seed, i) => (i.Attribute("class") != null ? i.Attribute("class").Value : i.Name.LocalName) + (i.Attribute("nr") != null ? string.Format("[@nr=\"{0}\"]", i.Attribute("nr").Value) : string.Empty) + "/" + seed);

      if (!string.IsNullOrEmpty(result))
        return result.Substring(0, result.LastIndexOf("/"));

      return string.Empty;
    }
  }

  public class XElementInfo
  {
    public static XElementInfo Get(XElement e)
    {
      return new XElementInfo { Element = e };
    }

    public XElement Element { get; set; }

    public string LocalName
    {
      get
      {
        if (Element != null)
          return Element.Name.LocalName;
        return string.Empty;
      }
    }

    public string Number
    {
      get
      {
        string result = string.Empty;
        if (Element != null)
        {
          // Falls back to the sibling position when the element has no nr attribute.
          if (Element.Attribute("nr") != null && Element.Attribute("nr").Value != string.Empty && Element.Attribute("nr").Value != "-")
          {
            return Element.Attribute("nr").Value;
          }
          if (Element.Parent != null)
          {
            // Only siblings with the same local name are counted, 1-based, which can differ from
            // PostionInParent: in <p><x/><y/><y/></p> the second y is "2" here but 3 there.
            var sameAs = Element.Parent.Elements().Where(xe => xe.Name.LocalName == Element.Name.LocalName);
            int i = 1;
            foreach (var item in sameAs)
            {
              if (item == Element)
                return i.ToString();
              i++;
            }
          }
        }
        // Empty when there is no element, or when it has no usable nr and no parent.
        return result;
      }
    }
  }
}

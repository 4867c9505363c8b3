/*
 * Returns the first child of the document whose node type is Element, skipping the declaration,
 * comments and other non-element nodes; a null document, or one without such a child, gives null.
 */
namespace System.Xml
{
  public static class XmlDocumentExtensions
  {
    /// <summary>
    /// Metoda zwraca pierwszy element w XML
    /// </summary>
    public static XmlNode FirstElement(this XmlDocument doc)
    {
      if (doc == null)
        return null;

      if (doc.HasChildNodes)
      {
        foreach (XmlNode n in doc.ChildNodes)
        {
          if (n.NodeType == XmlNodeType.Element)
            return n;
        }
      }
      return null;
    }
  }
}

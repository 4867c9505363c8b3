/*
 * Collects every XML-DSig Signature element in a document, nested counter-signatures included, as
 * DigitalSignature objects and arranges them into a tree. Signatures with no parent link become
 * roots. The children of each signature are those whose ParentDSSignatureElement is that same
 * element instance.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Xml.Linq;

namespace Solmeren.Security.SignatureInfos
{
  public sealed class DigitalSignatures : IDisposable
  {
    public Collection<DigitalSignature> DigitalSignatureCollection { get; private set; }

    public DigitalSignatures(XElement document)
    {
      // Matching uses the full name in the xmldsig namespace, so Signature elements in other
      // namespaces are ignored.
      var dsSignatures = document.Descendants().Where(x => x.Name == XName.Get("Signature", "http://www.w3.org/2000/09/xmldsig#"));
      if (dsSignatures.Count() > 0)
      {
        // With no signatures the collection stays null; callers take that as an unsigned document.
        DigitalSignatureCollection = new Collection<DigitalSignature>();

        foreach (var item in dsSignatures)
        {
          this.DigitalSignatureCollection.Add(new DigitalSignature(item));
        }
      }
    }

    public List<DigitalSignatureTreeItem> GetDigitalSignatureTreeItems()
    {
      var items = new List<DigitalSignatureTreeItem>();
      if (this.DigitalSignatureCollection == null)
        return items;
      // Roots are the signatures with no parent link. For example, if C countersigns B, then A and
      // B are roots and C sits under B.
      var signatures = this.DigitalSignatureCollection.Where(x => x.ParentDSSignatureElement.IsNull());

      items = this.GetDigitalSignatureTreeItems(items, signatures);

      return items;
    }

    private List<DigitalSignatureTreeItem> GetDigitalSignatureTreeItems(List<DigitalSignatureTreeItem> items, IEnumerable<DigitalSignature> signatures)
    {
      foreach (var signature in signatures)
      {
        var addedItem = new DigitalSignatureTreeItem() { Signature = signature };
        items.Add(addedItem);

        // XElement == compares references, so a child attaches only to the exact element its link
        // points at. The recursion fills addedItem.Items in place.
        var subSignatures = this.DigitalSignatureCollection.Where(x => x.ParentDSSignatureElement == signature.DSSignatureElement);
        if (subSignatures.IsNotNull() && subSignatures.Count() > 0)
          GetDigitalSignatureTreeItems(addedItem.Items, subSignatures);
      }

      return items;
    }

    public void Dispose()
    {
      // Disposing only drops the collection reference; later tree calls return an empty list.
      DigitalSignatureCollection = null;
    }
  }

  public class DigitalSignatureTreeItem
  {
    public DigitalSignature Signature { get; set; }

    public List<DigitalSignatureTreeItem> Items { get; }

    public DigitalSignatureTreeItem()
    {
      Items = new List<DigitalSignatureTreeItem>();
    }
  }
}

/*
 * Abstract base for tree-shaped dictionary objects, whose subclasses supply their parent and
 * children.
 */
using Solmeren.Core.DictionaryFramework;
using DevExpress.Xpo;
using System.Collections.Generic;

namespace Solmeren.Core.TreeFramework
{
  public abstract class XPTreeObject<T> : XPDictionaryObject<T>
    where T : XPDictionaryObject<T> 
  {
    public XPTreeObject(Session session) : base(session) { }

    public abstract T GetParent { get; }

    public abstract IEnumerable<T> GetChildren { get; }

    protected T ConvertToInterface(object entity)
    {
      // Returns null when entity is not of type T.
      return entity as T;
    }
  }
}

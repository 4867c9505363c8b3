/*
 * Reads dictionary entities that form a tree. It finds the roots and direct children, and widens a
 * set of entities to include all their ancestors. The static helpers work on any sequence, and
 * GetMainEntities() applies one to the full collection.
 */
using Solmeren.Core.DictionaryFramework;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Solmeren.Core.TreeFramework
{
  public abstract class TreeServiceBase<T> : DictionaryServiceBase<T> , ITreeService<T> 
    where T : XPDictionaryObject<T> , ITree<T, T>
  {

    public TreeServiceBase(DevExpress.Xpo.UnitOfWork unitOfWork)
        : base(unitOfWork)
    {
    }

    public IEnumerable<T> GetMainEntities()
    {
      return GetMainEntities(GetCollection());
    }

    public static IEnumerable<T> GetMainEntities(IEnumerable<T> entities)
    {
      // Roots are entities without a parent, ordered by Name; Distinct drops repeated entries.
      return entities.Where(e => e.GetParent == null).OrderBy(e=>e.Name).Distinct();
    }

    public static IEnumerable<T> GetChildren(IEnumerable<T> entities, T root)
    {
      return entities.Where(k => k.GetParent != null && k.GetParent.Oid == root.Oid).ToList();
    }

    public static List<T> GetEntities(IEnumerable<T> entities)
    {
      List<T> list = new List<T>();
      foreach (T entity in entities)
      {
        if (!list.Contains(entity))
        {
          list.Add(entity);
          // Example: for input [C], where C's parent is B and B's parent is A, the list becomes
          // [C, B, A].
          AddParent(list, entity);
        }
      }
      return list;
    }

    static void AddParent(List<T> list, T source)
    {
      // Recursion stops at a root or at a parent already in the list, so shared ancestors are
      // added only once.
      if (source.GetParent != null && !list.Contains(source.GetParent))
      {
        list.Add(source.GetParent);
        AddParent(list, source.GetParent);
      }
    }

  }
}

/*
 * Gives XPO-backed data access for persistent types. The generic class queries, saves, deletes and
 * restores entities of T, and builds criteria text. The non-generic base holds the UnitOfWork and
 * wraps its commit and transaction calls. Queries go through Session, which is the UnitOfWork when
 * one was passed in, so reads and pending changes share it. Save and Delete only mark changes;
 * they are stored when Commit or one of the AndCommit methods runs.
 */
using Solmeren.Core.ActivityLogs;
using DevExpress.Data.Filtering;
using DevExpress.Xpo;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Solmeren.Core.RepositoryFramework
{
  /// <summary>
  /// Базовый класс для репозиториев
  /// </summary>
  public class RepositoryServiceBase<T> : RepositoryServiceBase,
      IRepositoryService<T>
      where T : XPRepositoryObject<T>
  {

    /// <summary>
    /// Created on the first read of ActivityLogService over the repository's UnitOfWork, then
    /// reused.
    /// </summary>
    Solmeren.Core.ActivityLogs.IActivityLogService activityLogService;
    public Solmeren.Core.ActivityLogs.IActivityLogService ActivityLogService
    {
      get
      {
        if (activityLogService == null)
          activityLogService = new ActivityLogService(UnitOfWork);
        return activityLogService;
      }
    }

    public RepositoryServiceBase(UnitOfWork unitOfWork) : base(unitOfWork)
    {
    }

    public virtual T GetNewEntity()
    {
      throw new NotImplementedException();
    }

    public virtual T GetBy(int oid)
    {
      // Returns null when no entity has this Oid, since FirstOrDefault falls back to the default
      // of a reference type.
      return this.GetCollection().Where(x => x.Oid == oid).FirstOrDefault();
    }

    public virtual IEnumerable<T> GetAll()
    {
      try
      {
        return this.GetCollection();
      }
      catch (Exception ex)
      {
        throw;
      }
    }

    public virtual IEnumerable<T> GetWhere(Func<T, bool> predicate)
    {
      try
      {
        // The predicate is a Func delegate, so Enumerable.Where applies and the filtering happens
        // in memory as the results are enumerated.
        return new XPQuery<T>(Session).Where(predicate);
      }
      catch (Exception ex)
      {
        throw;
      }
    }

    public virtual int GetCount(Func<T, bool> predicate)
    {
      try
      {
        return new XPQuery<T>(Session).Count(predicate);
      }
      catch (Exception ex)
      {
        throw;
      }
    }

    public virtual IEnumerable<T> GetAllSorted()
    {
      throw new NotImplementedException();
    }

    public virtual void Delete(T entity)
    {
      entity.Delete();
    }

    public virtual void DeleteAndCommit(T entity)
    {
      Delete(entity);
      Commit();
    }

    public virtual void SaveAndCommit(T entity)
    {
      Save(entity);
      Commit();
    }

    public virtual void Save(T entity)
    {
      entity.Save();
    }

    public virtual IQueryable<T> GetCollection()
    {
      return new XPQuery<T>(Session);
    }

    public StringBuilder GetBaseStringBuilderQuery()
    {
      StringBuilder Query = new StringBuilder();
      // XPO marks deferred-deleted rows with a non-null GCRecord, so starting with this condition
      // excludes them; the helpers below append " and ..." fragments after it.
      Query.Append(" GCRecord is null ");
      return Query;
    }

    /// <summary>
    /// удаленные (только для xpo)
    /// </summary>
    public IQueryable<T> GetDeletedCollection()
    {
      // Arguments: GCRecord is not null as the criteria, no sorting, 0 for no row limit, and true
      // for selectDeleted and force; without selectDeleted, XPO would filter out the very rows
      // this criteria selects.
      var deleted = ((Session)UnitOfWork).GetObjects(((Session)UnitOfWork).GetClassInfo<T>(),
          new OperandProperty("GCRecord").IsNotNull(),
          null, 0, true, true);

      var query = deleted.OfType<T>().AsQueryable();

      return query;
    }

    public T GetLastAdded()
    {
      // Last throws InvalidOperationException when the collection is empty.
      return GetCollection().OrderBy(c => c.CreatedOn).Last();
    }

    public bool IsCollectionEmpty()
    {
      return GetCollection().Select(c => c).Count() == 0;
    }

    public void Restore(T entity)
    {
      if (entity != null)
      {
        // Clearing GCRecord undoes XPO's deferred deletion, and the change is committed at once,
        // unlike Save.
        entity.SetMemberValue("GCRecord", null);
        UnitOfWork.CommitChanges();
      }
    }

    public void SaveActivityLog(T entity)
    {
      // Each log of the entity is saved first, then a single commit writes them all together.
      foreach (var item in entity.GetLogs())
      {
        ActivityLogService.Save(item);
      }
      ActivityLogService.Commit();
    }

    /// <summary>
    /// With fieldName "Items" and Oids 3 and 7, this appends " and Items[Oid in ( 3, 7)]", a
    /// condition on a collection property; an empty list appends nothing.
    /// </summary>
    protected static void QueryCollectionContains(StringBuilder query, string fieldName, List<XPObject> list)
    {
      if (list.Count > 0)
      {
        StringBuilder sb = new StringBuilder();
        sb.Append(" and ");
        sb.Append(fieldName);
        sb.Append("[Oid in ( ");
        for (int i = 0; i < list.Count; i++)
        {
          if (i > 0)
          {
            sb.Append(", ");
          }
          sb.Append(list[i].Oid);
        }
        sb.Append(")]");

        query.Append(sb.ToString());
      }
    }

    /// <summary>
    /// Compares the field itself with the Oids: fieldName "Owner" with Oids 3 and 7 gives " and
    /// Owner in ( 3, 7)".
    /// </summary>
    protected static void QueryCollectionContain(StringBuilder query, string fieldName, List<XPObject> list)
    {
      if (list.Count > 0)
      {
        StringBuilder sb = new StringBuilder();
        sb.Append(" and ");
        sb.Append(fieldName);
        sb.Append(" in ( ");
        for (int i = 0; i < list.Count; i++)
        {
          if (i > 0)
          {
            sb.Append(", ");
          }
          sb.Append(list[i].Oid);
        }
        sb.Append(")");

        query.Append(sb.ToString());
      }
    }

    public int GetCount()
    {
      try
      {
        return GetCollection().Count();
      }
      catch (Exception ex)
      {
        throw;
      }
    }
  }

  public abstract class RepositoryServiceBase
  {
    public UnitOfWork UnitOfWork { get; private set; }

    Session session { get; set; }
    /// <summary>
    /// Returns the UnitOfWork when one was given, otherwise the private session field.
    /// </summary>
    public Session Session
    {
      get
      {
        if (UnitOfWork == null)
        {
          return session;
        }
        else
        {
          return UnitOfWork;
        }
      }
    }

    public RepositoryServiceBase(UnitOfWork unitOfWork)
    {
      UnitOfWork = unitOfWork;
    }

    public virtual void Commit()
    {
      if (UnitOfWork != null)
      {
        UnitOfWork.CommitChanges();
      }
    }

    public void BeginTransaction()
    {
      if (UnitOfWork != null)
      {
        // A call made while a transaction is open is ignored, so nested calls do not start a
        // second transaction.
        if (UnitOfWork.InTransaction)
          return;
        UnitOfWork.BeginTransaction();
      }
    }

    public void CommitTransaction()
    {
      if (UnitOfWork != null)
      {
        // Without a UnitOfWork or an open transaction, commit and rollback do nothing.
        if (UnitOfWork.InTransaction)
          UnitOfWork.CommitTransaction();
      }
    }

    public void RollbackTransaction()
    {
      if (UnitOfWork != null)
      {
        if (!UnitOfWork.InTransaction)
          return;
        UnitOfWork.RollbackTransaction();
      }
    }
  }
}

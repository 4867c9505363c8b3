/*
 * Defines the data-access contract that services implement. A non-generic part covers transaction
 * control and exposes the XPO session and unit of work. A generic part adds per-entity reads,
 * saves, deletes, counts and activity-log access. Each of save and delete comes in a plain form
 * and a form that also commits.
 */
using DevExpress.Xpo;
using System;
using System.Collections.Generic;

using Solmeren.Core.ActivityLogs;

namespace Solmeren.Core.RepositoryFramework
{
    public interface IRepositoryService
    {
        void BeginTransaction();

        void Commit();

        void CommitTransaction();

        void RollbackTransaction();

        Session Session { get; }

        UnitOfWork UnitOfWork { get; }
    }

    /// <summary>
    /// The self-referencing constraint ties each service to exactly one persistent entity type.
    /// </summary>
    public interface IRepositoryService<T> : IRepositoryService where T : XPRepositoryObject<T>
    {
        /// <summary>
        /// `IActivityLogService` itself extends `IRepositoryService&lt;ActivityLog&gt;`, so it also
        /// exposes this property.
        /// </summary>
        IActivityLogService ActivityLogService { get; }

        void DeleteAndCommit(T entity);

        void Delete(T entity);

        IEnumerable<T> GetAll();

        IEnumerable<T> GetWhere(Func<T, bool> predicate);

        /// <summary>
        /// The predicate overload takes a delegate. The parameterless overload counts everything.
        /// </summary>
        int GetCount(Func<T, bool> predicate);

        T GetBy(int oid);

        void SaveAndCommit(T entity);

        void Save(T entity);    
        
        IEnumerable<T> GetAllSorted();

        T GetNewEntity();

        T GetLastAdded();

        bool IsCollectionEmpty();

        void Restore(T entity);

        void SaveActivityLog(T entity);

        int GetCount();
    }
}

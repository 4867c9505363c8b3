/*
 * Creates, saves and queries `ActivityLog` records through the shared repository base. It stamps a
 * missing user id from a static name before saving. It returns the change history of a given
 * entity, newest first.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Solmeren.Core.RepositoryFramework;
using DevExpress.Xpo;

namespace Solmeren.Core.ActivityLogs
{
    public interface IActivityLogService : IRepositoryService<ActivityLog>
    {
        IEnumerable<ActivityLog> GetAll<T>(T entity) where T : XPRepositoryObject<T>;
    }

    public class ActivityLogService : RepositoryServiceBase<ActivityLog>, IActivityLogService
    {
        /// <summary>
        /// Static, so one value is shared by every service instance and applies to every save that
        /// lacks a user id.
        /// </summary>
        public static String UserName { get; set; }

        public ActivityLogService(UnitOfWork unitOfWork) : base(unitOfWork) { }

        public override ActivityLog GetNewEntity()
        {
            // Uses the service's session so the new log joins the same unit of work.
            return new ActivityLog(Session);
        }
        
        public override void Save(ActivityLog entity)
        {
            // An id that is already set is kept. Only a null or empty one is replaced before the
            // base save runs.
            if (String.IsNullOrEmpty(entity.UserId))
                entity.UserId = UserName;

            base.Save(entity);
        }

        public IEnumerable<ActivityLog> GetAll<T>(T entity) where T : XPRepositoryObject<T>
        {
            // Uses the runtime class's short name. For example, an object of class Invoice with
            // Oid 7 matches logs whose `EntityName` is "Invoice" and whose `EntityOid` is 7.
            var typeName = entity.GetType().Name;
            var oid = entity.Oid;
            return GetCollection().Where(a => a.EntityName == typeName && a.EntityOid == oid)
                .OrderByDescending(a => a.CreatedOn);
        }
    }
}

/*
 * Defines the common state flags, timestamps, validation hook and log access that every repository
 * entity exposes.
 */
using System;
using System.Collections.Generic;
using Solmeren.Core.ActivityLogs;

namespace Solmeren.Core.RepositoryFramework
{
    public interface IXPRepositoryObject
    {
        /// <summary>
        /// Returned as text rather than a bool.
        /// </summary>
        string CanBeDeleted { get; }

        DateTime CreatedOn { get; set; }

        bool IsDirty { get; }

        bool IsModified { get; }

        bool IsNew { get; }

        /// <summary>
        /// Nullable, so a record that was never updated can have no value.
        /// </summary>
        DateTime? UpdatedOn { get; set; }

        void SetEditMode();

        void Validate();

        void AddLog(ActivityLog log);

        IEnumerable<ActivityLog> GetLogs();
    }
}

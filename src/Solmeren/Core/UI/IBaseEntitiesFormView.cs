/*
 * Adds to the base form view a write-only Entities list of repository objects and a LoadEntities
 * event that implementers raise.
 */
using System;
using System.Collections.Generic;
using Solmeren.Core.RepositoryFramework;
using Solmeren.Core.UI.Views;

namespace Solmeren.Core.UI
{
    public interface IBaseEntitiesFormView<T> : IBaseFormView where T:XPRepositoryObject<T>
    {
        IEnumerable<T> Entities { set; }
        event EventHandler<EventArgs> LoadEntities;
    }
}

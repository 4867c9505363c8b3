/*
 * Extends the entities view with delete and select events that carry one entity. It also adds a
 * modal edit that returns an EditFormResult and a delete confirmation that returns a bool.
 */
using System;
using Solmeren.Common.Interfeces;
using Solmeren.Core.RepositoryFramework;

namespace Solmeren.Core.UI.Views
{
    public interface IEntitiesFormView<T> : IBaseEntitiesFormView<T> where T: XPRepositoryObject<T>
    {
        event EventHandler<EventArgs<T>> DeleteEntity;
        event EventHandler<EventArgs<T>> SelectEntity;

        EditFormResult ShowEditForm(T entity);
        bool ShowConfirmDeleteMessege(T entity);
    }
}

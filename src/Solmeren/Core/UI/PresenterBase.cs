/*
 * Base presenters that pair a view with an optional service. The root class stores the view and
 * calls Initialize, the next layer adds the repository service, and two list presenters wire up
 * the view's load, select and delete events. The flat list presenter loads sorted entities, opens
 * edit forms and then refreshes or reloads, and deletes inside a transaction with rollback. The
 * parent-child variant leaves loading, deleting and refreshing to subclasses.
 */
using System;
using Solmeren.Core.UI.Views;
using Solmeren.Core.Data;
using DevExpress.Xpo;
using System.Reflection;
using System.Windows.Forms;
using Solmeren.Core.RepositoryFramework;
using Solmeren.Common.Interfeces;
namespace Solmeren.Core.UI
{
    public abstract class PresenterBase<V>
        where V : IView
    {
        public PresenterBase(V view)
        {
            this.View = view;
            // Initialize runs before Service is assigned and before any derived constructor
            // attaches its handlers, so only View is set at this point.
            this.Initialize();
        }

        protected abstract void Initialize();

        public V View { get; private set; }
    }

    public abstract class PresenterBase<V, S> : PresenterBase<V>
        where V : IView
    {
        protected S Service { get; private set; }

        public PresenterBase(V view, S service)
            : base(view)
        {
            this.Service = service;
        }
    }

    public abstract partial class PresenterBase<V, S, T> : PresenterBase<V, S>
        where V : IEntitiesFormView<T>
        where S : IRepositoryService<T>
        where T : XPRepositoryObject<T>
    {
        public PresenterBase(V view, S service)
            : base(view, service)
        {
            View.LoadEntities += View_LoadEntities;
            View.SelectEntity += View_SelectEntity;
            View.DeleteEntity += View_DeleteEntity;
        }

        private void View_SelectEntity(object sender, Common.Interfeces.EventArgs<T> e)
        {
            this.SelectEntity(e.Entity);
        }

        private void View_LoadEntities(object sender, EventArgs e)
        {
            try
            {
                this.LoadEntities();
            }
            catch (Exception)
            {

                throw;
            }

        }

        private void View_DeleteEntity(object sender, Common.Interfeces.EventArgs<T> e)
        {
            this.DeleteEntity(e.Entity);
        }

        protected virtual void LoadEntities()
        {
            // Each load replaces the whole list with the service's sorted result.
            this.View.Entities = this.Service.GetAllSorted();
        }

        protected virtual void SelectEntity(T entity)
        {
            // After the edit form closes, Ignore does nothing. NewEntity first opens another form
            // for a new entity through a recursive call, then falls through to the refresh below.
            // Otherwise an existing entity is reloaded in place and a new one refreshes the whole
            // list. Example: editing A and choosing NewEntity shows A's form, then an empty form,
            // then reloads A.
            var result = this.View.ShowEditForm(entity);
            if (result==EditFormResult.Ignore)
            {
                return;
            }
            if(result == EditFormResult.NewEntity)
            {
                SelectEntity(null);
            }
            if (entity != null)
            {
                this.ReloadEntity(entity);
            }
            else
            {
                this.View_LoadEntities(this, EventArgs.Empty);
            }
        }

        protected virtual void Delete(T entity)
        {
            this.Service.Delete(entity);
        }

        /// <summary>
        /// Deletes the entity after the user confirms, unless the entity names a reason why it
        /// cannot be deleted; a failed delete is rolled back and its message shown.
        /// </summary>
        protected virtual void DeleteEntity(T entity)
        {
            if (entity == null)
                return;
            // Any non-null reason, even an empty string, blocks the delete and is shown as the
            // error.
            if (entity.CanBeDeleted != null)
            {
                this.View.ShowErrorMessage(entity.CanBeDeleted);
                return;
            }
            if (!this.View.ShowConfirmDeleteMessege(entity))
                return;
            try
            {
                this.Service.BeginTransaction();
                this.Delete(entity);
                this.Service.CommitTransaction();
            }
            catch (Exception ex)
            {
                this.Service.RollbackTransaction();
                // AfterRollBack runs before the error is shown, and AfterDeleted is skipped.
                this.AfterRollBack(entity);
                this.View.ShowErrorMessage(ex.Message);
                return;
            }
            this.AfterDeleted(entity);
        }


        protected void ReloadEntity(T entity)
        {
            // After the entity reloads, each property is checked. When the base-type chain of the
            // property's declaring type, starting one level up, reaches XPObject, the property's
            // value is cast to XPObject and reloaded. Any exception for a property, such as a null
            // value or one that is not an XPObject, is swallowed and the next property is tried.
            entity.Reload();

            var properties = entity.GetType().GetProperties();
            for (int i = 0; i < properties.Length; i++)
            {
                var propertyInfo = properties[i];
                try
                {
                    var type = propertyInfo.DeclaringType.BaseType;
                    while (type.BaseType != null)
                    {
                        if (type == typeof(XPObject))
                        {
                            var value = propertyInfo.GetValue(entity, null);
                            ((XPObject)value).Reload();
                            break;
                        }
                        type = type.BaseType;
                    }
                }
                catch
                {
                }
            }
        }

        protected virtual void AfterDeleted(T entity)
        {
            // Refreshes the list through the same path as the view's load event.
            this.View_LoadEntities(this, EventArgs.Empty);
        }

        protected virtual void AfterRollBack(T entity)
        {
        }
    }

    public abstract class PresenterBase<V, S, P, C> : PresenterBase<V, S>
         where V : IEntitiesFormView<C>
        where S : IRepositoryService<P>
        where P : XPRepositoryObject<P>
        where C : XPRepositoryObject<C>
    {
        protected P Parent { get; private set; }

        public PresenterBase(V view, S service, P parent)
            : base(view, service)
        {
            this.Parent = parent;
            this.View.LoadEntities += View_LoadEntities;
            this.View.SelectEntity += View_SelectEntity;
            this.View.DeleteEntity += View_DeleteEntity;
        }

        protected virtual void View_SelectEntity(object sender, Common.Interfeces.EventArgs<C> e)
        {
            SelectEntity(e.Entity);
        }

        protected virtual void SelectEntity(C entity)
        {
            // Every result other than Ignore, NewEntity included, only refreshes through
            // ReloadEntities; no second form is opened.
            var result = this.View.ShowEditForm(entity);
            if (result==EditFormResult.Ignore)
            {
                return;
            }
            this.ReloadEntities(entity);
        }

        protected abstract void View_DeleteEntity(object sender, Common.Interfeces.EventArgs<C> e);

        protected abstract void View_LoadEntities(object sender, EventArgs e);

        protected abstract void ReloadEntities(C entity);
    }
}

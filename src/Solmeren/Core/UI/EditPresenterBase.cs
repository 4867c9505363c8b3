/*
 * Base presenters for edit forms. They listen to the view's submit, cancel and close events, copy
 * form values onto an entity, and save it inside a service transaction. Submit does the core work
 * in this order: SetProperties, the BeforeSaving veto, Begin/Save/Commit, then AfterSaved, with
 * rollback and AfterRollback on any failure. It returns false only when the save committed. The
 * submit-and-close and submit-and-new handlers run it through View.RunAsyncOperation and close the
 * form only on success, while BeforeClose uses IsSaved and IsDirty to decide whether to ask about
 * unsaved changes. The entity-typed subclass loads or creates the entity and writes activity logs
 * after saving; the five-parameter subclass adds a parent record fetched from a second service.
 */
using Solmeren.Core.Data;
using Solmeren.Core.RepositoryFramework;
using Solmeren.Core.UI.Views;
using Solmeren.Common.Interfeces;
using Solmeren.Common.Logger;
using DevExpress.Xpo;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Solmeren.Core.UI
{
    public abstract partial class EditPresenterBase<V, S> : PresenterBase<V, S>
        where V : IEditFormView
        where S : IRepositoryService
    {
        /// <summary>
        /// Falls back to a new UnitOfWork when there is no service, so without a service each read
        /// of this property gives a separate instance that shares no changes with the others.
        /// </summary>
        protected UnitOfWork UnitOfWork
        {
            get
            {
                return this.Service != null ? this.Service.UnitOfWork : new UnitOfWork();
            }
        }

        /// <summary>
        /// Starts true; Submit clears it before doing any work and sets it again only after the
        /// commit, so a vetoed or failed submit makes BeforeClose ask about unsaved changes even
        /// when IsDirty reports nothing.
        /// </summary>
        protected bool IsSaved { get; set; }

        private bool saveBeforeClosing;

        /// <summary>
        /// Write-only switch, true by default; when false, BeforeClose returns at once without
        /// prompting and without touching View.CancelClosing.
        /// </summary>
        public bool SaveBeforeClosing
        {
            set
            {
                this.saveBeforeClosing = value;
            }
        }

        public EditPresenterBase(V view, S service)
            : base(view, service)
        {
            this.saveBeforeClosing = true;
            this.IsSaved = true;

            // Handlers are attached only after the base constructors, including their call to
            // Initialize, have finished.
            View.Submit += View_Submit;
            View.Cancel += View_Cancel;
            View.BeforeClose += View_BeforeClose;
            View.SubmitAndCancel += View_SubmitAndCancel;
            View.SubmitAndNew += View_SubmitAndNew;
        }

        protected abstract bool IsDirty();

        /// <summary>
        /// Two nullable dates differ when exactly one is null or when both have values that are not
        /// equal; two nulls count as unchanged.
        /// </summary>
        protected bool IsDirty(DateTime? newValue, DateTime? oldValue)
        {
            if ((oldValue != null && newValue == null) ||
                    (oldValue == null && newValue != null) ||
                    (oldValue != null && newValue != null && oldValue.Value != newValue.Value))
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Same rule as the date overload: null against 5 is dirty, while null against null and 5
        /// against 5 are not.
        /// </summary>
        protected bool IsDirty(int? newValue, int? oldValue)
        {
            if ((oldValue != null && newValue == null) ||
                    (oldValue == null && newValue != null) ||
                    (oldValue != null && newValue != null && oldValue.Value != newValue.Value))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Compares persistent objects by Oid only, so a different instance loaded for the same
        /// record counts as unchanged, and edits inside the object are not seen here.
        /// </summary>
        protected bool IsDirty(XPObject newValue, XPObject oldValue)
        {
            if ((oldValue == null && newValue != null) ||
                (oldValue != null && newValue == null) ||
                (oldValue != null && newValue != null && oldValue.Oid != newValue.Oid))
                return true;
            return false;
        }

        /// <summary>
        /// Null and the empty string count as equal, so going from null to empty or back is not a
        /// change; "a" against "A" is a change.
        /// </summary>
        protected bool IsDirty(string newValue, string oldValue)
        {
            return (oldValue ?? string.Empty) != (newValue ?? string.Empty);
        }


        /// <summary>
        /// Collections differ when their counts differ or when an Oid in one is missing from the
        /// other. Example: Oids {1,2} against {2,1} are unchanged, while {1,1} against {1,2} have
        /// equal counts but a membership pass finds Oid 2 missing. Each sequence is enumerated
        /// several times, so lazy queries run again on every pass.
        /// </summary>
        protected bool IsDirty<T>(IEnumerable<T> newColelction, IEnumerable<T> oldCollection) where T : XPRepositoryObject<T>
        {
            if (newColelction.Count() != oldCollection.Count()) { return true; }
            if (IsModified(newColelction, oldCollection)) { return true; }
            if (IsModified(oldCollection, newColelction)) { return true; }
            return false;
        }

        /// <summary>
        /// Returns true as soon as an entity of the second argument has no entity with the same Oid
        /// in the first; the nested loop makes one comparison per pair.
        /// </summary>
        private bool IsModified<T>(IEnumerable<T> newColelction, IEnumerable<T> oldCollection) where T : XPRepositoryObject<T>
        {
            foreach (var oldEntity in oldCollection)
            {
                bool itemFound = false;
                foreach (var newEntity in newColelction)
                {
                    if (newEntity.Oid == oldEntity.Oid)
                    {
                        itemFound = true;
                        break;
                    }
                }
                if (!itemFound) { return true; }
            }
            return false;
        }

        protected abstract void SetProperties();

        /// <summary>
        /// Updates the list in place to match newCollection using Contains equality. Items no
        /// longer present are removed, then missing ones are appended, so kept items keep their
        /// order and new ones go to the end. A value repeated in newCollection is added only once.
        /// </summary>
        protected void SetProperties<T>(IEnumerable<T> newCollection, IList<T> oldCollection)
        {
            // Removals are gathered first because removing from a List<T> while enumerating it
            // would make the enumerator throw.
            List<T> itemsToRemove = new List<T>();
            foreach (var c in oldCollection)
            {
                if (!newCollection.Contains(c))
                {
                    itemsToRemove.Add(c);
                }
            }

            foreach (var c in itemsToRemove)
            {
                oldCollection.Remove(c);
            }

            foreach (var item in newCollection)
            {
                if (!oldCollection.Contains(item))
                {
                    oldCollection.Add(item);
                }
            }
        }

        private delegate void HandleCloseDelegate();
        /// <summary>
        /// Re-invokes itself through View.Invoke when called off the view's thread, so View.Close
        /// runs on the thread that owns the form; with no view it does nothing.
        /// </summary>
        protected virtual void Close()
        {
            if (View != null)
            {
                if (View.InvokeRequired)
                {
                    View.Invoke(new HandleCloseDelegate(Close));
                }
                else
                {
                    View.Close();
                }
            }
        }

        private delegate void HandleReopenDelegate(bool reopen);
        /// <summary>
        /// Sets View.Reopen on the form's thread in the same way as Close; View_SubmitAndNew sets
        /// it to true before closing.
        /// </summary>
        private void Reopen(bool reopen)
        {
            if (View != null)
            {
                if (View.InvokeRequired)
                {
                    View.Invoke(new HandleReopenDelegate(Reopen), reopen);
                }
                else
                {
                    View.Reopen = reopen;
                }
            }
        }

        /// <summary>
        /// Returns false only when the save committed. True means the form should stay open,
        /// whether BeforeSaving vetoed, the pre-save hook threw, or saving failed and was rolled
        /// back.
        /// </summary>
        protected virtual bool Submit()
        {
            try
            {
                this.IsSaved = false;
                // Copies the form's values onto the entity first; an exception thrown here reaches
                // the outer catches below.
                this.SetProperties();
                
                try
                {
                    // A false answer from BeforeSaving stops before any transaction is opened and
                    // leaves IsSaved false.
                    if (!this.BeforeSaving())
                    {
                        return true;
                    }
                }
                catch (Exception ex)
                {
                    // No transaction has been opened yet at this point, so nothing is rolled back.
                    this.View.DisplayValidationError("Before saving error!");
                    SolmerenLogger.Log(ErrorLevels.Error, ex);
                    return true;
                }


                // Save runs between BeginTransaction and CommitTransaction; an exception from any
                // of the three lands in a catch that rolls back.
                Service.BeginTransaction();
                this.Save();
                Service.CommitTransaction();
                // Tells the view that stored data changed; this is set only after a successful
                // commit.
                this.View.IsModyfied = true;
                this.IsSaved = true;
            }
            catch (ValidationException ex)
            {
                // Validation failures are shown but not logged; the general catch below also logs
                // the exception.
                Service.RollbackTransaction();
                // AfterRollback runs before the message is shown, so subclasses can restore the
                // entity first.
                this.AfterRollback();
                this.DisplayValidationError(ex.Message);
                return true;
            }
            catch (Exception ex)
            {
                Service.RollbackTransaction();
                this.AfterRollback();
                this.DisplayValidationError(ex.Message);
                SolmerenLogger.Log(ErrorLevels.Error, ex);
                return true;
            }
            try
            {
                // The commit has already happened, so a failure in AfterSaved is reported and
                // logged, but the method still returns false.
                this.AfterSaved();
            }
            catch (Exception ex)
            {
                DisplayValidationError("After save error!");
                SolmerenLogger.Log(ErrorLevels.Error, ex);
            }
            return false;
        }

        private delegate void HandleDisplayValidationErrorDelegate(string message);
        /// <summary>
        /// Marshals the message to the view's thread like Close does, because Submit is also called
        /// from the delegates passed to RunAsyncOperation.
        /// </summary>
        private void DisplayValidationError(string message)
        {
            if (View.InvokeRequired)
            {
                View.Invoke(new HandleDisplayValidationErrorDelegate(DisplayValidationError), message);
            }
            else
            {
                View.DisplayValidationError(message);
            }
        }

        private void View_Submit(object sender, EventArgs e)
        {
            // A plain submit never closes the form; the result of Submit is discarded.
            AsyncProcessDelegate asyncDelegate = delegate ()
            {
                Submit();
            };
            View.RunAsyncOperation(asyncDelegate);
        }

        private void View_Cancel(object sender, EventArgs e)
        {
            Close();
        }

        private void View_BeforeClose(object sender, EventArgs e)
        {
            BeforeClose();
        }

        private void View_SubmitAndNew(object sender, EventArgs e)
        {
            AsyncProcessDelegate asyncDelegate = delegate ()
            {
                if (!Submit())
                {
                    // Reopen is set before Close, so the form already carries the flag when it
                    // closes; on failure the form stays open with its error shown.
                    this.Reopen(true);
                    this.Close();
                }
            };
            View.RunAsyncOperation(asyncDelegate);
        }

        private void View_SubmitAndCancel(object sender, EventArgs e)
        {
            AsyncProcessDelegate asyncDelegate = delegate ()
            {
                // Closes only when Submit returns false, that is, after a committed save.
                if (!Submit())
                {
                    this.Close();
                }
            };
            View.RunAsyncOperation(asyncDelegate);
        }

        protected virtual bool BeforeSaving()
        {
            return true;
        }

        protected abstract void Save();

        protected virtual void AfterSaved()
        {

        }

        protected virtual void AfterRollback()
        {
        }

        /// <summary>
        /// Handles the view's BeforeClose event and decides View.CancelClosing; here Submit runs
        /// synchronously rather than through RunAsyncOperation.
        /// </summary>
        protected virtual void BeforeClose()
        {
            if (!this.saveBeforeClosing)
                return;

            // IsDirty may copy the form values onto the entity first, as the entity presenter's
            // override does.
            if (this.IsSaved == false || this.IsDirty())
            {
                switch (View.DisplayDirtyObjectWarningMessage())
                {
                    case DirtyObjectCloseResult.SaveAndClose:
                        // Closing is cancelled when Submit reports failure, so the user keeps the
                        // form and sees the error.
                        if (this.Submit())
                        {
                            this.View.CancelClosing = true;
                        }
                        else
                        {
                            this.View.CancelClosing = false;
                        }
                        break;
                    case DirtyObjectCloseResult.Close:
                        this.View.CancelClosing = false;
                        break;
                    case DirtyObjectCloseResult.Cancel:
                        this.View.CancelClosing = true;
                        break;
                    // Any other answer leaves CancelClosing as it was.
                    default:
                        break;
                }
            }
            else
            {
                this.View.CancelClosing = false;
            }
        }
    }

    public abstract class EditPresenterBase<V, S, E> : EditPresenterBase<V, S>
        where V : IEditFormView
        where S : IRepositoryService<E>
        where E : XPRepositoryObject<E>
    {
        public E Entity { get; protected set; }
        protected bool IsNewEntity
        {
            get;
            private set;
        }

        public EditPresenterBase(V view, S service, E entity)
            : this(view, service)
        {
            // The two-argument constructor runs first, so the LoadDictionaries and SetValues
            // handlers exist before the entity is loaded.
            this.SetEntity(entity);
        }

        public EditPresenterBase(V view, S service)
            : base(view, service)
        {
            this.IsNewEntity = false;
            this.View.LoadDictionaries += View_LoadDictionaries;
            this.View.SetValues += View_SetValues;
        }

        /// <summary>
        /// Handles three cases. A stored entity (Oid above zero) is fetched again through
        /// Service.GetBy, and the view switches to edit mode if the passed entity reports a
        /// non-empty CanBeDeleted message. A null entity is replaced by one from GetNewEntity. An
        /// entity with Oid zero or less is kept as passed. With no service, Entity is left
        /// unchanged; the result is then put in edit mode.
        /// </summary>
        private void SetEntity(E entity)
        {
            if (Service != null)
            {
                if (entity != null && entity.Oid > 0)
                {
                    this.Entity = this.Service.GetBy(entity.Oid);
                    var msg=entity.CanBeDeleted;
                    if (!string.IsNullOrEmpty(msg))
                    {
                        this.View.SetEditMode();
                    }
                }
                else if (entity == null)
                {
                    this.Entity = GetNewEntity();
                }
                else
                {
                    this.Entity = entity;
                }
            }
            Entity.SetEditMode();
        }

        /// <summary>
        /// Calls SetProperties before reading IsModified, so checking for changes also writes the
        /// form's current values into Entity, even if the user then closes without saving.
        /// </summary>
        protected override bool IsDirty()
        {
            if (this.Entity != null)
            {
                this.SetProperties();
                return this.Entity.IsModified;
            }
            return false;
        }

        protected virtual void LoadDictionaries()
        {

        }

        protected override void Save()
        {
            Service.Save(this.Entity);
        }

        protected override void AfterSaved()
        {
            base.AfterSaved();
            if (Entity != null)
            {
                Entity.SetEditMode();
                // Once the main transaction has committed, each log from Entity.GetLogs is saved
                // and committed on its own through the activity log service.
                foreach (var log in Entity.GetLogs())
                {
                    Service.ActivityLogService.SaveAndCommit(log);
                }
            }
        }

        protected override void AfterRollback()
        {
            base.AfterRollback();
            // Passes the current entity back through SetEntity, so a stored entity is fetched
            // again by Oid while an unsaved one is kept as it is.
            this.SetEntity(Entity);
        }

        protected virtual E GetNewEntity()
        {
            return Service.GetNewEntity();
        }

        protected void View_SetValues(object sender, EventArgs e)
        {
            // Form values are filled in only for a stored entity, or for a new one when
            // IsNewEntity is true.
            if (this.Entity != null && (!this.Entity.IsNew || this.IsNewEntity))
            {
                SetValues();
            }
        }

        private void View_LoadDictionaries(object sender, EventArgs e)
        {
            LoadDictionaries();
        }

        protected abstract void SetValues();
    }

    public abstract class EditPresenterBase<V, PS, CS, P, C> : EditPresenterBase<V, CS, C>
        where V : IEditFormView
        where PS : IRepositoryService<P>
        where CS : IRepositoryService<C>
        where P : XPRepositoryObject<P>
        where C : XPRepositoryObject<C>
    {
        protected P Parent { get; set; }
        protected PS ParentService { get; private set; }

        /// <summary>
        /// The parent is looked up by parent.Oid, so a null parent throws. A null child leaves
        /// Entity null, because the base constructor used here does not call SetEntity.
        /// </summary>
        public EditPresenterBase(V view, PS parentService, CS childService, P parent, C child)
            : base(view, childService)
        {
            if (child != null)
            {
                this.Entity = childService.GetBy(child.Oid);
            }
            this.Parent = parentService.GetBy(parent.Oid);
            this.ParentService = parentService;
        }
        /// <summary>
        /// Assigns the entity directly, without the service lookup or the SetEditMode call that the
        /// base class's private SetEntity makes.
        /// </summary>
        protected void SetEntity(C entity)
        {
            Entity = entity;
        }
    }
}

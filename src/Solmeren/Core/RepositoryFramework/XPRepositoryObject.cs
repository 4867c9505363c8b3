/*
 * Base class for persistent entities that adds creation and update timestamps, validation before
 * saving, a snapshot-based change check and an audit trail of ActivityLog records. SetEditMode
 * takes a snapshot (entityClone plus the Oids or copies of each collection's items). IsModified
 * and SetLog both compare the live object with that snapshot. During OnSaving the class validates,
 * stamps the timestamps, builds logs for created, changed, added and removed values, saves each
 * queued log, and takes a new snapshot if edit mode is active. OnDeleted replaces the queued logs
 * with a single Deleted entry.
 */
using Solmeren.Common.Interfeces;
using Solmeren.Common.Logger;
using Solmeren.Core.ActivityLogs;
using DevExpress.Xpo;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;

namespace Solmeren.Core.RepositoryFramework
{
    [NonPersistent]
    public abstract class XPRepositoryObject<T> : XPObject, IXPRepositoryObject where T : XPRepositoryObject<T>
    {
        /// <summary>
        /// The snapshot taken by Clone; while it is null the entity is not in edit mode, and no
        /// change detection or property-level logging happens.
        /// </summary>
        private T entityClone = null;
        /// <summary>
        /// Holds, per collection property name, the items that collection had when the snapshot was
        /// taken; a collection that was empty at that time has no key here.
        /// </summary>
        private Dictionary<string, List<XPObject>> entityCloneCollections = null;

        /// <summary>
        /// Logs queued by AddLog and written by SaveActivityLog during OnSaving.
        /// </summary>
        private List<ActivityLog> activityLog = new List<ActivityLog>();

        public XPRepositoryObject(Session session) : base(session) { }

        public abstract void Validate();

        public DateTime? UpdatedOn { get; set; }
        public DateTime CreatedOn { get; set; }
        public bool IsLocked { get; set; }
        public string LockedObject { get; set; }
        [NonPersistent]
        public bool IsDirty
        {
            get
            {
                // A new UnitOfWork reads the stored row, and its UpdatedOn is compared as a
                // string, so two values that format the same count as equal; if no stored row
                // exists, the result is false.
                var currentEntity = new RepositoryServiceBase<T>(new UnitOfWork()).GetBy(Oid);
                if (currentEntity != null)
                    return (currentEntity as XPRepositoryObject<T>).UpdatedOn.ToString() != UpdatedOn.ToString();
                else
                    return false;
            }
        }
        [NonPersistent]
        public bool IsModified
        {
            get
            {
                return HasBeenModified();
            }
        }
        public bool IsEditMode
        {
            get
            {
                return entityClone != null ? true : false;
            }
        }
        public event EventHandler<Solmeren.Common.Interfeces.EventArgs<T>> Reloaded;
        [NonPersistent]
        public virtual string CanBeDeleted { get { return null; } }
        [NonPersistent]
        public bool IsImportObject { get; set; }
        public bool IsNew
        {
            get
            {
                // CreatedOn keeps its default of DateTime.MinValue until the first OnSaving stamps
                // it, so "new" means "never saved".
                if (CreatedOn == DateTime.MinValue)
                    return true;
                else
                    return false;
            }
        }
        public override void AfterConstruction()
        {
            base.AfterConstruction();
        }
        public void Reload()
        {
            Reload(false);
        }
        public void Reload(Boolean updateXPCollections)
        {
            base.Reload();
            // When asked, collection properties are reloaded too; a property counts as a
            // collection only if the direct base type of its type is named XPBaseCollection.
            if (updateXPCollections)
                foreach (var property in this.GetType().GetProperties())
                {
                    try
                    {
                        if (this.GetType().GetProperty(property.Name) == null)
                            continue;
                        if (property.PropertyType.BaseType != null && property.PropertyType.BaseType.Name == "XPBaseCollection")
                        {
                            var baseCollection = property.GetValue(this, null) as XPBaseCollection;
                            baseCollection.Reload();
                        }
                    }
                    catch (AmbiguousMatchException ex)
                    {
                        SolmerenLogger.Log(ErrorLevels.Error, ex);
                    }
                }
            // The event is raised after the reload, whether or not the collections were reloaded.
            if (Reloaded != null)
                Reloaded(this, new Solmeren.Common.Interfeces.EventArgs<T>(this as T));
        }
        protected override void OnSaving()
        {
            // A deleted object is saved without validation.
            if (!this.IsDeleted)
                Validate();

            // The first save sets CreatedOn and leaves UpdatedOn null; later saves stamp
            // UpdatedOn, except for import objects, which keep the UpdatedOn they already have.
            if (CreatedOn == DateTime.MinValue)
                CreatedOn = DateTime.Now;
            else if (!IsImportObject)
                UpdatedOn = DateTime.Now;

            base.OnSaving();
            // SetLog runs after the timestamps are set: a null UpdatedOn makes it log a creation,
            // and otherwise it compares the entity with the snapshot while skipping UpdatedOn.
            SetLog();
            SaveActivityLog();
            // Once the changes are logged, the snapshot is taken again, so the next save or
            // IsModified check compares against the values just saved.
            if (entityClone != null)
                entityClone = Clone();
        }
        private void SaveActivityLog()
        {
            foreach (var log in activityLog)
                log.Save();
        }
        protected override void OnSaved()
        {
            base.OnSaved();
        }
        protected override void OnDeleted()
        {
            base.OnDeleted();

            // Logs queued by earlier edits are dropped, and only the Deleted entry is kept.
            activityLog.Clear();

            // ActivityLog entities do not log their own deletion.
            if (typeof(T).Name != typeof(ActivityLog).Name)
            {
                var log = new ActivityLog(this.Session)
                {
                    EntityOid = this.Oid,
                    EntityName = this.GetType().Name,
                    Type = ActivityLog.ModificationTypes.Deleted
                };
                AddLog(log);
            }
        }
        private bool HasBeenModified()
        {
            // With no snapshot, nothing counts as modified.
            if (entityClone == null)
                return false;

            foreach (var property in this.GetType().GetProperties())
            {
                try
                {
                    var propertyInfo = this.GetType().GetProperty(property.Name);
                    if (propertyInfo == null)
                        continue;


                    //Należy zwrócić uwagę czy property ma setter
                    if (propertyInfo.CanWrite)
                    {
                        //gdy tworzony jest nowy obiekt i property jest stringiem to nic nie jest uznawane za modyfikację
                        // w innym przypadku wszytskie pull stringowe są zaznaczane jako modyfikowane
                        bool isChange = false;
                        if (property.PropertyType == typeof(string))
                        {
                            // On a new object, any non-empty string property is a change by
                            // itself; for example, Name = "A" returns true, while null or "" is
                            // ignored and not compared with the snapshot.
                            if (IsNew)
                            {
                                if (property.GetValue(this, null) != null && !string.IsNullOrEmpty(property.GetValue(this, null).ToString()))
                                    return true;
                            }
                            else
                            {
                                isChange = true;
                            }
                        }
                        else
                        {
                            isChange = true;
                        }

                        #region modyfikacja property
                        if (isChange)
                        {
                            // Null-safe comparison: a change of null to a value, or a value to
                            // null, counts as a change; two non-null values are compared with
                            // Equals.
                            if (property.GetValue(entityClone, null) == null && property.GetValue(this, null) != null)
                                return true;
                            else if (property.GetValue(entityClone, null) != null && property.GetValue(this, null) == null)
                                return true;
                            else if (property.GetValue(entityClone, null) != null && property.GetValue(this, null) != null)
                            {
                                if (!property.GetValue(entityClone, null).Equals(property.GetValue(this, null)))
                                    return true;
                            }
                        }
                        #endregion
                    }

                    // Collections are compared by item Oid in both directions: an item in the live
                    // collection but not in the snapshot counts as added, and the reverse counts
                    // as removed.
                    if (property.PropertyType.BaseType != null && property.PropertyType.BaseType.Name == "XPBaseCollection")
                    {
                        // Collections that had no items when the snapshot was taken have no entry
                        // here; any item they hold now counts as added.
                        if (!entityCloneCollections.ContainsKey(property.Name))
                        {
                            var currentCollection = property.GetValue(this, null) as XPBaseCollection;
                            if (currentCollection != null && currentCollection.Count > 0)
                                return true;
                            continue;
                        }

                        var baseCollection = property.GetValue(this, null) as XPBaseCollection;
                        foreach (XPObject baseCollectionItem in baseCollection)
                        {
                            bool isModified = false;

                            foreach (var cloneCollectionItem in entityCloneCollections[property.Name])
                            {
                                if (baseCollectionItem.Oid == cloneCollectionItem.Oid)
                                {
                                    isModified = true;
                                    break;
                                }
                            }

                            //nie ma obiektu którego szukamy w klonie co oznacza że został dodany
                            if (!isModified)
                                return true;
                        }

                        //szukamy usuniętych itemów
                        foreach (var cloneCollectionItem in entityCloneCollections[property.Name])
                        {
                            bool isModified = false;

                            foreach (XPObject baseCollectionItem in baseCollection)
                            {
                                if (baseCollectionItem.Oid == cloneCollectionItem.Oid)
                                {
                                    isModified = true;
                                    break;
                                }
                            }

                            //nie ma obiektu którego szukamy w kolekcji co oznacza że została usunięty
                            if (!isModified)
                                return true;
                        }
                    }

                }
                catch (AmbiguousMatchException ex)
                {
                    // Only AmbiguousMatchException is caught here; other exceptions reach the
                    // caller.
                    SolmerenLogger.Log(ErrorLevels.Error, ex);
                }
            }

            return false;
        }
        public void AddLog(ActivityLog log)
        {
            // Logs about ActivityLog entities are dropped, which keeps the audit trail from
            // logging itself.
            if (log.EntityName == typeof(ActivityLog).Name)
                return;

            if (activityLog == null)
                activityLog = new List<ActivityLog>();

            activityLog.Add(log);
        }
        public IEnumerable<ActivityLog> GetLogs()
        {
            // Returns the live list, not a copy, so later AddLog calls show up in it.
            return activityLog;
        }
        private T Clone()
        {
            // ActivityLog yields no clone, so such entities never enter edit mode; the collection
            // map is reset before that check, so it is always non-null after Clone.
            var myClone = GetCloneEntity();
            entityCloneCollections = new Dictionary<string, List<XPObject>>();

            if (myClone == null)
                return null;

            foreach (var property in this.GetType().GetProperties())
            {
                try
                {
                    var propertyInfo = this.GetType().GetProperty(property.Name);
                    if (propertyInfo == null)
                        continue;


                    //Należy zwrócić uwagę czy property ma setter
                    if (propertyInfo.CanWrite)
                    {
                        //UWAGA: nie można przypisywać kolekcji
                        property.SetValue(myClone, propertyInfo.GetValue(this, null), null);
                    }


                    if (property.PropertyType.BaseType != null && property.PropertyType.BaseType.Name == "XPBaseCollection")
                    {
                        var baseCollection = property.GetValue(this, null) as XPBaseCollection;
                        // For collection types not marked CanBeModified, the snapshot keeps the
                        // live item objects themselves, which is enough to detect items that were
                        // added or removed.
                        if (!CollectionCanBeModified(baseCollection))
                        {
                            if (baseCollection != null)
                            {
                                foreach (XPObject item in baseCollection)
                                {
                                    AddToEntityCloneCollections(property.Name, item);
                                }
                            }
                        }
                        else
                        {
                            try
                            {
                                // For collection types marked CanBeModified, each item is copied
                                // so that later edits to the live item can be detected by
                                // SetLogCollectionPropertyModified; if any copy fails, the rest of
                                // that collection is skipped silently.
                                foreach (XPObject item in baseCollection)
                                {
                                    var copiedObject = CloneXPObject(item, baseCollection.GetObjectClassInfo()) as XPObject;
                                    AddToEntityCloneCollections(property.Name, copiedObject);
                                }
                            }
                            catch { }
                        }
                    }

                }
                catch (AmbiguousMatchException ex)
                {
                    SolmerenLogger.Log(ErrorLevels.Error, ex);
                }
            }
            return myClone;
        }
        private object CloneXPObject(object baseItem, DevExpress.Xpo.Metadata.XPClassInfo classInfo)
        {
            // The copy is built from the class's runtime type as given by XPO metadata, not from
            // the declared type of the collection.
            Type type = classInfo.ClassType;
            var myClone = (GetObjectCloneEntity(type)) as XPObject;

            foreach (var property in type.GetProperties())
            {
                try
                {
                    var propertyInfo = type.GetProperty(property.Name);
                    if (propertyInfo == null)
                        continue;


                    //Należy zwrócić uwagę czy property ma setter
                    if (propertyInfo.CanWrite)
                    {
                        // Each writable property is copied by reference; any property that fails
                        // is skipped.
                        property.SetValue(myClone, propertyInfo.GetValue(baseItem, null), null);
                    }
                }
                catch { continue; }
            }
            return myClone;
        }

        private void AddToEntityCloneCollections(string propertyName, XPObject item)
        {
            if (!entityCloneCollections.ContainsKey(propertyName))
                entityCloneCollections.Add(propertyName, new List<XPObject>());
            entityCloneCollections[propertyName].Add(item);
        }
        private T GetCloneEntity()
        {
            if (typeof(T).Name == typeof(ActivityLog).Name)
                return null;

            // The type's public constructor that takes a Session is called with a new Session, so
            // the clone is never attached to this object's session.
            return (T)typeof(T).GetConstructor(
            BindingFlags.Public | BindingFlags.Instance,
                        null, new Type[] { typeof(Session) }, null).Invoke(
                BindingFlags.NonPublic,
                null, new object[] { new Session() }, Thread.CurrentThread.CurrentCulture);
        }
        private object GetObjectCloneEntity(Type type)
        {
            if (typeof(object).Name == typeof(ActivityLog).Name)
                return null;

            return type.GetConstructor(
            BindingFlags.Public | BindingFlags.Instance,
                        null, new Type[] { typeof(Session) }, null).Invoke(
                BindingFlags.NonPublic,
                null, new object[] { new Session() }, Thread.CurrentThread.CurrentCulture);
        }
        /// <summary>
        /// metoda sprawdza jakie właściwości zostały zmodyfikowane i na podstawie oryginalnego obiektu i zmodyfikowanego
        /// buduje logi które są zanotowywane podczas zapisu całego obiektu
        /// </summary>
        private void SetLog()
        {
            // A null UpdatedOn means this is the first save (see OnSaving), so only a Created log
            // is added and no comparison is made.
            if (!this.UpdatedOn.HasValue)
            {
                if (typeof(T).Name != typeof(ActivityLog).Name)
                {
                    var log = new ActivityLog(this.Session)
                    {
                        EntityOid = this.Oid,
                        EntityName = this.GetType().Name,
                        Type = ActivityLog.ModificationTypes.Created
                    };
                    AddLog(log);
                }
                //nie wypełniamy klasty gdyż nie ma potrzeby. Jest stworzona nowa encja i nie ma porównania z poprzednim
                return;
            }
            // Outside edit mode there is no baseline, so changes to properties and collections are
            // not logged.
            if (entityClone == null)
                return;


            foreach (var property in this.GetType().GetProperties())
            {
                try
                {
                    var propertyInfo = this.GetType().GetProperty(property.Name);
                    if (propertyInfo == null)
                        continue;

                    //pomijamy właściwości standardowe
                    if (property.Name == "Oid" || property.Name == "CC" || property.Name == "UpdatedOn")
                        continue;

                    SetLogPropertyCanWrite(property, propertyInfo);
                    SetLogCollectionProperty(property);


                }
                catch { continue; }
            }
        }
        /// <summary>
        /// metoda porównująca kolekcję w wersji oryginalnej, klonowanej i zmododyfikowanej
        /// następnie żądane zmiany otawierany w ActivityLog
        /// </summary>
        /// <param name="property">właściwość kolekcji do wyszukania zmian</param>
        private void SetLogCollectionProperty(PropertyInfo property)
        {
            if (property.PropertyType.BaseType != null && property.PropertyType.BaseType.Name == "XPBaseCollection")
            {
                var baseCollection = property.GetValue(this, null) as XPBaseCollection;
                var cloneCollection = new List<XPObject>();
                // A collection with no snapshot entry is compared against an empty list, so every
                // current item is logged as added.
                if (entityCloneCollections.ContainsKey(property.Name))
                    cloneCollection = entityCloneCollections[property.Name];


                //włączamy rejestrację dodania
                SetLogCollectionPropertyAdded(property, baseCollection, cloneCollection);
                //usunięte = wj w kolecji kopii ale nie w zmodyfikowanej
                SetLogCollectionPropertyRemoved(property, baseCollection, cloneCollection);
                //modyfikacja
                SetLogCollectionPropertyModified(property, baseCollection, cloneCollection, property.PropertyType);
            }
        }

        private void SetLogCollectionPropertyRemoved(PropertyInfo property, XPBaseCollection baseCollection, List<XPObject> cloneCollection)
        {
            // Each snapshot item whose Oid is no longer in the live collection gets one Removed
            // log, with the item's ToString as the old value.
            foreach (var cloneCollectionItem in cloneCollection)
            {
                bool isModified = false;

                foreach (XPObject baseCollectionItem in baseCollection)
                {
                    if (cloneCollectionItem.Oid == baseCollectionItem.Oid)
                    {
                        isModified = true;
                        break;
                    }
                }

                //nie ma obiektu którego szukamy w kolekcji co oznacza że został usunięty
                if (!isModified)
                {
                    var log = new ActivityLog(this.Session)
                    {
                        EntityOid = this.Oid,
                        EntityName = this.GetType().Name,
                        ChildOid = cloneCollectionItem.Oid,
                        ChildName = cloneCollectionItem.GetType().Name,
                        Type = ActivityLog.ModificationTypes.Removed,
                        PropertyName = GetDisplayName(property.Name),
                        OldValue = cloneCollectionItem.ToString()
                    };
                    AddLog(log);
                }
            }
        }

        private void SetLogCollectionPropertyAdded(PropertyInfo property, XPBaseCollection baseCollection, List<XPObject> cloneCollection)
        {
            // Each live item whose Oid is not in the snapshot gets one Added log, with the item's
            // ToString as the new value.
            foreach (XPObject baseCollectionItem in baseCollection)
            {
                bool isModified = false;

                foreach (var cloneCollectionItem in cloneCollection)
                {
                    if (baseCollectionItem.Oid == cloneCollectionItem.Oid)
                    {
                        isModified = true;
                        break;
                    }
                }

                //nie ma obiektu którego szukamy w klonie co oznacza że został dodany
                if (!isModified)
                {
                    var log = new ActivityLog(this.Session)
                    {
                        EntityOid = this.Oid,
                        EntityName = this.GetType().Name,
                        ChildOid = baseCollectionItem.Oid,
                        ChildName = baseCollectionItem.GetType().Name,
                        Type = ActivityLog.ModificationTypes.Added,
                        NewValue = baseCollectionItem.ToString(),
                        PropertyName = GetDisplayName(property.Name)
                    };
                    AddLog(log);
                }
            }
        }
        private bool CollectionCanBeModified(XPBaseCollection baseCollection)
        {
            if (baseCollection == null)
                return false;

            try
            {
                // The flag is read through XPO metadata on the item class; it is true only if an
                // attribute named CanBeModified is present and its value converts to true.
                Attribute attribute = baseCollection.GetObjectClassInfo().GetAttributeInfo("CanBeModified");

                bool value = false;
                if (attribute != null)
                {
                    value = System.Convert.ToBoolean((attribute as CustomAttribute).Value);
                }
                return value;
            }
            catch { return false; }
        }

        private void SetLogCollectionPropertyModified(PropertyInfo property, XPBaseCollection baseCollection, List<XPObject> cloneCollection, Type propertyType)
        {
            try
            {
                // Only CanBeModified collections have snapshot copies of their items, so only they
                // can show a changed item here; other collections hold the same objects on both
                // sides.
                if (CollectionCanBeModified(baseCollection))
                {

                    foreach (XPObject baseCollectionItem in baseCollection)
                    {
                        foreach (XPObject cloneCollectionItem in cloneCollection)
                        {
                            if (cloneCollectionItem.Oid == baseCollectionItem.Oid)
                            {
                                //czy obiekt jest modyfikowany
                                if (cloneCollectionItem.ToString() != baseCollectionItem.ToString())
                                {
                                    var log = new ActivityLog(this.Session);
                                    log.EntityOid = this.Oid;
                                    log.EntityName = this.GetType().Name;
                                    log.ChildOid = baseCollectionItem.Oid;
                                    log.ChildName = baseCollectionItem.GetType().Name;
                                    log.Type = ActivityLog.ModificationTypes.Modyfied;
                                    log.PropertyName = GetDisplayName(property.Name);
                                    log.OldValue = cloneCollectionItem.ToString();
                                    log.NewValue = baseCollectionItem.ToString();

                                    AddLog(log);
                                }
                                break;

                            }
                        }
                    }
                }
            }
            catch
            {
            }
        }
        private void SetLogPropertyCanWrite(PropertyInfo property, PropertyInfo propertyInfo)
        {
            //Należy zwrócić uwagę czy property ma setter
            if (propertyInfo.CanWrite)
            {
                // Because && binds tighter than ||, this reads as: null became a value, or a value
                // became null, or both are non-null and not Equals; for example, an old value of 5
                // and a new value of 7 gives a Modyfied log with "5" and "7".
                if (property.GetValue(entityClone, null) == null && property.GetValue(this, null) != null ||
                    (property.GetValue(entityClone, null) != null && property.GetValue(this, null) == null) ||
                    (property.GetValue(entityClone, null) != null && property.GetValue(this, null) != null)
                    && !property.GetValue(entityClone, null).Equals(property.GetValue(this, null)))
                {
                    var oldValue = property.GetValue(entityClone, null);
                    var newValue = property.GetValue(this, null);

                    var log = new ActivityLog(this.Session);
                    log.EntityOid = this.Oid;
                    log.EntityName = this.GetType().Name;
                    log.Type = ActivityLog.ModificationTypes.Modyfied;
                    // A null value is stored as an empty string, not as null.
                    log.OldValue = oldValue == null ? string.Empty : oldValue.ToString();
                    log.NewValue = newValue == null ? string.Empty : newValue.ToString();
                    log.PropertyName = GetDisplayName(property.Name);

                    AddLog(log);
                }
            }
        }

        private string GetDisplayName(string propertyName)
        {
            string name = null;
            // The first member with this name is used; if it carries a DisplayNameAttribute, that
            // text is used as the label, and otherwise the raw property name is used.
            var attri = Attribute.GetCustomAttribute(this.GetType().GetMember(propertyName).First(), typeof(DisplayNameAttribute));

            if (attri != null && attri is DisplayNameAttribute)
            {
                name = (attri as DisplayNameAttribute).DisplayName;
            }
            else
            {
                name = propertyName;
            }
            return name;
        }
        public void SetEditMode()
        {
            // Call this before editing: it sets the baseline that IsModified and the
            // property-level logs in SetLog compare against, and it makes IsEditMode true unless T
            // is ActivityLog.
            entityClone = Clone();
        }
    }
}

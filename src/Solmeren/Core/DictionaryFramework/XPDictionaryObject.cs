/*
 * Gives dictionary-style persistent entities their common fields: a display name, a hidden flag, a
 * predefined Index and a SortingIndex. An entity with an Index may not be deleted. The class also
 * offers a helper that checks whether the stored row's UpdatedOn differs from this instance's, and
 * it exposes Oid through the IXPDictionaryObject interface.
 */
using Solmeren.Core.RepositoryFramework;
using DevExpress.Xpo;

namespace Solmeren.Core.DictionaryFramework
{
    [NonPersistent]
    public abstract class XPDictionaryObject<T> : XPRepositoryObject<T>, IXPDictionaryObject where T : XPRepositoryObject<T>
    {
        public XPDictionaryObject(Session session) : base(session) { }

        [DisplayName("Nazwa")]
        public virtual string Name { get; set; }

        public bool IsHidden { get; set; }

        public int? Index { get; set; }

        public int? SortingIndex { get; set; }

        public override string CanBeDeleted
        {
            get
            {
                // Any Index value, zero included, turns the result into a refusal message instead
                // of the base answer (null).
                if (Index.HasValue) return "Obiekt nie może zostać usunięty, gdyż jest predefiniowanym słownikiem!";
                else
                    return base.CanBeDeleted;
            }
        }

        /// <summary>
        /// A fresh UnitOfWork reloads the row by Oid, so the stored UpdatedOn can be compared with
        /// the one held in memory; if no stored row is found, the result is false.
        /// </summary>
        protected bool CheckIfIsDirty<D>() where D : XPDictionaryObject<D>
        {
            var currentEntity = new DictionaryServiceBase<D>(new UnitOfWork()).GetBy(Oid);
            if (currentEntity != null)
                return (currentEntity as XPRepositoryObject<D>).UpdatedOn != UpdatedOn;
            else
                return false;
        }


        int IXPDictionaryObject.Oid
        {
            get
            {
                return Oid;
            }

            set
            {
                Oid = value;
            }
        }
    }
}

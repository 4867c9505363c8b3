/*
 * Extends the entities view for tree-shaped dictionary objects with an append form and an
 * AppendEntity event.
 */
using Solmeren.Common.Interfeces;
using Solmeren.Core.DictionaryFramework;
using Solmeren.Core.TreeFramework;

namespace Solmeren.Core.UI.Views
{
    public interface ITreeViewFormView<T>: IEntitiesFormView<T> where T:XPDictionaryObject<T>, ITree<T,T>
    {
        T ShowAppendForm(T entity);
        event System.EventHandler<EventArgs<T>> AppendEntity;
        /// <summary>
        /// SelectEntity and DeleteEntity reuse the names and types of the inherited events and hide
        /// them. One public event in an implementing class satisfies both declarations.
        /// </summary>
        event System.EventHandler<EventArgs<T>> SelectEntity;
        event System.EventHandler<EventArgs<T>> DeleteEntity;
    }
}

/*
 * Extends the parent-id link with a settable list of child elements of type T.
 */
using System.Collections.Generic;

namespace Solmeren.Domain.Models.Interfaces.TreeModels {
    public interface ITreeElement<T> : IParentElement {
        List<T> Childs { get; set; }
    }
}

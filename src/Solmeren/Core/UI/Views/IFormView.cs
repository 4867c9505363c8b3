/*
 * Gives a form view a Guid identity and a Close method.
 */
using System;

namespace Solmeren.Core.UI.Views
{
    public interface IFormView : IView
    {
        Guid Id { get; }
        void Close();
    }
}

/*
 * Page view exposing the user's free-text notes as a readable and writable string.
 */
namespace Solmeren.OfficeMailbox.Forms.Presentation.Views.Controls
{
    public interface IRequestUserAdnotationControlView : IBaseRequestControl
    {
        string UserAddnotation { get; set; }
    }
}

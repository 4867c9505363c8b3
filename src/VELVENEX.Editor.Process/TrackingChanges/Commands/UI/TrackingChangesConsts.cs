/*
 * Caption texts shared by the accept/reject submenus: per-change captions, their variants used
 * when HasDoubleChange is true, and whole-document captions.
 */
using DevExpress.XtraBars;

namespace VELVENEX.Editor.Process.TrackingChanges.Commands.UI
{
    class TrackingChangesConsts
    {
        public const string CAPTION_REJECT_DELETE = "Odrzuć usunięcie";

        public const string CAPTION_REJECT = "Odrzuć";

        public const string CAPTION_ACCEPT_DELETE = "Zaakceptuj usunięcie";

        public const string CAPTION_ACCEPT = "Zaakceptuj";

        public const string CAPTION_DOCUMENT_ACCEPT = "Akceptacja dokumentu";

        public const string CAPTION_DOCUMENT_REJECT = "Odrzucenie dokumentu";
    }
}

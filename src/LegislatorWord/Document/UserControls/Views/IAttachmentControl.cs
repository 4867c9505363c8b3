/*
 * View contract that holds an attachment's Nr, DocType, OrganWyd, Date and Title as read-write
 * strings.
 */
namespace LegislatorWord.Document.UserControls.Views
{
    public interface IAttachmentControl
    {
        string Nr { get; set; }
        string DocType { get; set; }
        string OrganWyd { get; set; }
        string Date { get; set; }
        string Title { get; set; }

    }
}

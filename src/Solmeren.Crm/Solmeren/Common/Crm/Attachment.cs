/*
 * Holds one attachment's identifier, names, extension and integer size, as listed by Notification,
 * Corespondence and CorespondenceRegistered.
 */
namespace Solmeren.Common.Crm
{
    public partial class Attachment
    {
        public string attachmentId { get; set; }
        public string attachmentName { get; set; }
        public string attachmentExtension { get; set; }
        public int attachmentSize { get; set; }
        public string attachmentOriginalName { get; set; }
    }
}

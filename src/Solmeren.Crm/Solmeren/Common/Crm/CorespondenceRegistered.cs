/*
 * Models a correspondence entry as already stored, with id, date, type, author and attachments,
 * and adds two computed properties. It implements ICorespondence like Corespondence, so both can
 * be handled through that interface.
 */
using System;
using System.Collections.Generic;

namespace Solmeren.Common.Crm
{
    public partial class CorespondenceRegistered : ICorespondence
    {
        public string notificationNumber { get; set; }
        public int corespondenceId { get; set; }
        public DateTime corespondenceDate { get; set; }
        public string corespondenceType { get; set; }
        public string corespondenceSubject { get; set; }
        public string corespondenceContent { get; set; }
        public string corespondenceUser { get; set; }
        public List<Attachment> attachments { get; set; }
        public string corespondencetypeText
        {
            get
            {
                // The comparison is exact and case-sensitive: only "OUTGOING" selects the first
                // label, and every other value, null included, gives the second.
                return corespondenceType == "OUTGOING" ? "Przychodząca" : "Wychodząca";
            }
        }

        public int attachmentsCount
        {
            get
            {
                // If attachments has been set to null, the NullReferenceException is caught here
                // and the count reads as 0.
                try
                {
                    return attachments.Count;
                }
                catch
                {
                    return 0;
                }
            }
        }
        public CorespondenceRegistered()
        {
            attachments = new List<Attachment>();
        }
    }
}

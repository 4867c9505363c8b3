/*
 * Picks attachments for each receiver, with rules that depend on the request version. For version
 * above zero, both methods look for the receiver symbol inside AdditionalReceiver with a substring
 * test, so "RDU; Nadzor" matches both.
 */
using System.Collections.Generic;
using System.Linq;
using Solmeren.OfficeMailbox.Request;
using Solmeren.OfficeMailbox.Request.Content;

namespace Solmeren.OfficeMailbox.Services
{
    public static class RequestExtension
    {
        public static IEnumerable<XAttachment> GetFilesForRDU(this IBaseRequest br)
        {
            var version = br.Content.RequestVersion;
            if (version > 0)
            {

                return br.Content.Attachments.AsEnumerable<XAttachment>().Where(a => a.AdditionalReceiver != null && a.AdditionalReceiver.Contains("RDU")).ToList();
            }
            // For version zero or below, RDU takes every attachment with any receiver set, and
            // supervision takes all attachments.
            return br.Content.Attachments.AsEnumerable<XAttachment>().Where(a => !string.IsNullOrEmpty(a.AdditionalReceiver)).ToList();
        }

        public static IEnumerable<XAttachment> GetFilesForSupervision(this IBaseRequest br)
        {
            var version = br.Content.RequestVersion;
            if (version > 0)
            {
                return br.Content.Attachments.AsEnumerable<XAttachment>().Where(a => a.AdditionalReceiver != null && a.AdditionalReceiver.Contains("Nadzor")).ToList();
            }
            return br.Content.Attachments.AsEnumerable<XAttachment>().ToList();
        }


    }
}

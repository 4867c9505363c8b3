/*
 * Builds a dot-separated document identifier from a system type number, an institution id or a
 * taxpayer id, the register time as yyyyMMddHHmmss, and the document id. For example, type 2,
 * institution 7 and document 99 give "2.7.<timestamp>.99".
 */
using System;

namespace CommonShared.Helpers
{
    public static class SolmerenIdCreationHelper
    {
        public static string CreateDocumentSolmerenId(int systemTypeToInt, int mineroInstitutionId, DateTime documentRegisterDate, int documentId)
        {
            return string.Format("{0}.{1}.{2}.{3}", systemTypeToInt, mineroInstitutionId, documentRegisterDate.ToString("yyyyMMddHHmmss"), documentId);
        }

        public static string CreateDocumentSolmerenId(int systemTypeToInt, string taxpayerId, DateTime documentRegisterDate, int documentId)
        {
            return string.Format("{0}.{1}.{2}.{3}", systemTypeToInt, taxpayerId, documentRegisterDate.ToString("yyyyMMddHHmmss"), documentId);
        }
    }
}

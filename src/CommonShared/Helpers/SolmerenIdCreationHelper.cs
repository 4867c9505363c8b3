/*
 * Builds a dot-separated document identifier from a system type number, an institution or taxpayer
 * id, a register timestamp and a document id.
 */
using System;

namespace CommonShared.Helpers
{

    public static class SolmerenIdCreationHelper
    {
        public static string CreateDocumentSolmerenId(int systemTypeToInt, int mineroInstitutionId, DateTime documentRegisterDate, int documentId)
        {
            // For example, system 1, institution 42 and document 15 give
            // '1.42.<yyyyMMddHHmmss>.15', with the timestamp to the second.
            return $"{systemTypeToInt}.{mineroInstitutionId}.{documentRegisterDate.ToString("yyyyMMddHHmmss")}.{documentId}";
        }

        public static string CreateDocumentSolmerenId(int systemTypeToInt, string taxpayerId, DateTime documentRegisterDate, int documentId)
        {
            return $"{systemTypeToInt}.{taxpayerId}.{documentRegisterDate.ToString("yyyyMMddHHmmss")}.{documentId}";
        }
    }
}

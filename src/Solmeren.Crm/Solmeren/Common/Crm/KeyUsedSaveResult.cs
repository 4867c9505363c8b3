/*
 * Reuses every KeyCheckResult field and its Result rule unchanged, adding nothing of its own.
 */
namespace Solmeren.Common.Crm
{
    public class KeyUsedSaveResult: KeyCheckResult
    {
    }
}

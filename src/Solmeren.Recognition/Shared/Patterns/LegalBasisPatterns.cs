/*
 * Holds a single regex fragment for phrases that introduce a legal basis, such as "na podstawie",
 * "zgodnie z" or "w oparciu o".
 */
namespace Solmeren.Recognition.Shared.Patterns
{
    public static class LegalBasisPatterns
    {
        public static string naPodstawie
        {
            get
            {
                return @"(\s*((dzia[lł]aj[aą]c\s*)?(Na\s*podstawie\s*){1})|(\s*w\s*zwi[aą]zku\s*z?\s*(upoważnieniem\s+zawartym\s+w\s*))|(\s*zgodnie\s*z\s*)|(podstaw[aą]\s*zawarcia.*(jest|s[aą])\s*)|(i?\s*w\s+oparciu\s+o)\s*)\s*";
            }
        }
    }

}

/*
 * Holds a private sequence of legal acts, reachable only inside Article.
 */
using System.Collections.Generic;

namespace CommonShared.Models.Spartakus
{
    public class Article
    {
        private IEnumerable<LegalAct> LegalActs { get; set; }
    }
}

/*
 * Article holding a sequence of legal acts in a private property.
 */
using System.Collections.Generic;

namespace CommonShared.Models.Spartakus
{
    public class Article
    {
        IEnumerable<LegalAct> LegalActs { get; set; } 

    }
}

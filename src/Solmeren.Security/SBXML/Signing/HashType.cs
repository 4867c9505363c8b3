/*
 * Names the hash choices for signing, each with a display category and description.
 */
namespace Solmeren.Security.SBXML.Signing
{
    using System.ComponentModel;


    public enum HashType
    {
        [Category("RSA-SHA2"), Description("SHA-2 (512)")]
        SHA2 = 1,

        [Category(""), Description("Dziedzicz z certyfikatu")]
        Inherited =2
    }
}

/*
 * Hash choices, with NONE as the zero default value.
 */
namespace Solmeren.OfficeMailbox.Security
{
    public enum HashAlgoritm { NONE, SH1, SH512 }
}

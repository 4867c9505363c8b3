/*
 * Declares a single signing operation that takes a SingArguments bundle and returns a boolean.
 */
using Solmeren.Security.SBXML.Signing;

namespace Solmeren.Security.SBXML.Signing
{
    public interface ISigningFormService
    {
        bool SignAsync(SingArguments args);
    }
}

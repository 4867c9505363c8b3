using System.Net.Http;
using System.Threading.Tasks;

namespace CommonShared.BrameBex.Interfaces.BeltetoSolmeren
{
    /// <summary>
    /// Logowanie klienta HTTP do usługi SOLMEREN.BELTETO (token Bearer).
    /// </summary>
    public interface IBeltetoBrameBexBaseService
    {
        Task<bool> EnsureClientIsLogged(HttpClient client);
    }
}

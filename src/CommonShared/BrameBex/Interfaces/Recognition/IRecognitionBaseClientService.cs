using System.Net.Http;
using System.Threading.Tasks;

namespace CommonShared.BrameBex.Interfaces.Recognition
{
    /// <summary>
    /// Logowanie klienta HTTP do usługi rozpoznawania (token Bearer).
    /// </summary>
    public interface IRecognitionBaseClientService
    {
        Task<bool> EnsureClientIsLogged(HttpClient client);
    }
}

using System.Net.Http;
using System.Threading.Tasks;

namespace CommonShared.BrameBex.Interfaces.HtmlEditor
{
    /// <summary>
    /// Logowanie klienta HTTP do usługi edytora HTML (token Bearer).
    /// </summary>
    public interface IHtmlEditorClientBaseService
    {
        Task<bool> EnsureClientIsLogged(HttpClient client);
    }
}

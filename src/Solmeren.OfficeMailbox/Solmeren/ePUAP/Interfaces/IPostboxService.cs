using Solmeren.ePUAP.Client.PostBox.Models;
using Solmeren.ePUAP.Models.Service;
using System;
using System.Threading.Tasks;

namespace Solmeren.ePUAP.Interfaces
{
    /// <summary>
    /// Interfejs klienta usługi PostBox.
    /// </summary>
    public interface IPostboxService : IDisposable
    {
        /// <summary>
        /// XML zgłoszenia.
        /// </summary>
        string IssueXML { get; set; }

        /// <summary>
        /// Przygotowuje podgląd wiadomości przeznaczonej do wysłania.
        /// </summary>
        string PreviewIssueXML(IssueModel epuapModel);

        /// <summary>
        /// Wysyła wiadomość ePUAP
        /// </summary>
        /// <param name="entityId">Identyfikator podmiotu</param>
        /// <param name="postboxAddress">Adres skrzynki podmiotu</param>
        /// <param name="responsePostboxAddress">Adres skrzynki zwrotnej podmiotu</param>
        /// <param name="tempDirectory">Ścieżka do katalogu przeznaczonego na pliki tymczasowe</param>
        /// <param name="issue">Zgłoszenie utworzone na podstawie danych przesłanych z ePUAP Service.</param>
        SendRequestResponse SendRequest(string entityId, string postboxAddress, string responsePostboxAddress, string tempDirectory, IssueModel issue);
        
        /// <summary>
        /// Wysyła wiadomość ePUAP
        /// </summary>
        /// <param name="entityId">Identyfikator podmiotu</param>
        /// <param name="postboxAddress">Adres skrzynki podmiotu</param>
        /// <param name="responsePostboxAddress">Adres skrzynki zwrotnej podmiotu</param>
        /// <param name="tempDirectory">Ścieżka do katalogu przeznaczonego na pliki tymczasowe</param>
        /// <param name="issue">Zgłoszenie utworzone na podstawie danych przesłanych z ePUAP Service.</param>
        Task<SendRequestResponse> SendRequestAsync(string entityId, string postboxAddress, string responsePostboxAddress, string tempDirectory, IssueModel issue);
    }
}

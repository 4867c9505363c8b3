using Solmeren.ePUAP.Models;
using System;

namespace Solmeren.ePUAP.Interfaces
{
    /// <summary>
    /// Interfejs klienta usługi Pull.
    /// </summary>
    public interface IPullService : IDisposable
    {
        /// <summary>
        /// Metoda sprawdza czy są wiadomości w skrzynce.
        /// Przed pobieraniem wiadomości zaleca się wywołanie raz tej funkcji.
        /// </summary>
        /// <param name="model">Dane wejściowe.</param>
        /// <returns>Wyjście z ilością wiadomości.</returns>
        PullResponseModel GetAwaitingCorrespondenceStatus(PendingModel model);

        /// <summary>
        /// Metoda pobiera kolejną wiadomość ze skrzynki.
        /// </summary>
        /// <param name="model">Dane wejściowe.</param>
        /// <returns>Odpowiedź z wiadomością i informacjami na jej temat.</returns>
        PullNextResponseModel GetNextPostboxItem(PendingModel model);

        /// <summary>
        /// Potwierdzenie odbioru wiadomości ze skrzynki.
        /// Usunięcie z serwera pobranej wiadomości.
        /// </summary>
        /// <param name="model">Informacje na temat pobranej wiadomości.</param>
        ResponseModel ConfirmReceivedPostboxItem(ConfirmReceivedItemModel model);
    }
}

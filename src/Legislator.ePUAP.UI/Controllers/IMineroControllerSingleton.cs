namespace Legislator.ePUAP.UI.Controllers
{
    using Legislator.Forms.Controllers;
    using System.Windows.Forms;
    using Solmeren.OfficeMailbox.Common;
    using Legislator.Configuration.Controllers;

    /// <summary>
    /// Interfejs singletona kontrolera MINERO
    /// </summary>
    public interface IMineroControllerSingleton
    {
        /// <summary>
        /// Singleton do obsługi powiadomień
        /// </summary>
        IMessageBoxControllerSingleton MessageBoxController { get; }

        /// <summary>
        /// Singleton obsługi metod uppowych
        /// </summary>
        IOfficeMailboxHelperControllerSingleton OfficeMailboxController { get; }

        /// <summary>
        /// Pokazuje okno kreatora pisma przewodniego
        /// </summary>
        /// <param name="requestType">Typ żądania pisma przewodniego</param>
        Form ShowWizard(RequestTypes requestType);

        /// <summary>
        /// Pokazuje okno kataloga formularzy
        /// </summary>
        /// <param name="files">Załączone pliki</param>
        Form ShowWizard(string[] files);

        /// <summary>
        /// Otwiera okno z załączonym plikiem UPP
        /// </summary>
        /// <param name="fileName">Ścieżka do pliku UPP</param>
        Form OpenRequestWizard(string fileName);

        /// <summary>
        /// Metoda sprawdzająca poprawność podanych danych
        /// </summary>
        /// <param name="showDialog">Czy wyświetlić dialog do autoryzacji</param>
        bool Validate(bool showDialog = true);

        /// <summary>
        /// Określa czy ustawiono nadzór do Epuap 
        /// </summary>
        bool IsSupervisonRedirect { get; set; }

        /// <summary>
        /// Skrzynka korespondencyjna w Epuap
        /// </summary>
        string SupervisonCorrespondenceMailbox { get; set; }

        /// <summary>
        /// Skrzynka odpowiedzi w Epuap
        /// </summary>
        string SupervisonCorrespondenceResponseMailbox { get; set; }
    }
}

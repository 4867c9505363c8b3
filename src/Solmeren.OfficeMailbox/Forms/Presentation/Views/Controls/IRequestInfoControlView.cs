using System;
using Solmeren.OfficeMailbox.Request;
using Solmeren.OfficeMailbox.Services;
using Solmeren.OfficeMailbox.Services.Models;
using OfficeMailboxService = Solmeren.OfficeMailbox.Services.OfficeMailboxService;

namespace Solmeren.OfficeMailbox.Forms.Presentation.Views.Controls
{
    /// <summary>
    /// View for request metadata: number, date, and a person's first name, last name and position.
    /// Sender and recipient institutions are set through methods, and the view raises
    /// SaveSenderSettings.
    /// </summary>
    public interface IRequestInfoControlView: IBaseRequestControl
    {
        string Number { get; set; }
        DateTime Date { get; set; }

        string FirstName { get; set; }
        string LastName { get; set; }
        string Position { get; set; }

        /// <summary>
        /// Read-only, so request data is only pulled from the view through this member.
        /// </summary>
        RequestInfo RequestInfo { get; }

        void SetSender(OfficeMailboxService.Institution sender);
        void SetRecipient(OfficeMailboxService.Institution recipient);

        /// <summary>
        /// Uses the same SaveSenderSettingsHandler delegate type as the wizard form's
        /// SaveSenderSettings event.
        /// </summary>
        event SaveSenderSettingsHandler SaveSenderSettings;
    }
}

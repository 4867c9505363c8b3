/*
 * View for the request content page. Receivers, legal acts and add/remove permissions are
 * write-only, so the presenter pushes them in. Events carry the user's legal act actions back out.
 */
using System;
using System.Collections.Generic;
using Solmeren.Common.Interfeces;
using Solmeren.OfficeMailbox.Request;
using Solmeren.OfficeMailbox.Providers.LegalActs.Interfaces;

namespace Solmeren.OfficeMailbox.Forms.Presentation.Views.Controls
{
    public interface IRequestContentControlView : IBaseRequestControl
    {
        IEnumerable<IReceiverSymbols> ReceiverList { set; }
        bool CanAddLegalAct { set; }
        bool CanRemoveLegalAct { set; }
        IEnumerable<ILegalActInfo> LegalActs { set; }
        
        event EventHandler<EventArgs> AppendLegalAct;
        /// <summary>
        /// These three events carry the affected ILegalActInfo, while AppendLegalAct carries no
        /// data.
        /// </summary>
        event EventHandler<EventArgs<ILegalActInfo>> DeleteLegalAct;
        event EventHandler<EventArgs<ILegalActInfo>> LegalActSelected;
        event EventHandler<EventArgs<ILegalActInfo>> ActReceiverChanged;
        /// <summary>
        /// Two mode switches, one per wizard flow. Which controls each one changes is left to the
        /// implementing view.
        /// </summary>
        void SetRequestMode();
        void SetWithdrawMode();
        void ShowValidationCustomMessage(string message);
    }
}

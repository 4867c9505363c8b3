/*
 * Contract for the templates controller, which extends the base content controller with fifteen
 * events and fifteen Raise methods named after them. The events cover creating documents from
 * several starting points, creating from a template, editing a template, and the two merge
 * actions.
 */
using Legislator.Forms;
using System;

namespace Legislator.BackstageViewControls.Controllers
{
    public interface ITemplatesControllerSingleton : ILegislatorContentControlControllerBase
    {
        /// <summary>
        /// Eleven new-document events share the plain EventHandler signature and carry no file
        /// name.
        /// </summary>
        event EventHandler NewEmptyItemClick;
        event EventHandler NewAmendmentItemClick;
        event EventHandler NewConsolidationItemClick;
        event EventHandler NewFromExistingItemClick;
        event EventHandler NewTechnicalAmendmentItemClick;
        event EventHandler NewAttachmentModeDocumentItemClick;
        event EventHandler NewMagicFileItemClick;
        event EventHandler NewBasedXmlFileItemClick;
        event EventHandler NewBasedEdapFileItemClick;
        event EventHandler NewBasedLapxFileItemClick;
        event EventHandler NewBasedWordFileItemClick;

        /// <summary>
        /// The two template events use OpenFileEventHandler rather than EventHandler, because they
        /// concern a specific template file.
        /// </summary>
        event OpenFileEventHandler NewBasedOnTemplate;

        event OpenFileEventHandler EditTemplate;

        event EventHandler MergeCommentsItemClick;
        event EventHandler MergeMultiWayProcessingItemClick;



        void RaiseMergeCommentsItemClick(object sender, EventArgs e);
        void RaiseMergeMultiWayProcessingItemClick(object sender, EventArgs e);

        void RaiseNewEmptyItemClick(object sender, EventArgs e);
        void RaiseNewAmendmentItemClick(object sender, EventArgs e);
        void RaiseNewConsolidationItemClick(object sender, EventArgs e);
        void RaiseNewFromExistingItemClick(object sender, EventArgs e);
        void RaiseNewTechnicalAmendmentItemClick(object sender, EventArgs e);
        void RaiseNewAttachmentModeDocumentItemClick(object sender, EventArgs e);
        void RaiseNewBasedXmlFileItemClick(object sender, EventArgs e);
        void RaiseNewMagicFileItemClick(object sender, EventArgs e);
        void RaiseNewBasedEdapFileItemClick(object sender, EventArgs e);
        void RaiseNewBasedLapxFileItemClick(object sender, EventArgs e);
        void RaiseNewBasedWordFileItemClick(object sender, EventArgs e);
        /// <summary>
        /// Unlike the other Raise methods, these two take a file name instead of EventArgs and
        /// match the OpenFileEventHandler events above.
        /// </summary>
        void RaiseNewBasedOnTemplateItemClick(object sender, string fileName);
        void RaiseEditTemplateItemClick(object sender, string fileName);
    }
}

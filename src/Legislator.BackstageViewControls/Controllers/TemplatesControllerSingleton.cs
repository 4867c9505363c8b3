using System;
using Solmeren.Common.Interfeces;
using Legislator.Configuration.Controllers;
using Legislator.Forms;

namespace Legislator.BackstageViewControls.Controllers
{
    public class TemplatesControllerSingleton : LegislatorContentControlControllerBase, ITemplatesControllerSingleton
    {
        #region Events

        /// <summary>
        /// Occurs when new empty file item was clicked.
        /// </summary>
        public event EventHandler NewEmptyItemClick;

        /// <summary>
        /// Occurs when new amendment file item was clicked.
        /// </summary>
        public event EventHandler NewAmendmentItemClick;

        /// <summary>
        /// Occurs when new consolidation file item was clicked.
        /// </summary>
        public event EventHandler NewConsolidationItemClick;

        /// <summary>
        /// Occurs when new from existing file item was clicked.
        /// </summary>
        public event EventHandler NewFromExistingItemClick;

        /// <summary>
        /// Occurs when new technical amendment file item was clicked.
        /// </summary>
        public event EventHandler NewTechnicalAmendmentItemClick;

        /// <summary>
        /// Occurs when new module attachment file item was clicked.
        /// </summary>
        public event EventHandler NewAttachmentModeDocumentItemClick;

        /// <summary>
        /// Occurs when new from xml based on this file item was clicked.
        /// </summary>
        public event EventHandler NewBasedXmlFileItemClick;

        /// <summary>
        /// Occurs when new from magic based on this file item was clicked.
        /// </summary>
        public event EventHandler NewMagicFileItemClick;

        /// <summary>
        /// Occurs when new from edap based on this file item was clicked.
        /// </summary>
        public event EventHandler NewBasedEdapFileItemClick;

        /// <summary>
        /// Occurs when new from lapx based on this file item was clicked.
        /// </summary>
        public event EventHandler NewBasedLapxFileItemClick;

        /// <summary>
        /// Occurs when new from word based on this file item was clicked.
        /// </summary>
        public event EventHandler NewBasedWordFileItemClick;

        /// <summary>
        /// Occurs when new based on template item was clicked.
        /// </summary>
        public event OpenFileEventHandler NewBasedOnTemplate;

        /// <summary>
        /// Occurs when edit template item was clicked.
        /// </summary>
        public event OpenFileEventHandler EditTemplate;

        /// <summary>
        /// Occurs when merge comments item was clicked.
        /// </summary>
        public event EventHandler MergeCommentsItemClick;

        /// <summary>
        /// Occurs when merge multi-way processing item was clicked.
        /// </summary>
        public event EventHandler MergeMultiWayProcessingItemClick;
        #endregion

        /// <summary>
        /// Constructor
        /// </summary>
        public TemplatesControllerSingleton(IConfigFileControllerSingleton configFileController)
        {
            ConfigFileController = configFileController;
        }

        public void RaiseNewEmptyItemClick(object sender, EventArgs e)
        {
            if (NewEmptyItemClick.IsNotNull())
            {
                NewEmptyItemClick(sender, e);
            }
        }

        public void RaiseNewAmendmentItemClick(object sender, EventArgs e)
        {
            if (NewAmendmentItemClick.IsNotNull())
            {
                NewAmendmentItemClick(sender, e);
            }
        }

        public void RaiseNewConsolidationItemClick(object sender, EventArgs e)
        {
            if (NewConsolidationItemClick.IsNotNull())
            {
                NewConsolidationItemClick(sender, e);
            }
        }

        public void RaiseNewFromExistingItemClick(object sender, EventArgs e)
        {
            if (NewFromExistingItemClick.IsNotNull())
            {
                NewFromExistingItemClick(sender, e);
            }
        }

        public void RaiseNewTechnicalAmendmentItemClick(object sender, EventArgs e)
        {
            if (NewTechnicalAmendmentItemClick.IsNotNull())
            {
                NewTechnicalAmendmentItemClick(sender, e);
            }
        }

        public void RaiseNewAttachmentModeDocumentItemClick(object sender, EventArgs e)
        {
            if (NewAttachmentModeDocumentItemClick.IsNotNull())
            {
                NewAttachmentModeDocumentItemClick(sender, e);
            }
        }

        public void RaiseNewBasedXmlFileItemClick(object sender, EventArgs e)
        {
            if (NewBasedXmlFileItemClick.IsNotNull())
            {
                NewBasedXmlFileItemClick(sender, e);
            }
        }

        public void RaiseNewMagicFileItemClick(object sender, EventArgs e)
        {
            if (NewMagicFileItemClick.IsNotNull())
            {
                NewMagicFileItemClick(sender, e);
            }
        }

        public void RaiseNewBasedEdapFileItemClick(object sender, EventArgs e)
        {
            if (NewBasedEdapFileItemClick.IsNotNull())
            {
                NewBasedEdapFileItemClick(sender, e);
            }
        }

        public void RaiseNewBasedLapxFileItemClick(object sender, EventArgs e)
        {
            if (NewBasedLapxFileItemClick.IsNotNull())
            {
                NewBasedLapxFileItemClick(sender, e);
            }
        }

        public void RaiseNewBasedWordFileItemClick(object sender, EventArgs e)
        {
            if (NewBasedWordFileItemClick.IsNotNull())
            {
                NewBasedWordFileItemClick(sender, e);
            }
        }

        public void RaiseNewBasedOnTemplateItemClick(object sender, string fileName)
        {
            if (NewBasedOnTemplate.IsNotNull())
            {
                NewBasedOnTemplate(sender, fileName);
            }
        }

        public void RaiseEditTemplateItemClick(object sender, string fileName)
        {
            if (EditTemplate.IsNotNull())
            {
                EditTemplate(sender, fileName);
            }
        }

        public void RaiseMergeCommentsItemClick(object sender, EventArgs e)
        {
            if (MergeCommentsItemClick.IsNotNull())
            {
                MergeCommentsItemClick(sender, e);
            }
        }

        public void RaiseMergeMultiWayProcessingItemClick(object sender, EventArgs e)
        {
            if (MergeMultiWayProcessingItemClick.IsNotNull())
            {
                MergeMultiWayProcessingItemClick(sender, e);
            }
        }
    }
}

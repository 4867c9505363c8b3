/*
 * User control base that passes progress messages and certificate selections to subscribers
 * through events and switches the wait cursor as progress is reported.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Solmeren.Common.Interfeces;

namespace VELVENEX
{
    public class ProjectFileControlBase : DevExpress.XtraEditors.XtraUserControl, IProjectFileControlBase
        {
            public event EventHandler<EventArgs<String>> Progress;
            public event EventHandler<EventArgs<string>> CertifaceteSelected;

            public void SelectCertificate(String subjectName)
            {
                if (CertifaceteSelected != null)
                    CertifaceteSelected(this, new EventArgs<string>(subjectName));
            }

            public const string COMPLETE = "Gotowe";

            /// <summary>
            /// Any message other than exactly COMPLETE shows the wait cursor, so callers must
            /// finish with COMPLETE to restore the default cursor.
            /// </summary>
            public void DoProgress(String message)
            {
                if (message == COMPLETE)
                    Cursor.Current = Cursors.Default;
                else
                    Cursor.Current = Cursors.WaitCursor;
                
                if (Progress != null)
                    Progress(this,new EventArgs<String>(message));
            }
        }
}

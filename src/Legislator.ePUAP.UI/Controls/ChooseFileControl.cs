/*
 * Lets the user pick input for a request either from disk or, for issue requests, from a list of
 * issues fetched through a dependency-injected controller. Setting RequestType rearranges the
 * label and button, and the click handler reads the same property to choose between the issue
 * dialog and a file dialog whose filter, default filter and multi-selection depend on it. Results
 * leave through the FileChoosen and IssuseChoosen delegate fields, once per accepted file. With
 * IsSupervisionRedirected set, the file filters widen for two request types and files of 500 MB or
 * more are refused.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Solmeren.Common.Attributes;
using Solmeren.OfficeMailbox.Common;
using DevExpress.XtraEditors;
using Legislator.Configuration.Controllers;
using Legislator.Configuration.Models;
using Legislator.DependencyInjection;

namespace Legislator.ePUAP.UI.Controls
{
    public class ChooseFileControl : XtraUserControl
    {
        RequestTypes m_RequestType;

        public FileChoosenEventHandler FileChoosen;
        public IssueChoosenEventHandler IssuseChoosen;

        private IContainer components;
        private LabelControl lbl;
        private SimpleButton btnBrowse;

        public bool IsSupervisionRedirected { get; internal set; }

        /// <summary>
        /// The setter touches lbl and btnBrowse, so it may only run after InitializeComponent has
        /// created them. Issue hides the drag hint and stretches the button to start at x=10 and be
        /// 371 wide. Every other type restores the hint, with a 134-wide button to its right.
        /// </summary>
        public RequestTypes RequestType
        {
            get
            {
                return m_RequestType;
            }
            set
            {
                m_RequestType = value;

                if ( value == RequestTypes.Issue )
                {
                    lbl.Text = string.Empty;
                    btnBrowse.Text = "Wybierz z listy wniosków";
                    btnBrowse.Location = new System.Drawing.Point( 10, 10 );
                    btnBrowse.Width = 371;
                    return;
                }
                lbl.Text = "Przeciągnij tu plik, lub";
                btnBrowse.Text = "Wybierz z dysku";
                btnBrowse.Location = new System.Drawing.Point( 255, 10 );
                btnBrowse.Width = 134;
            }
        }

        public ChooseFileControl() => InitializeComponent();
        private void btnBrowse_Click( object sender, EventArgs e )
        {
            // When the request type supplies no settings, those of WmElement are used instead, so
            // the later steps always have a filter and a default extension.
            var requestVariables = RequestType.GetMineroRequestVariables();

            // This stays true for every type the switch below leaves alone. Only WmElement,
            // TaskOrder and Leavings limit the dialog to one file.
            bool isMulti = true;

            if ( requestVariables == null )
                requestVariables = RequestTypes.WmElement.GetMineroRequestVariables();

            // Redirected supervision gives WmElement and TaskOrder a filter list that starts with
            // all files, with the All filter as default.
            if ( IsSupervisionRedirected && ( RequestType == RequestTypes.WmElement || RequestType == RequestTypes.TaskOrder ) )
            {
                requestVariables.Filter = "Wszystkie pliki (*.*)|*.*";
                requestVariables.Filter = "Wszystkie pliki (*.*)|*.*|Dokumenty programu Legislator (*.zipx)|*.zipx|Archiwum ZIP (*.zip)|*.zip|Dokument PDF (*.pdf)|*.pdf|Dokument Microsoft Word 97-2003 (*.doc)|*.doc|" +
                                          "Dokument Microsoft Word (*.docx)|*.docx|Obrazy (*.jpg;*.jpeg;*.png)|*.jpg;*.jpeg;*.png;";
                requestVariables.DefaultExtension = MineroDocumentsDefaultExtension.All;
            }

            switch ( RequestType )
            {
                case RequestTypes.Inquiry: isMulti = true; break;
                case RequestTypes.WmElement:
                case RequestTypes.TaskOrder: isMulti = false; break;
                case RequestTypes.Register: isMulti = true; break;
                case RequestTypes.Leavings: isMulti = false; break;

                case RequestTypes.None: { } break;
                case RequestTypes.StatementEPuap: { } break;
                case RequestTypes.Return: { } break;
                case RequestTypes.Issue: { } break;
                default:
                    break;
            }

            if ( RequestType == RequestTypes.Issue )
            {
                IOfficeMailboxHelperControllerSingleton ctrl = DependencyInjectionController.Instance.GetInstance<IOfficeMailboxHelperControllerSingleton>();

                List<IssueData> issues = null;

                try
                {
                    // Disabling the button and pumping messages lets the wait cursor and disabled
                    // state show before the blocking fetch. The finally block restores both even
                    // if the fetch throws, and in that case no dialog opens.
                    btnBrowse.Enabled = false;
                    Cursor.Current = Cursors.WaitCursor;
                    Application.DoEvents();
                    issues = ctrl.GetIssuesData();
                }
                finally
                {
                    btnBrowse.Enabled = true;
                    Cursor.Current = Cursors.Default;
                }

                using ( IssueDialogForm frm = new IssueDialogForm() )
                {
                    frm.LoadData( issues );

                    // IssuseChoosen fires only when the dialog returns OK and a handler is
                    // attached.
                    if ( frm.ShowDialog() == DialogResult.OK && IssuseChoosen.IsNotNull() )
                        IssuseChoosen( sender, frm.SelectedIssue );
                }
            }
            else
            {
                OpenFileDialog dr = new OpenFileDialog();
                dr.Filter = requestVariables.Filter;
                // The enum's numeric value becomes the dialog's filter index, which WinForms
                // counts from 1.
                dr.FilterIndex = (int) requestVariables.DefaultExtension;
                dr.Multiselect = isMulti;

                using ( OpenFileDialog dialog = dr )
                {
                    if ( dialog.ShowDialog() == DialogResult.OK && FileChoosen.IsNotNull() )
                    {
                        foreach ( var fileAndPath in dialog.FileNames )
                        {
                            // Paths that no longer exist are skipped without notice.
                            if ( fileAndPath.FileExists() )
                            {
                                if ( IsSupervisionRedirected )
                                {
                                    var fil = new System.IO.FileInfo( fileAndPath );

                                    // 524288000 bytes is 500 × 1024 × 1024, the 500MB named in the
                                    // message. The first oversize file shows the warning and
                                    // returns, so files after it in the selection are not
                                    // reported, while those before it already were.
                                    if ( fil.Length < 524288000 )
                                        FileChoosen( sender, fileAndPath );
                                    else
                                    {
                                        XtraMessageBox.Show( $"Dodawanie załącznika {fileAndPath} zablokowane.\nZałącznik przekracza dozwoloną wielkość ( 500MB ) dla systemu ePUAP.", "Uwaga" );
                                        return;
                                    }
                                }
                                else
                                    FileChoosen( sender, fileAndPath );
                            }
                        }
                    }
                }
            }
        }

        protected override void Dispose( bool disposing )
        {
            if ( disposing && components != null )
                components.Dispose();

            base.Dispose( disposing );
        }

        private void InitializeComponent()
        {
            this.lbl = new LabelControl();
            this.btnBrowse = new SimpleButton();
            this.SuspendLayout();
            // 
            // lbl
            // 
            this.lbl.Appearance.Font = new System.Drawing.Font( "Tahoma", 18F );
            this.lbl.Appearance.Options.UseFont = true;
            this.lbl.Dock = DockStyle.Left;
            this.lbl.Location = new System.Drawing.Point( 10, 10 );
            this.lbl.Name = "lbl";
            this.lbl.Size = new System.Drawing.Size( 231, 29 );
            this.lbl.TabIndex = 0;
            this.lbl.Text = "Przeciągnij tu plik, lub";
            // 
            // btnBrowse
            // 
            this.btnBrowse.Appearance.Font = new System.Drawing.Font( "Tahoma", 12F );
            this.btnBrowse.Appearance.Options.UseFont = true;
            this.btnBrowse.Location = new System.Drawing.Point( 255, 10 );
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new System.Drawing.Size( 134, 29 );
            this.btnBrowse.TabIndex = 9;
            this.btnBrowse.Text = "wybierz z dysku";
            this.btnBrowse.Click += new EventHandler( this.btnBrowse_Click );
            // 
            // ChooseFileControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.Controls.Add( this.btnBrowse );
            this.Controls.Add( this.lbl );
            this.Name = "ChooseFileControl";
            this.Padding = new Padding( 10 );
            this.Size = new System.Drawing.Size( 402, 52 );
            this.ResumeLayout( false );
            this.PerformLayout();
        }
    }
}

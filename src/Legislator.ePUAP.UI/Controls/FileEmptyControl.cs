/*
 * Hosts a centred ChooseFileControl and also accepts files dropped onto itself. Both routes are
 * forwarded through this control's own FileChoosen and IssuseChoosen fields, with this control as
 * sender. The request type is fixed at construction, and IsSupervisionRedirected is passed down to
 * the inner control whenever it is set.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Solmeren.OfficeMailbox.Common;
using DevExpress.XtraEditors;
using Legislator.Configuration.Models;

namespace Legislator.ePUAP.UI.Controls
{
    internal class FileEmptyControl : XtraUserControl
    {
        public FileChoosenEventHandler FileChoosen;
        public IssueChoosenEventHandler IssuseChoosen;

        bool _IsSupervisionRedirected;

        private IContainer components;
        private TableLayoutPanel table;
        private ChooseFileControl chooseFileControl;

        /// <summary>
        /// Only the drag-and-drop path sets this, to the last existing dropped file. Files picked
        /// through the button leave it unchanged.
        /// </summary>
        public string FileName { get; private set; }

        public bool IsSupervisionRedirected
        {
            get => _IsSupervisionRedirected;
            set
            {
                chooseFileControl.IsSupervisionRedirected = value;
                _IsSupervisionRedirected = value;
            }
        }

        public FileEmptyControl( RequestTypes requestType )
        {
            InitializeComponent();
            // This is needed for OnDragEnter and OnDragDrop to be raised on this control.
            AllowDrop = true;

            chooseFileControl.FileChoosen += this.chooseFileControlFileChoosen;
            chooseFileControl.IssuseChoosen += this.chooseFileControlIssuseChoosen;
            chooseFileControl.RequestType = requestType;
            chooseFileControl.IsSupervisionRedirected = IsSupervisionRedirected;
        }

        protected override void OnDragEnter( DragEventArgs drgevent )
        {
            // Only file-list drops show the copy cursor. Other data is refused, so OnDragDrop only
            // receives file drops.
            if ( drgevent.Data.GetDataPresent( DataFormats.FileDrop ) )
                drgevent.Effect = DragDropEffects.Copy;
            else
                drgevent.Effect = DragDropEffects.None;
        }

        protected override void OnDragDrop( DragEventArgs drgevent ) => RaiseDragDrop( drgevent );
        void RaiseDragDrop( DragEventArgs drgevent )
        {
            // Any exception while reading or handling the drop is swallowed. It ends the loop
            // without telling the user.
            try
            {
                Array files = (Array) drgevent.Data.GetData( DataFormats.FileDrop );

                if ( files.IsNotNull() )
                {
                    foreach ( var file in files )
                    {
                        var filename = file.ToString();

                        // Each dropped path that exists is reported separately. Nothing is
                        // reported when no handler is attached.
                        if ( filename.FileExists() && FileChoosen.IsNotNull() )
                        {
                            this.FileName = filename;
                            FileChoosen( this, filename );
                        }
                    }
                }
            }
            catch
            { }
        }

        private void chooseFileControlFileChoosen( object sender, string fileName )
        {
            // Re-raises with this control as sender, so listeners see the outer control rather
            // than the inner one.
            if ( FileChoosen != null )
                FileChoosen( this, fileName );
        }

        private void chooseFileControlIssuseChoosen( object sender, IssueData issue )
        {
            if ( IssuseChoosen != null )
                IssuseChoosen( this, issue );
        }

        protected override void Dispose( bool disposing )
        {
            if ( disposing && components != null )
                components.Dispose();

            base.Dispose( disposing );
        }

        private void InitializeComponent()
        {
            this.table = new TableLayoutPanel();
            this.chooseFileControl = new ChooseFileControl();
            this.table.SuspendLayout();
            this.SuspendLayout();
            // 
            // table
            // 
            this.table.ColumnCount = 1;
            this.table.ColumnStyles.Add( new ColumnStyle( SizeType.Percent, 50F ) );
            this.table.Controls.Add( this.chooseFileControl, 0, 0 );
            this.table.Dock = DockStyle.Fill;
            this.table.Location = new System.Drawing.Point( 0, 0 );
            this.table.Name = "table";
            this.table.RowCount = 1;
            this.table.RowStyles.Add( new RowStyle( SizeType.Percent, 50F ) );
            this.table.Size = new System.Drawing.Size( 980, 539 );
            this.table.TabIndex = 0;
            // 
            // chooseFileControl
            // 
            this.chooseFileControl.Anchor = AnchorStyles.None;
            this.chooseFileControl.AutoSize = true;
            this.chooseFileControl.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.chooseFileControl.Location = new System.Drawing.Point( 289, 243 );
            this.chooseFileControl.Name = "chooseFileControl";
            this.chooseFileControl.Padding = new Padding( 10 );
            this.chooseFileControl.RequestType = RequestTypes.None;
            this.chooseFileControl.Size = new System.Drawing.Size( 402, 52 );
            this.chooseFileControl.TabIndex = 0;
            // 
            // FileEmptyControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoSize = true;
            this.Controls.Add( this.table );
            this.Margin = new Padding( 0, 3, 0, 0 );
            this.MinimumSize = new System.Drawing.Size( 450, 150 );
            this.Name = "FileEmptyControl";
            this.Size = new System.Drawing.Size( 980, 539 );
            this.table.ResumeLayout( false );
            this.table.PerformLayout();
            this.ResumeLayout( false );
        }
    }
}

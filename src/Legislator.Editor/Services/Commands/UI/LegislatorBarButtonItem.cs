/*
 * Ribbon button that follows whichever LegislatorEditor its bar controller currently hosts.
 * Assigning Controller subscribes the item to the controller's BeforeControlChanged and
 * ControlChanged events. Before a switch, the item detaches from the old editor's UpdateUI and
 * ContentPlaceChanged. After a switch, it attaches to the new editor and calls the OnUpdateUI,
 * OnContentPlaceChanged and OnEditorChanged hooks in that order. Subclasses override these empty
 * hooks to refresh themselves. GetAttachmentRelation reads the InternalRelation stored in the Tag
 * of the tab page that contains an editor.
 */
using Solmeren.Zipx.Package.Properties.RelationsElements;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraRichEdit.UI;
using DevExpress.XtraTab;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Legislator.Editor.Services.Commands.UI
{
    public class LegislatorBarButtonItem : BarButtonItem, ILegislatorRibbonItem
    {
        private LegislatorRichEditBarController _controller;

        public LegislatorRichEditBarController Controller
        {
            get { return _controller; }
            // Assigning the same instance does nothing; otherwise the handlers move from the old
            // controller to the new one. Editor events are not wired at assignment, only when
            // ControlChanged next fires.
            set
            {
                if (ReferenceEquals(_controller, value))
                {
                    return;
                }

                if(_controller.IsNull())
                {
                    _controller = value;

                    _controller.ControlChanged += EditorChanged;
                    _controller.BeforeControlChanged += BeforeEditorChanged;
                }
                else
                {
                    _controller.ControlChanged -= EditorChanged;
                    _controller.BeforeControlChanged -= BeforeEditorChanged;

                    _controller = value;

                    _controller.ControlChanged += EditorChanged;
                    _controller.BeforeControlChanged += BeforeEditorChanged;
                }
            }
        }

        /// <summary>
        /// Null when no controller is set or the controller's control is not a LegislatorEditor.
        /// </summary>
        public LegislatorEditor Editor
        {
            get
            {
                if (Controller.IsNotNull())
                {
                    return Controller.Editor;
                }
                return null;
            }
        }

        public LegislatorBarButtonItem(BarManager barManager, string caption)
            : base(barManager, caption)
        {
        }

        public LegislatorBarButtonItem()
        {
        }

        public LegislatorBarButtonItem(string caption, Image largeGlyph, LegislatorRichEditBarController controller)
        {
            Caption = caption;
            LargeGlyph = largeGlyph;

            // Assigned through the property so the controller event handlers get wired.
            Controller = controller;
        }

        /// <summary>
        /// Both this and UnsubscribeControlEvents do nothing when there is no editor.
        /// </summary>
        protected virtual void SubscribeControlEvents()
        {
            if (ReferenceEquals(Editor, null))
            {
                return;
            }

            Editor.UpdateUI += OnUpdateUI;
            Editor.ContentPlaceChanged += OnContentPlaceChanged;
        }

        protected virtual void UnsubscribeControlEvents()
        {
            if (ReferenceEquals(Editor, null))
            {
                return;
            }

            Editor.UpdateUI -= OnUpdateUI;
            Editor.ContentPlaceChanged -= OnContentPlaceChanged;
        }

        protected virtual void OnUpdateUI(object sender, EventArgs e)
        {
        }

        protected virtual void OnContentPlaceChanged(object sender, EventArgs e)
        {
        }

        protected virtual void OnEditorChanged()
        {
        }

        /// <summary>
        /// Raised after the controller has switched; sender is the new control. The hooks run right
        /// away so the item reflects the new editor without waiting for its next UpdateUI.
        /// </summary>
        protected virtual void EditorChanged(object sender, EventArgs e)
        {
            SubscribeControlEvents();

            OnUpdateUI(sender, e);

            OnContentPlaceChanged(sender, e);

            OnEditorChanged();
        }

        /// <summary>
        /// The controller raises this before the switch, while Editor still returns the old
        /// control, so the handlers are removed from the editor they were added to.
        /// </summary>
        protected virtual void BeforeEditorChanged(object sender, EventArgs e)
        {
            UnsubscribeControlEvents();
        }

        /// <summary>
        /// Falls back to the current Editor when none is passed. Returns null when there is no
        /// editor, no enclosing XtraTabPage, or a Tag that is not an InternalRelation.
        /// </summary>
        protected InternalRelation GetAttachmentRelation(LegislatorEditor editor = null)
        {
            if (editor.IsNull())
            {
                editor = this.Editor;
            }

            if (editor.IsNotNull())
            {
                var tabpage = editor.GetParentControl<XtraTabPage>();
                if (tabpage.IsNotNull() && tabpage.Tag.IsNotNull())
                {
                    return tabpage.Tag as InternalRelation;
                }
            }

            return null;
        }
    }
}

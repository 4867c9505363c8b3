/*
 * Submenu counterpart of the Legislator bar button. It tracks the editor hosted by a
 * LegislatorRichEditBarController by following the controller's before-change and after-change
 * events. Before a switch, it detaches from the old editor's UpdateUI and ContentPlaceChanged.
 * After a switch, it attaches to the new editor and runs the OnUpdateUI, OnContentPlaceChanged and
 * OnEditorChanged hooks. These hooks are empty, and Controller is virtual, so subclasses can
 * change both. It also offers GetAttachmentRelation, which finds the InternalRelation in the Tag
 * of the enclosing tab page.
 */
using Solmeren.Zipx.Package.Properties.RelationsElements;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraRichEdit.UI;
using DevExpress.XtraTab;
using DevExpress.XtraTab.ViewInfo;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Legislator.Editor.Services.Commands.UI
{
    public class LegislatorBarSubItem : BarSubItem
    {
        private LegislatorRichEditBarController _controller;

        public virtual LegislatorRichEditBarController Controller
        {
            get { return _controller; }
            // Assigning the same instance returns early; otherwise the handlers are removed from
            // the previous controller before being added to the new one, so no handler is
            // registered twice. The editor's own events are wired only on the next ControlChanged.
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
        /// Null when there is no controller or its control is not a LegislatorEditor.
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

        public LegislatorBarSubItem() : base()
        {

        }

        public LegislatorBarSubItem(BarManager manager, string caption)
            : base(manager, caption)
        {
        }

        /// <summary>
        /// These constructors only forward the manager, caption, optional image index and child
        /// items to BarSubItem; none of them sets a controller.
        /// </summary>
        public LegislatorBarSubItem(BarManager manager, string caption, BarItem[] items)
            : base(manager, caption, items)
        {
        }

        public LegislatorBarSubItem(BarManager manager, string caption, int imageIndex)
            : base(manager, caption, imageIndex)
        {
        }

        public LegislatorBarSubItem(BarManager manager, string caption, int imageIndex, BarItem[] items)
            : base(manager, caption, imageIndex, items)
        {
        }

        /// <summary>
        /// Chains to the parameterless constructor, then sets caption and glyph and assigns the
        /// controller through the property so its events are wired.
        /// </summary>
        public LegislatorBarSubItem(string caption, Image largeGlyph, LegislatorRichEditBarController controller) : this()
        {
            Caption = caption;
            LargeGlyph = largeGlyph;

            Controller = controller;
        }

        /// <summary>
        /// Both this and UnsubscribeControlEvents return without doing anything when Editor is
        /// null, for example before any controller or editor is set.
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
        /// Handles ControlChanged with the new control as sender. The hooks run at once so the
        /// item's state matches the new editor before that editor raises any event.
        /// </summary>
        protected virtual void EditorChanged(object sender, EventArgs e)
        {
            SubscribeControlEvents();

            OnUpdateUI(sender, e);

            OnContentPlaceChanged(sender, e);

            OnEditorChanged();
        }

        /// <summary>
        /// The controller raises this before switching, while Editor still returns the outgoing
        /// control, so the handlers come off the right editor.
        /// </summary>
        protected virtual void BeforeEditorChanged(object sender, EventArgs e)
        {
            UnsubscribeControlEvents();
        }

        /// <summary>
        /// An explicitly passed editor takes precedence over the current one. The result is null
        /// when there is no editor, no XtraTabPage ancestor, or a Tag that is not an
        /// InternalRelation.
        /// </summary>
        protected InternalRelation GetAttachmentRelation(LegislatorEditor editor = null)
        {
            if (editor.IsNull())
            {
                editor = Editor;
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

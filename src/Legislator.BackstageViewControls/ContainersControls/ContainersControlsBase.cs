/*
 * Base user control for backstage container panels that turns changes of the global DevExpress
 * look-and-feel into a virtual hook and exposes the current background and fore colours. It can
 * put a panel into a busy state by disabling the first grid found among its child controls and
 * every item of the first BarManager held in an instance field, then enable them again. Controls
 * are found by a depth-first walk of the child controls. Components are found by reflecting over
 * instance fields, so only components stored in fields are seen.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using Legislator.Forms.UserControls;

namespace Legislator.BackstageViewControls.ContainersControls
{
    public class ContainersControlsBase : LegislatorUserControl
    {

        #region Construstors

        public ContainersControlsBase()
        {
            // Subscribes to the process-wide default look-and-feel, so every panel instance stays
            // referenced by that static event until it is disposed.
            DevExpress.LookAndFeel.UserLookAndFeel.Default.StyleChanged += Default_StyleChanged;
            // Unsubscribing on Disposed removes that static reference; without it a disposed panel
            // would keep receiving style changes.
            Disposed += (s, e) => DevExpress.LookAndFeel.UserLookAndFeel.Default.StyleChanged -= Default_StyleChanged;
        }

        void Default_StyleChanged(object sender, EventArgs e)
        {
            OnStyleChanged();
        }

        #endregion

        #region Events

        /// <summary>
        /// Called on every global style change and does nothing here, so subclasses choose whether
        /// to react.
        /// </summary>
        protected virtual void OnStyleChanged()
        { }
  
        #endregion

        #region Methods

        protected Color GetBackgroundColor()
        {
            return DevExpress.LookAndFeel.UserLookAndFeel.Default.GetBackgroundColor();
        }

        protected Color GetForeColor()
        {
            return DevExpress.LookAndFeel.UserLookAndFeel.Default.GetForeColor();
        }

        protected virtual void DisableButtons()
        {
            // A null grid is allowed; panels without a grid only get their bar items disabled.
            var grid = GetControl<GridControl>();
     
            if (grid.IsNotNull()) {
                grid.Enabled = false;
            }

            var barManager = EnumerateComponents<BarManager>().FirstOrDefault();

            if (barManager.IsNotNull()) {
                foreach (BarItem barItem in barManager.Items)
                    barItem.Enabled = false;
            }
            
			// Processes queued window messages, so the disabled state can repaint before the
			// caller goes on; other queued input also runs at this point.
			System.Windows.Forms.Application.DoEvents();

        }

        /// <summary>
        /// Sets every bar item to enabled, including items that were already disabled before
        /// DisableButtons ran.
        /// </summary>
        protected virtual void EnabledButtons()
        {
            var barManager = EnumerateComponents<BarManager>().FirstOrDefault();

            if (barManager.IsNotNull()) {
                foreach (BarItem barItem in barManager.Items)
                    barItem.Enabled = true;
            }
           
 			var grid = GetControl<GridControl>();
     
            if (grid.IsNotNull()) {
                grid.Enabled = true;
            }

        }

        /// <summary>
        /// The first control of type T on this page, searched depth first; null when there is none.
        /// </summary>
        protected T GetControl<T>() where T : Control
        {
            // Children are pushed in reverse so they pop in Controls order: for children A and B,
            // A and all of A's descendants are checked before B.
            var controls = new Stack<Control>(Controls.Cast<Control>().Reverse());
            while (controls.Count > 0)
            {
                var control = controls.Pop();
                if (control is T found)
                {
                    return found;
                }
                foreach (Control child in control.Controls.Cast<Control>().Reverse())
                {
                    controls.Push(child);
                }
            }
            return null;
        }

        protected IEnumerable<Component> EnumerateComponents()
        {
            // Deferred query: field values are read each time it is enumerated, and null fields
            // are skipped.
            var components = from field in GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public)
                  where typeof(Component).IsAssignableFrom(field.FieldType)
                  select new {field, component = (Component)field.GetValue(this)}
                  into c
                  where c.component != null
                  select c.component;
            return components;
        }

        protected IEnumerable<T> EnumerateComponents<T>() where T : class
        {
            List<T> list = new List<T>();
            // The list is built at once and filtered by runtime type; its order follows GetFields,
            // which has no guaranteed order, so FirstOrDefault returns whichever match reflection
            // lists first.
            EnumerateComponents().ToList().ForEach(x => {
				if (x is T) {
					list.Add(x as T);
				}
			});
            return list;
        }
  
        #endregion

    }
}

using DevExpress.LookAndFeel;
using DevExpress.XtraEditors;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

#if !XtraTopMost
namespace DevExpress
{
	public interface IVelvenexBaseForm
	{
		void UpdateApperance();
		event System.EventHandler SkinChanged;
		void RaiseSkinChanged();
		bool HasSkin(string skinName);
	}
}

namespace DevExpress.XtraEditors
{
	public class VelvenexBaseXtraForm : XtraForm, DevExpress.IVelvenexBaseForm
	{
		public VelvenexBaseXtraForm()
		{
			SkinChanged += VelvenexBaseXtraForm_SkinChanged;
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			this.UpdateApperance();
		}

		#region IVelvenexBaseForm Members

		public virtual void UpdateApperance()
		{
		}

		public bool HasSkin(string skinName)
		{
			return VelvenexBaseFormHelper.HasSkin(skinName, this);
		}

		public event EventHandler SkinChanged;
		public void RaiseSkinChanged()
		{
			if(this.SkinChanged != null)
			{
				this.SkinChanged(this, new EventArgs());
			}

			if (this.IsMdiContainer)
			{
				foreach (var c in this.MdiChildren)
				{
					if (c is DevExpress.IVelvenexBaseForm)
					{
						(c as DevExpress.IVelvenexBaseForm).RaiseSkinChanged();
					}
				}
			}
		}

		#endregion

		private void VelvenexBaseXtraForm_SkinChanged(object sender, EventArgs e)
		{
			this.UpdateApperance();
		}



	}
	public static class VelvenexBaseFormHelper
	{
		public static bool HasSkin(string skinName, XtraForm form)
		{
			if (!string.IsNullOrEmpty(form.LookAndFeel.ActiveSkinName))
			{
				var formSkinName = form.LookAndFeel.ActiveSkinName.ToLower();
				return skinName.ToLower() == formSkinName;
			}
			return false;
		}
		public static IEnumerable<T> GetElements<T>(System.Collections.ICollection collection) where T : Component
		{
			var result = new List<T>();
			foreach (var c in collection)
			{
				if (c is T)
				{
					result.Add(c as T);
				}
			}
			return result;
		}

		public static Control GetControl(IEnumerable<Control> controls, string name)
		{
			var ee = controls.Where(xe => xe.Name == name);
			if (ee.Count() > 0)
			{
				return ee.First();
			}
			return null;

		}
	}
}
#endif

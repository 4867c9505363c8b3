/*
 * Lazily builds the templates backstage content control on the first tab selection, adds it to the
 * caller's parent, and relays the two merge item clicks from the templates controller singleton
 * through this class's own events. Relayed clicks reach subscribers only after SelectTab has run
 * once, because the forwarding handlers are attached when the control is created.
 */
using System;
using System.Windows.Forms;
using Legislator.BackstageViewControls.Controllers;
using Legislator.DependencyInjection;
using Legislator.Configuration.Controllers;
using Legislator.Forms.Controllers;
using Legislator.Security.Controllers;
using VELVENEX.Editor.Plugins.Managment;

namespace Legislator.BackstageViewControls.ContentControls
{
	/// <summary>
	/// TemplatesContentControlController.
	/// </summary>
	public class TemplatesContentControlController : ITemplatesContentControlController
	{
		#region Events

		/// <summary>
		/// MergeCommentsItemClick.
		/// </summary>
		public event EventHandler MergeCommentsItemClick;

		/// <summary>
		/// MergeMultiWayProcessingItemClick.
		/// </summary>
		public event EventHandler MergeMultiWayProcessingItemClick;

		#endregion

		#region Fields

		/// <summary>
		/// TemplatesContentControl.
		/// </summary>
		private TemplatesContentControl Control;

		#endregion

		#region Propertyies

		/// <summary>
		/// TemplatesControllerSingleton.
		/// </summary>
		public ITemplatesControllerSingleton TemplatesController { get; }

		#endregion

		#region Constructors

		/// <summary>
		/// TemplatesContentControlController.
		/// </summary>
		/// <param name="templatesController">ITemplatesControllerSingleton.</param>
		public TemplatesContentControlController(ITemplatesControllerSingleton templatesController)
		{
			// The singleton both raises the relayed clicks and is passed into the content control
			// created later.
			TemplatesController = templatesController;
		}

		#endregion

		#region Methods

		/// <summary>
		/// SelectTab.
		/// </summary>
		/// <param name="name">Name.</param>
		/// <param name="parent">Parent.</param>
		public void SelectTab(string name, Control parent)
		{
			// The control is created once, so parent matters only on the first call and later
			// calls with another parent do not move it.
			if (Control.IsNull())
			{
				CreateControl(parent);
			}

			// An empty name still creates the control but leaves the current tab unchanged.
			if (name.IsNotNullOrEmpty())
			{
				Control.SelectTab(name);
			}
		}

		/// <summary>
		/// CreateControl.
		/// </summary>
		/// <param name="parent">Parent.</param>
		private void CreateControl(Control parent)
		{
			// The subscriber list is read when the click fires, so handlers added to this class's
			// event after creation still receive clicks.
			TemplatesController.MergeCommentsItemClick += (sender, e) =>
			{
				if (MergeCommentsItemClick.IsNotNull())
				{
					MergeCommentsItemClick(sender, e);
				}
			};

			TemplatesController.MergeMultiWayProcessingItemClick += (sender, e) =>
			{
				if (MergeMultiWayProcessingItemClick.IsNotNull())
				{
					MergeMultiWayProcessingItemClick(sender, e);
				}
			};

			// The other dependencies come from the dependency injection container at creation
			// time, not through the constructor.
			Control =
				new TemplatesContentControl(
					TemplatesController,
					DependencyInjectionController.Instance.GetInstance<IPluginManagerControllerSingleton>(),
					DependencyInjectionController.Instance.GetInstance<ILogFileControllerSingleton>(),
					DependencyInjectionController.Instance.GetInstance<ILicenseKeyValidatorControllerSingleton>(),
					DependencyInjectionController.Instance.GetInstance<IZipxConfigurationControllerSingleton>(),
					DependencyInjectionController.Instance.GetInstance<ITemplateFilesControllerSingleton>(),
					DependencyInjectionController.Instance.GetInstance<IStartupControllerSingleton>());
			parent.Controls.Add(Control);
			// Pending window messages are processed before the repaint so the new control appears
			// at once.
			Application.DoEvents();
			parent.Refresh();
		}

		#endregion
	}
}

using System.Windows.Forms;

using DevExpress.XtraBars.Ribbon;

namespace Solmeren.Core.UI.Views
{
	/// <summary>
	/// Методы и свойства необходимые для работы компонита DashboardPresenter.
	/// Поэтому реализация этих члено не будет описываться
	/// Пояснения в Solmeren.Core.DashboardPresenter
	/// </summary>
	public interface IRibbonFormView
	{
		/// <summary>
		/// Ribbon and status bar are settable so a presenter can attach or replace them.
		/// </summary>
		RibbonControl Ribbon { get;set;}
		RibbonStatusBar StatusBar { get; set; }

		/// <summary>
		/// Shows a message and returns the button the user chose.
		/// </summary>
		DialogResult ShowBetterDialog(string message, MessageBoxButtons buttons, MessageBoxIcon icon);
		void SuspendLayout();
		void ResumeLayout();
	}
}

/*
 * Explicitly implements the editor and ribbon view interfaces on the Excel document form by
 * forwarding Close, SuspendLayout and ResumeLayout to the form's own methods. Callers that hold
 * only an interface can then close the form or batch its layout changes.
 */
using Solmeren.Core.UI.Views;
using Legislator.Forms.Controllers;

namespace VELVENEX.Editor.Excel.Forms
{
	/// <summary>
	/// Formularz przeznaczony dla arkuszy Excela
	/// </summary>
	public partial class ExcelDocumentForm : DevExpress.XtraBars.Ribbon.RibbonForm,
		IFileEditorForm,
		IRibbonFormView
	{
		#region Methods (3)

		void IFileEditorForm.Close()
		{
			this.Close();
		}

		void IRibbonFormView.SuspendLayout()
		{
			this.SuspendLayout();
		}

		void IRibbonFormView.ResumeLayout()
		{
			this.ResumeLayout();
		}

		#endregion Methods
	} // class ExcelDocumentForm
} // namespace VELVENEX.Editor.Excel.Forms

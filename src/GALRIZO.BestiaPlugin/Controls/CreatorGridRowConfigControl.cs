/*
 * Shows one report part option as a single row: an editable title, a bold description label and
 * three radio buttons that choose how the part is output. Setup copies the option's title and
 * output kind into the controls. GetOption writes the edited values back into that same option
 * object and returns it. So Setup or the ItemOptions setter must run before GetOption or
 * SortOrder, which both read the held option.
 */
using GALRIZO.BestiaPlugin.Enums;
using GALRIZO.BestiaPlugin.Model.Config;
using System.Windows.Forms;

namespace GALRIZO.BestiaPlugin.Controls
{
	public partial class CreatorGridRowConfigControl : UserControl
	{
		CreatorBudgedReportPartOption itemOptions;

		public CreatorGridRowConfigControl()
		{
			InitializeComponent();
		}

		public int SortOrder { get { return itemOptions.GetSortOrderValue(); } }

		public CreatorBudgedReportPartOption ItemOptions
		{
			get
			{
				return itemOptions;
			}
			set
			{
				itemOptions = value;
			}
		}

		internal void Setup(CreatorBudgedReportPartOption item)
		{
			itemOptions = item;
			txtTitle.Text = item.OptionalTitle;

			// An output kind without a case here leaves every radio button unchecked.
			switch(item.GenerateOutputKind)
			{
				case GenerateOutputKind.Paragraph:
					rbParagraph.Checked = true;
					break;
				case GenerateOutputKind.Attachment:
					rbAttachment.Checked = true;
					break;
				case GenerateOutputKind.BinaryAtachmentExcel:
					rbExcelBinary.Checked = true;
					break;
			}

			lblReportName.Text = itemOptions.GetDescription();
		}

		public CreatorBudgedReportPartOption GetOption()
		{
			this.itemOptions.OptionalTitle = txtTitle.Text;
			// GenerateAsParagraph is kept in step with the Paragraph button, next to the output
			// kind itself.
			this.itemOptions.GenerateAsParagraph = rbParagraph.Checked;
			this.itemOptions.GenerateOutputKind = GetOutputKind();
			return this.itemOptions;
		}

		/// <summary>
		/// The buttons are checked in order Paragraph, then Excel, and if neither is checked the
		/// result is Attachment.
		/// </summary>
		private GenerateOutputKind GetOutputKind()
		{
			if (rbParagraph.Checked)
			{
				return GenerateOutputKind.Paragraph;
			}
			else if (rbExcelBinary.Checked)
			{
				return GenerateOutputKind.BinaryAtachmentExcel;
			}
			else return GenerateOutputKind.Attachment;
		}
	}
}

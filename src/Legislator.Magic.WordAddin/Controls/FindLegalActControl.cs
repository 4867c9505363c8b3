/*
 * Builds a search panel in code, with a title box, a date picker and a button above a four-column
 * result list and a unit box below it. The button or Enter in the title box runs Search, which
 * asks the controller for acts matching the trimmed title and date and fills the list. The host
 * can prefill SearchText and afterwards reads SelectedLegalAct and UnitText.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Legislator.Magic.WordAddin.Controllers.MetadataControllers;
using Legislator.Magic.WordAddin.Models;

namespace Legislator.Magic.WordAddin.Controls
{
	/// <summary>
	/// Finds acts in the legal-act base by a fragment of their title (as in force on a date) and
	/// lets the user pick one and name its unit ("art. 5 ust. 2").
	/// </summary>
	public class FindLegalActControl : XtraUserControl
	{
		private readonly RegulationAndUsagesController controller;
		private readonly TextBox title = new TextBox { Width = 400 };
		private readonly DateTimePicker date = new DateTimePicker { Width = 120, Format = DateTimePickerFormat.Short };
		private readonly Button search = new Button { Text = "Szukaj", AutoSize = true };
		private readonly TextBox unit = new TextBox { Width = 200 };
		private readonly ListView results = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true, MultiSelect = false, HideSelection = false };

		public FindLegalActControl(RegulationAndUsagesController controller)
		{
			this.controller = controller;
			results.Columns.Add("Forma prawna dokumentu", 140);
			results.Columns.Add("Data", 90);
			results.Columns.Add("Przedmiot regulacji", 500);
			results.Columns.Add("Numer publikacyjny", 150);

			var top = new FlowLayoutPanel { Dock = DockStyle.Top, AutoSize = true };
			top.Controls.Add(new Label { Text = "Tytuł:", AutoSize = true, Anchor = AnchorStyles.Left });
			top.Controls.Add(title);
			top.Controls.Add(new Label { Text = "Stan na dzień:", AutoSize = true, Anchor = AnchorStyles.Left });
			top.Controls.Add(date);
			top.Controls.Add(search);
			var bottom = new FlowLayoutPanel { Dock = DockStyle.Bottom, AutoSize = true };
			bottom.Controls.Add(new Label { Text = "Jednostka aktu (np. art. 5 ust. 2):", AutoSize = true, Anchor = AnchorStyles.Left });
			bottom.Controls.Add(unit);
			// Docked controls are laid out in reverse order of adding. Adding the Fill list first
			// lets it take only the space the top and bottom panels leave.
			Controls.Add(results);
			Controls.Add(top);
			Controls.Add(bottom);
			Size = new Size(900, 500);

			search.Click += async (sender, e) => await Search();
			// Only Enter starts a search; other keys type into the box as usual.
			title.KeyDown += async (sender, e) => { if (e.KeyCode == Keys.Enter) await Search(); };
		}

		/// <summary>
		/// The act the user picked, or null.
		/// </summary>
		public LegalActSimpleModel SelectedLegalAct => results.SelectedItems.Count > 0 ? results.SelectedItems[0].Tag as LegalActSimpleModel : null;

		public string UnitText => unit.Text.Trim();

		public string SearchText { get => title.Text; set => title.Text = value; }

		/// <summary>
		/// Asks the legal-act base for the acts whose title has the text and lists them.
		/// </summary>
		public async System.Threading.Tasks.Task Search()
		{
			// A blank or white-space title does nothing and leaves any earlier results listed.
			if (title.Text.Trim().Length == 0)
				return;
			// The list is cleared before the request, so it stays empty if the request fails.
			results.Items.Clear();
			List<LegalActSimpleModel> found;
			try
			{
				// Only the date part of the picker is sent; for example, 5 March at 14:30 goes out
				// as 5 March at midnight.
				found = await controller.SearchByTitle(title.Text.Trim(), date.Value.Date);
			}
			catch (Exception ex)
			{
				// A failure is logged and shown to the user, not rethrown, so the caller's await
				// completes normally.
				Globals.ThisAddIn.Logger.Execute(ex);
				XtraMessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			foreach (var act in found)
			{
				// Each row keeps its model in Tag, which SelectedLegalAct reads back; the columns
				// follow the order of the headers.
				results.Items.Add(new ListViewItem(new[] { act.LegalActTypeDescription, act.Date.ToShortDateString(), act.Title, act.PublishNumber }) { Tag = act });
			}
			// The first row is preselected, so a search that finds acts leaves one picked without
			// a click.
			if (results.Items.Count > 0)
				results.Items[0].Selected = true;
		}
	}
}

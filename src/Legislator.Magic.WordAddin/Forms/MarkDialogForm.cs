/*
 * Collects the metric of a new legal act (type, number, issuing body, date and subject) and
 * exposes each field through a property that reads or writes its control directly. The constructor
 * fills the type list from LegalActType without none, and fills the body list with the genitive
 * names of the configured authors. It then lays out label and control pairs in a two-column table
 * above an OK and Cancel row. ShowDialog reports only whether OK closed the dialog.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using CommonShared.Enumerations;
using CommonShared.Extensions;
using DevExpress.XtraEditors;
using Legislator.Magic.Document.Model.Forms;
using Legislator.Magic.Document.Model.LayoutAPI.Controllers.UtilsControllers;

namespace Legislator.Magic.WordAddin.Forms
{
	/// <summary>
	/// The metric of a new act: its kind, number, issuing body (the bodies of the configuration are
	/// offered), date (none when left unchecked) and subject.
	/// </summary>
	public class MarkDialogForm : XtraForm, IMarkDialogForm
	{
		/// <summary>
		/// Holds TypeItem wrappers, so the list shows each type's description while DocumentType
		/// returns the enum value.
		/// </summary>
		private readonly ComboBox documentType = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 300 };
		private readonly TextBox documentNumber = new TextBox { Width = 300 };
		/// <summary>
		/// Editable: a configured body can be picked or any other name typed, and the property
		/// reads Text rather than the selected item.
		/// </summary>
		private readonly ComboBox documentAuthorName = new ComboBox { Width = 300 };
		/// <summary>
		/// Starts unchecked, and an unchecked picker means no date, which DocumentDate reports as
		/// DateTime.MinValue.
		/// </summary>
		private readonly DateTimePicker documentDate = new DateTimePicker { Width = 300, ShowCheckBox = true, Checked = false, Format = DateTimePickerFormat.Short };
		/// <summary>
		/// Prefilled with the start of the subject phrase; the getter trims it, so the trailing
		/// space never reaches the caller.
		/// </summary>
		private readonly TextBox regulationSubject = new TextBox { Width = 300, Text = "w sprawie " };

		public MarkDialogForm()
		{
			Text = "Metryka aktu prawnego";
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterScreen;
			MaximizeBox = MinimizeBox = false;

			foreach (LegalActType type in Enum.GetValues(typeof(LegalActType)).Cast<LegalActType>().Where(x => x != LegalActType.none))
				documentType.Items.Add(new TypeItem(type));
			// Selecting the first type gives the DocumentType getter an item to cast as long as
			// the enum has a value besides none.
			documentType.SelectedIndex = 0;
			using (var controller = new LegislatorDataConfController())
			{
				foreach (var author in controller.GetAuthors())
					documentAuthorName.Items.Add(author.Genetive);
			}

			var ok = new Button { Text = "OK", DialogResult = DialogResult.OK };
			var cancel = new Button { Text = "Anuluj", DialogResult = DialogResult.Cancel };
			var layout = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, AutoSize = true, Padding = new Padding(8) };
			Add(layout, "Rodzaj aktu:", documentType);
			Add(layout, "Numer:", documentNumber);
			Add(layout, "Organ wydający:", documentAuthorName);
			Add(layout, "Data:", documentDate);
			Add(layout, "Przedmiot regulacji:", regulationSubject);
			var buttons = new FlowLayoutPanel { FlowDirection = FlowDirection.RightToLeft, AutoSize = true, Dock = DockStyle.Fill };
			// In a right-to-left flow the first added button sits rightmost, so Cancel ends up to
			// the right of OK.
			buttons.Controls.Add(cancel);
			buttons.Controls.Add(ok);
			layout.Controls.Add(buttons);
			layout.SetColumnSpan(buttons, 2);
			Controls.Add(layout);
			AcceptButton = ok;
			CancelButton = cancel;
			AutoSize = true;
			AutoSizeMode = AutoSizeMode.GrowAndShrink;
		}

		/// <summary>
		/// The table fills row by row across its two columns, so each call places a label and its
		/// control on one row.
		/// </summary>
		private static void Add(TableLayoutPanel layout, string label, Control control)
		{
			layout.Controls.Add(new Label { Text = label, AutoSize = true, Anchor = AnchorStyles.Left });
			layout.Controls.Add(control);
		}

		public LegalActType DocumentType
		{
			get => ((TypeItem)documentType.SelectedItem).Type;
			// A value not in the list, such as none, makes FirstOrDefault return null and clears
			// the selection.
			set => documentType.SelectedItem = documentType.Items.Cast<TypeItem>().FirstOrDefault(x => x.Type == value);
		}

		public string DocumentNumber { get => documentNumber.Text.Trim(); set => documentNumber.Text = value; }

		public string DocumentAuthorName { get => documentAuthorName.Text.Trim(); set => documentAuthorName.Text = value; }

		public DateTime DocumentDate
		{
			// Drops the time: a checked value of 5 May 14:30 is returned as 5 May 00:00.
			get => documentDate.Checked ? documentDate.Value.Date : DateTime.MinValue;
			// MinValue unchecks the picker, and Value is assigned only for a real date, because
			// MinValue lies below the picker's minimum date.
			set { documentDate.Checked = value != DateTime.MinValue; if (documentDate.Checked) documentDate.Value = value; }
		}

		public string RegulationSubject { get => regulationSubject.Text.Trim(); set => regulationSubject.Text = value; }

		/// <summary>
		/// Hides Form.ShowDialog with a bool: Cancel or closing the window both give false.
		/// </summary>
		public new bool ShowDialog()
		{
			return base.ShowDialog() == DialogResult.OK;
		}

		private sealed class TypeItem
		{
			public TypeItem(LegalActType type) { Type = type; }
			public LegalActType Type { get; }
			public override string ToString() => Type.GetDescription();
		}
	}
}

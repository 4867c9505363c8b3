/*
 * Shows the metadata of the act being created, filled in beforehand from the passed arguments, and
 * on OK builds an ILegalActMetric from the fields. In List mode the authority box is a fixed
 * drop-down of the given authors. Otherwise it is free text that shows the stored author. Accept
 * looks the entered authority up among the same authors, creates a new author when none matches,
 * and exposes the metric through LegalActMetric once DialogResult is OK.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using GALRIZO.BestiaPlugin.Model;
using GALRIZO.BestiaPlugin.Model.ZipxXML;
using VELVENEX.Editor.Plugins.Core.API;

namespace GALRIZO.BestiaPlugin.Forms
{
    /// <summary>
    /// Metryka tworzonego aktu: rodzaj, organ, numer, data i tytuł, wstępnie wypełnione danymi z
    /// pliku. Organ wybiera się z organów edytora albo, przy AuthorInputType.Single, wpisuje.
    /// </summary>
    public class BudgedReportMetadataFormDialog : FmBaseForm
    {
        private readonly ComboBox cmbType = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 300 };
        private readonly ComboBox cmbAuthor = new ComboBox { Width = 300 };
        private readonly TextBox txtNumber = new TextBox { Width = 300 };
        private readonly DateTimePicker dtDate = new DateTimePicker { Width = 300, Format = DateTimePickerFormat.Short };
        private readonly TextBox txtTitle = new TextBox { Width = 300, Multiline = true, Height = 60 };
        /// <summary>
        /// Kept so that Accept can resolve the entered authority against the same author list used
        /// to fill the box.
        /// </summary>
        private readonly IMetricFormsDataArgs formsArgs;

        public BudgedReportMetadataFormDialog(MetricFormsDataArg formsArgs)
        {
            this.formsArgs = formsArgs;
            Text = GetProgramTitle("Metryka aktu");
            // Every LegalActType value is listed, so the type from the arguments is always among
            // the items.
            foreach (LegalActType type in Enum.GetValues(typeof(LegalActType)))
            {
                cmbType.Items.Add(type);
            }
            cmbType.SelectedItem = formsArgs.LegalActType;
            // A null author list is treated as empty, so the List branch runs and simply selects
            // nothing.
            var authors = (formsArgs.Authors ?? Enumerable.Empty<ILegalActAuthor>()).ToList();
            if (formsArgs.AuthorInputType == AuthorInputType.List)
            {
                cmbAuthor.DropDownStyle = ComboBoxStyle.DropDownList;
                cmbAuthor.Items.AddRange(authors.Select(a => a.NameNominative).ToArray<object>());
                // Selection order: the author whose nominative name equals the stored author text,
                // then the one marked IsDefault, then the first in the list. With no authors
                // nothing is selected.
                var author = authors.FirstOrDefault(a => !string.IsNullOrEmpty(formsArgs.Author) && a.NameNominative == formsArgs.Author)
                    ?? authors.FirstOrDefault(a => a.IsDefault) ?? authors.FirstOrDefault();
                if (author != null)
                {
                    cmbAuthor.SelectedItem = author.NameNominative;
                }
            }
            // With nothing selected, as in free-text mode, the stored author text is shown
            // instead.
            cmbAuthor.Text = cmbAuthor.SelectedItem as string ?? formsArgs.Author;
            txtNumber.Text = formsArgs.LegalActNumber;
            // DateTimePicker throws when Value is set below MinDate, so a default (unset) date
            // leaves the picker at its initial value.
            if (formsArgs.LegalActDate > dtDate.MinDate)
            {
                dtDate.Value = formsArgs.LegalActDate;
            }
            txtTitle.Text = formsArgs.LegalActTitle;
            var layout = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, AutoSize = true };
            AddRow(layout, "Rodzaj aktu", cmbType);
            AddRow(layout, "Organ", cmbAuthor);
            AddRow(layout, "Numer", txtNumber);
            AddRow(layout, "Data", dtDate);
            AddRow(layout, "Tytuł", txtTitle);
            Controls.Add(layout);
            Controls.Add(DialogButtons.Create(this, Accept));
        }

        public ILegalActMetric LegalActMetric { get; private set; }

        /// <summary>
        /// Each call adds a label and then its control, so in the two-column table they share one
        /// row.
        /// </summary>
        private static void AddRow(TableLayoutPanel layout, string label, Control control)
        {
            layout.Controls.Add(new Label { Text = label, AutoSize = true, Anchor = AnchorStyles.Left });
            layout.Controls.Add(control);
        }

        private void Accept()
        {
            // Only the authority is required. Number and title may stay empty.
            if (string.IsNullOrWhiteSpace(cmbAuthor.Text))
            {
                MessageBox.Show(this, "Wskaż organ wydający akt.", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // The match is on the exact nominative name. A name not in the list becomes a new
            // author with the same text in both the nominative and genitive forms.
            var author = formsArgs.Authors?.FirstOrDefault(a => a.NameNominative == cmbAuthor.Text)
                ?? new LegalActAuthor { NameNominative = cmbAuthor.Text, NameGenetive = cmbAuthor.Text };
            // The act date is cut to the day, while FileDate records the moment of acceptance.
            LegalActMetric = new LegalActMetric
            {
                ActType = (LegalActType)cmbType.SelectedItem,
                LegalActAutor = author,
                ActNumber = txtNumber.Text,
                LegalActDate = dtDate.Value.Date,
                FileDate = DateTime.Now,
                Title = txtTitle.Text
            };
            DialogResult = DialogResult.OK;
        }
    }
}

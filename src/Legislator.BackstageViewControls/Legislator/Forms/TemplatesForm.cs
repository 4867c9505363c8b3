/*
 * Lists the templates from the template files controller, with a row of buttons above. Starting a
 * new document and editing only raise NewBasedOn or EditTemplate with the selected template's file
 * path, for the owner to handle. Adding, renaming and deleting call the controller, and only when
 * it returns true is the list reloaded and the matching event raised. Every button except adding
 * does nothing when no row is selected.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Legislator.Forms.Controllers;

namespace Legislator.Forms
{
    /// <summary>
    /// The template manager, opened from the backstage as a child of the main window: the
    /// templates in a list, a new document based on one, editing one, and adding, renaming and
    /// deleting them through the template files controller (which asks for the options' password).
    /// </summary>
    public class TemplatesForm : XtraForm
    {
        /// <summary>
        /// Single selection with HideSelection off keeps the chosen row highlighted while a button
        /// has focus.
        /// </summary>
        private readonly ListView list = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true, MultiSelect = false, HideSelection = false };

        public TemplatesForm(ITemplateFilesControllerSingleton templateFilesController)
        {
            TemplateFilesController = templateFilesController;
            Text = "Szablony";
            Size = new Size(900, 500);

            list.Columns.Add("Tytuł", 300);
            list.Columns.Add("Rodzaj aktu", 150);
            list.Columns.Add("Organ", 150);
            list.Columns.Add("Autor", 120);
            list.Columns.Add("Zmieniony", 120);
            // A double click acts like the first button and starts a new document from the
            // selected template.
            list.DoubleClick += (sender, e) => OnNewBasedOn();

            var buttons = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 36 };
            buttons.Controls.Add(CreateButton("Nowy na podstawie szablonu", OnNewBasedOn));
            buttons.Controls.Add(CreateButton("Edytuj szablon", () => RaiseOnSelected(EditTemplate)));
            buttons.Controls.Add(CreateButton("Dodaj szablon", () =>
            {
                if (TemplateFilesController.AddTemplate())
                {
                    LoadTemplates();
                    AddTemplate?.Invoke(this, EventArgs.Empty);
                }
            }));
            buttons.Controls.Add(CreateButton("Zmień nazwę", () =>
            {
                if (SelectedTemplate != null && TemplateFilesController.EditTemplateName(SelectedTemplate))
                {
                    LoadTemplates();
                    EditTemplateName?.Invoke(this, EventArgs.Empty);
                }
            }));
            buttons.Controls.Add(CreateButton("Usuń szablon", () =>
            {
                if (SelectedTemplate != null && TemplateFilesController.DeleteTemplate(SelectedTemplate))
                {
                    LoadTemplates();
                    DeleteTemplate?.Invoke(this, EventArgs.Empty);
                }
            }));

            Controls.Add(list);
            // Added after the list, the top-docked panel is laid out first, so the fill-docked
            // list takes the space left below it.
            Controls.Add(buttons);
            LoadTemplates();
        }

        public ITemplateFilesControllerSingleton TemplateFilesController { get; }

        public event OpenFileEventHandler NewBasedOn;
        public event OpenFileEventHandler EditTemplate;
        public event EventHandler DeleteTemplate;
        public event EventHandler AddTemplate;
        public event EventHandler EditTemplateName;

        /// <summary>
        /// Null when no row is selected; the row's Tag carries the TemplateInfo set in
        /// LoadTemplates.
        /// </summary>
        public TemplateInfo SelectedTemplate => list.SelectedItems.Count > 0 ? list.SelectedItems[0].Tag as TemplateInfo : null;

        public void LoadTemplates()
        {
            // Repainting is suspended while every row is cleared and rebuilt from GetTemplates, so
            // each reload reflects the controller's current list.
            list.BeginUpdate();
            list.Items.Clear();
            foreach (var template in TemplateFilesController.GetTemplates())
            {
                var item = new ListViewItem(new[] { template.Title, template.LegalActType, template.LegislativeBody, template.Creator, template.ModifyDate.ToShortDateString() }) { Tag = template };
                list.Items.Add(item);
            }
            list.EndUpdate();
        }

        private void OnNewBasedOn() => RaiseOnSelected(NewBasedOn);

        /// <summary>
        /// Both raising paths pass through here, so a handler gets a file path only when a row is
        /// selected.
        /// </summary>
        private void RaiseOnSelected(OpenFileEventHandler handler)
        {
            if (SelectedTemplate != null)
            {
                handler?.Invoke(this, SelectedTemplate.FilePath);
            }
        }

        private static SimpleButton CreateButton(string text, Action action)
        {
            var button = new SimpleButton { Text = text, AutoSize = true };
            // Each button runs the action given for it in the constructor.
            button.Click += (sender, e) => action();
            return button;
        }
    }
}

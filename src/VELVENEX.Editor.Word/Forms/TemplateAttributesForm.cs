/*
 * Shows one TemplateAttributeControl row per attribute, under a label with the template's title
 * and description. LoadAttributes builds the rows and LoadWordCoreInfo fills the label. After the
 * dialog closes, GetAttributes reads the rows in their shown order and writes each entered value
 * onto its attribute. Enter and Escape press OK and Cancel.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using LegislatorWord.DocTree.Logic;
using VELVENEX.Editor.Word.Controls;

namespace VELVENEX.Editor.Word.Forms
{
    /// <summary>
    /// The values of a template's attributes for the document made from it, one row each, under the template's
    /// title and description.
    /// </summary>
    internal class TemplateAttributesForm : DevExpress.XtraEditors.XtraForm
    {
        private readonly FlowLayoutPanel rows = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown, WrapContents = false, AutoScroll = true };
        private readonly Label info = new Label { Dock = DockStyle.Top, AutoSize = true, Padding = new Padding(8) };

        public TemplateAttributesForm()
        {
            Text = "Atrybuty dokumentu";
            StartPosition = FormStartPosition.CenterParent;
            Size = new System.Drawing.Size(460, 480);
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK };
            var cancel = new Button { Text = "Anuluj", DialogResult = DialogResult.Cancel };
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, AutoSize = true };
            buttons.Controls.AddRange(new Control[] { cancel, ok });
            // Fill comes first in the collection, so it is docked last and takes only the room
            // left by the label and the buttons.
            Controls.AddRange(new Control[] { rows, info, buttons });
            AcceptButton = ok;
            CancelButton = cancel;
        }

        public void LoadAttributes(List<IDocGroupAttribute> attributes)
        {
            var controls = attributes.Select(x => new TemplateAttributeControl(x) { Width = 420 }).ToList();
            // DefaultIfEmpty makes Max give 0 for no attributes instead of throwing. Every row
            // gets the widest label so the value fields line up: labels 80 and 120 wide both get
            // 120.
            int labelSize = controls.Select(x => x.GetLabelSize()).DefaultIfEmpty().Max();
            controls.ForEach(x => x.SetLabelSize(labelSize));
            rows.Controls.AddRange(controls.ToArray());
        }

        public void LoadWordCoreInfo(WordCoreInfo coreInfo)
        {
            info.Text = coreInfo.IsNull() ? string.Empty : coreInfo.Title + Environment.NewLine + coreInfo.Description;
        }

        /// <summary>
        /// The attributes with the values entered; the one whose template value is the document's type is the
        /// document type attribute.
        /// </summary>
        public List<IDocGroupAttribute> GetAttributes(string documentType)
        {
            var attributes = new List<IDocGroupAttribute>();
            foreach (TemplateAttributeControl row in rows.Controls)
            {
                IDocGroupAttribute attribute = row.TemplateAttribute;
                // This must be compared before the next line overwrites ValueFromTemplate with the
                // entered value; an empty documentType marks no attribute.
                attribute.DocumentTypeAttribute = documentType.IsNotNullOrEmpty() && attribute.ValueFromTemplate == documentType;
                // Convert.ToString turns an unset (null) value into an empty string, and both
                // values take it.
                attribute.ValueFromTemplate = attribute.ValueInDocument = Convert.ToString(row.TemplateAttributeValue);
                attributes.Add(attribute);
            }
            return attributes;
        }
    }
}

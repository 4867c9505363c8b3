/*
 * Row control that shows one document-group attribute as a label plus an editor chosen by the
 * attribute's type, and converts the edited value back for the caller. The constructor picks the
 * editor and pre-fills it from the template value. The text attribute whose symbol matches
 * LEGISLATIVE_BODY_SYMBOL gets a lookup of configured legislative bodies. Every other attribute
 * gets a date, spin, memo or text editor. TemplateAttributeValue reverses this: a date becomes a
 * date name, a body becomes its upper-cased genitive name, and anything else comes back as the raw
 * edit value. SetLabelSize and GetLabelSize let a container measure the labels of several rows and
 * give them one shared width.
 */
namespace VELVENEX.Editor.Word.Controls
{
    using Solmeren.Common.Extensions;
    using DevExpress.XtraEditors;
    using Legislator.Configuration.Controllers;
    using Legislator.DependencyInjection;
    using LegislatorWord.DocTree.Logic;
    using System;
    using System.ComponentModel;
    using System.Linq;
    using System.Windows.Forms;

    internal class TemplateAttributeControl : UserControl
	{
		/// <summary>
		/// Symbol of the attribute that is edited by picking a legislative body from a lookup
		/// instead of typing free text.
		/// </summary>
		private const string LEGISLATIVE_BODY_SYMBOL = "organ_wydajacy";

		private DevExpress.XtraEditors.TextEdit Edit;

		private System.ComponentModel.IContainer components;

		private System.Windows.Forms.TableLayoutPanel table;

		private DevExpress.XtraEditors.LabelControl label;

		public LegislatorWord.DocTree.Logic.IDocGroupAttribute TemplateAttribute { get; private set; }

		/// <summary>
		/// Reads TemplateAttribute without a null check, so it works only on instances built from a
		/// non-null attribute. A date attribute holding a DateTime returns
		/// GetDateName(string.Empty). The body symbol returns the selected item's NameGenitive
		/// upper-cased, or null when nothing is selected. All other types, dateAsDescription
		/// included, return the raw EditValue, or null when there is no editor.
		/// </summary>
		public object TemplateAttributeValue
		{
			get
			{
				if (TemplateAttribute.Symbol != LEGISLATIVE_BODY_SYMBOL)
				{
					if (TemplateAttribute.Type == LegislatorWord.DocTree.Logic.DocGroupAttribute.AttributeType.date && Edit.EditValue is DateTime)
					{
						return ((DateTime)Edit.EditValue).GetDateName(string.Empty);
					}
					else if (Edit != null)
					{
						return Edit.EditValue;
					}
				}
				else if (Edit.EditValue != null)
				{
					return (Edit.EditValue as Legislator.Configuration.Models.LegislativeBodyData).NameGenitive.ToUpper();
				}
				return null;
			}
		}

		protected Legislator.Configuration.Controllers.IConfigFileControllerSingleton ConfigFileController { get; private set; }


		/// <summary>
		/// For designer
		/// </summary>
		private TemplateAttributeControl()
		{
			this.InitializeComponent();
			// Resolved from the dependency-injection container here, so it is already set when the
			// public constructor's body builds the body lookup from ConfigFile.LegislativeBodies.
			this.ConfigFileController = Legislator.DependencyInjection.DependencyInjectionController.Instance.GetInstance<Legislator.Configuration.Controllers.IConfigFileControllerSingleton>();
		}

		/// <summary>
		/// Chains to the private constructor first, so the table, the label and
		/// ConfigFileController exist before the editor is chosen. A null attribute leaves the row
		/// with only its placeholder label and no editor, and TemplateAttribute stays null.
		/// </summary>
		public TemplateAttributeControl(LegislatorWord.DocTree.Logic.IDocGroupAttribute attribute)
			: this()
		{
			if (attribute.IsNotNull())
			{
				TemplateAttribute = attribute;
				// Trims the name and appends a colon, so " Date " becomes "Date: ".
				this.label.Text = attribute.Name.Trim() + ": ";
				switch (attribute.Type)
				{
					case LegislatorWord.DocTree.Logic.DocGroupAttribute.AttributeType.text:
						if (attribute.Symbol == LEGISLATIVE_BODY_SYMBOL)
						{
							var organWydajacy = new DevExpress.XtraEditors.GridLookUpEdit
							{
								Anchor = ((AnchorStyles.Left | AnchorStyles.Right))
							};
							organWydajacy.Properties.DataSource = this.ConfigFileController.ConfigFile.LegislativeBodies;
							organWydajacy.Properties.BestFitMode = DevExpress.XtraEditors.Controls.BestFitMode.BestFitResizePopup;
							// Matches by lower-casing both sides, so a template value "ABC"
							// selects a body whose NameGenitive is "abc". The first match wins
							// because of the break.
							foreach (Legislator.Configuration.Models.LegislativeBodyData data in organWydajacy.Properties.DataSource as System.Collections.Generic.List<Legislator.Configuration.Models.LegislativeBodyData>)
							{
								if (attribute.ValueFromTemplate.IsNotNull() && data.NameGenitive.ToLower() == attribute.ValueFromTemplate.ToLower())
								{
									organWydajacy.EditValue = data;
									break;
								}
							}

							// Fallback order: the template match, then the first body flagged
							// IsDefault, then the first body in the list. An empty list leaves the
							// selection null.
							if (organWydajacy.EditValue.IsNull())
							{
								organWydajacy.EditValue = (organWydajacy.Properties.DataSource as System.Collections.Generic.List<Legislator.Configuration.Models.LegislativeBodyData>).Where(x => x.IsDefault).FirstOrDefault();
							}
							if (organWydajacy.EditValue.IsNull())
							{
								organWydajacy.EditValue = (organWydajacy.Properties.DataSource as System.Collections.Generic.List<Legislator.Configuration.Models.LegislativeBodyData>).FirstOrDefault();
							}
							this.Edit = organWydajacy;
						}
						else
						{
							this.Edit = new DevExpress.XtraEditors.TextEdit
							{
								EditValue = attribute.ValueFromTemplate,
								Anchor = ((AnchorStyles.Left | AnchorStyles.Right))
							};
						}
						break;

					case LegislatorWord.DocTree.Logic.DocGroupAttribute.AttributeType.date:
						this.Edit = new DevExpress.XtraEditors.DateEdit
						{
							EditValue = DateTime.Now,
							Anchor = ((AnchorStyles.Left | AnchorStyles.Right))
						};
						// The editor starts at the current time. The template value replaces it
						// only when ToDateTime gives something other than DateTime.MinValue.
						if (attribute.ValueFromTemplate.ToDateTime() != DateTime.MinValue)
						{
							this.Edit.EditValue = attribute.ValueFromTemplate.ToDateTime();
						}
						break;

					// Unlike the date case, there is no current-time default; the value comes only
					// from GetDateByName applied to the template text.
					case LegislatorWord.DocTree.Logic.DocGroupAttribute.AttributeType.dateAsDescription:
						this.Edit = new DevExpress.XtraEditors.DateEdit
						{
							Anchor = ((AnchorStyles.Left | AnchorStyles.Right)),
							EditValue = attribute.ValueFromTemplate.GetDateByName()
						};
						break;

					// The spin editor takes the template value as an integer. IsFloatValue is
					// turned off and its buttons are cleared, so it acts as a plain whole-number
					// box.
					case LegislatorWord.DocTree.Logic.DocGroupAttribute.AttributeType.integer:
						this.Edit = new DevExpress.XtraEditors.SpinEdit
						{
							EditValue = attribute.ValueFromTemplate.ToInt(),
							Anchor = ((AnchorStyles.Left | AnchorStyles.Right))
						};
                        (Edit as DevExpress.XtraEditors.SpinEdit).Properties.IsFloatValue = false;
                        (Edit as DevExpress.XtraEditors.SpinEdit).Properties.Buttons.Clear();
                        break;

					case LegislatorWord.DocTree.Logic.DocGroupAttribute.AttributeType.memo:
						this.Edit = new DevExpress.XtraEditors.MemoEdit
						{
							EditValue = attribute.ValueFromTemplate,
							Anchor = ((AnchorStyles.Top | AnchorStyles.Bottom
							| AnchorStyles.Left | AnchorStyles.Right))
						};
						// Memo rows are 70 px tall, and the label anchors top-right so that it
						// sits beside the first text line instead of centred in the cell.
						this.Height = 70;
						this.label.Anchor = ((AnchorStyles.Top | AnchorStyles.Right));
						break;

					default:
						this.Edit = new DevExpress.XtraEditors.TextEdit
						{
							EditValue = attribute.ValueFromTemplate,
							Anchor = ((AnchorStyles.Left | AnchorStyles.Right))
						};
						break;
				}

				// The label already fills column 0 of the single row, so Add without a position
				// puts the editor in column 1.
				if (Edit.IsNotNull())
				{
					table.Controls.Add(Edit);
				}
			}
		}

		/// <summary>
		/// Switches column 0 from its default auto-size style to an absolute width of i pixels.
		/// This lets several rows share one label width, for example the largest GetLabelSize among
		/// them.
		/// </summary>
		public void SetLabelSize(int i)
		{
			table.ColumnStyles[0].SizeType = SizeType.Absolute;
			table.ColumnStyles[0].Width = i;
		}

		/// <summary>
		/// Pixel width of the label text in the label's own font, measured with TextRenderer; cell
		/// padding is not included.
		/// </summary>
		public int GetLabelSize()
		{
			return TextRenderer.MeasureText(this.label.Text, this.label.Font).Width;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
            this.table = new System.Windows.Forms.TableLayoutPanel();
            this.label = new DevExpress.XtraEditors.LabelControl();
            this.table.SuspendLayout();
            this.SuspendLayout();
            // 
            // table
            // 
            this.table.ColumnCount = 2;
            this.table.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.table.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.table.Controls.Add(this.label, 0, 0);
            this.table.Dock = System.Windows.Forms.DockStyle.Fill;
            this.table.Location = new System.Drawing.Point(0, 0);
            this.table.Name = "table";
            this.table.RowCount = 1;
            this.table.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.table.Size = new System.Drawing.Size(401, 31);
            this.table.TabIndex = 0;
            // 
            // label
            // 
            this.label.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.label.Location = new System.Drawing.Point(3, 9);
            this.label.Name = "label";
            this.label.Size = new System.Drawing.Size(16, 13);
            this.label.TabIndex = 0;
            this.label.Text = "....";
            // 
            // TemplateAttributeControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.table);
            this.Name = "TemplateAttributeControl";
            this.Size = new System.Drawing.Size(401, 31);
            this.table.ResumeLayout(false);
            this.table.PerformLayout();
            this.ResumeLayout(false);

		}
	}
}

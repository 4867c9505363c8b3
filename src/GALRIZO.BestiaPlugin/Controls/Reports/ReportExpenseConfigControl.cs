/*
 * Builds the expense report options from layout radios, a task kind check list, grouping radios
 * and two check boxes. Setup fills the list either from the budget positions through the
 * CheckedListBox extension or from an explicit kind list and background color. GetConfiguration
 * reads every control into a new GenerateReportFormOptionsExpense kept in reportOptions. IsValid
 * rejects having no kind checked while grouping is off.
 */
using GALRIZO.BestiaPlugin.Enums;
using GALRIZO.BestiaPlugin.Forms;
using GALRIZO.BestiaPlugin.Model;
using GALRIZO.BestiaPlugin.Service;
using GALRIZO.BestiaPlugin.Utils;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace GALRIZO.BestiaPlugin.Controls.Reports
{
    public partial class ReportExpenseConfigControl : UserControl, IReportBudgedConfigurationControl
    {
        private IGenerateReportFormOptionsExpense reportOptions;
        /// <summary>
        /// Hiding the top-docked group box lets the fill-docked panel take over its space; the
        /// control's own size stays the same.
        /// </summary>
        public bool ViewOptionsVisible
        {
            get { return gbViewOptions.Visible; }
            set
            {
                gbViewOptions.Visible = value;
                gbViewOptions.Invalidate();
            }

        }

        public ReportExpenseConfigControl()
        {
            InitializeComponent();            
        }

        public  void Setup(List<BudgedPosition> positions)
        {
            GALRIZO.BestiaPlugin.Utils.CheckedListBoxExtension.InitializeTaskKindCheckBoxList(positions, chListReportType);
        }

        /// <summary>
        /// Rebuilds the list from the given kinds with every entry checked; TaskKind.Brak is
        /// skipped and a null list leaves it empty.
        /// </summary>
        public void Setup(IEnumerable<TaskKind> kindList,Color backgroundColor)
        {
            chListReportType.Items.Clear();

            if (kindList != null)
            {
                foreach (var kind in kindList)
                {
                    if (kind == TaskKind.Brak) continue;

                    var taskDescription = kind.GetDescription();
                    chListReportType.Items.Add(taskDescription, isChecked: true);                
                }
            }
            BackColor = backgroundColor;
            chListReportType.BackColor = backgroundColor;
        }

        public object GetConfiguration()
        {
            var choosenTaskKind = chListReportType.GetSelectedBudedKind();

            reportOptions = new GenerateReportFormOptionsExpense();

            reportOptions = new GenerateReportFormOptionsExpense();
            reportOptions.ChoosenTaskKind = choosenTaskKind;
            reportOptions.ShowParagraphColumn = chbShowParagrafColumn.Checked;
            reportOptions.GroupByTaskKindAndParagraphGroupType = radioGroupByTaskKindAndParagraphGroup.Checked;
            reportOptions.NotShowGroupsWithValueZero = chbNotShowGroupWithValueZero.Checked;
            // Horizontal layout is the designer default, so false here means the other layout
            // radio is checked.
            reportOptions.ReportFormatVertical = rbShowVerticalLayout.Checked;
            return reportOptions;
        }

        public bool IsValid()
        {
            // For example, with all four kinds cleared and "Nie grupuj wg rodzaju zadań" selected,
            // this returns false; with grouping by task kind, the same empty list passes.
            if (this.chListReportType.GetSelectedBudedKind().Count() == 0 && radioGroupByParType.Checked)
            {
              return false;
            }

            return true;
        }
    }
}

/*
 * Base dialog form for the plugin's windows. It gives every dialog a fixed light background, no
 * taskbar entry, no control box, and centring on the parent window. It also offers helpers that
 * derived dialogs share. The two task-kind helpers work as a pair: InitializeTaskKindCheckBoxList
 * fills a CheckedListBox with the descriptions of the task kinds found in a position list, and
 * GetSelectedBudedKind turns the checked descriptions back into TaskKind values. GetProgramTitle
 * builds window titles that start with the plugin name.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GALRIZO.BestiaPlugin;
using GALRIZO.BestiaPlugin.Controls;
using GALRIZO.BestiaPlugin.Enums;
using GALRIZO.BestiaPlugin.Model;

using GALRIZO.BestiaPlugin.Utils;

namespace GALRIZO.BestiaPlugin.Forms
{
    public class FmBaseForm : Form
    {
        private System.ComponentModel.IContainer components;

        #region public methods

        public FmBaseForm()
        {
            InitializeComponent();
            // Runs after InitializeComponent, so its values override the designer's values; this
            // is also the only place the control box is hidden.
            this.InitializeFormSettings();
        }
        #endregion

        #region protected methods

        /// <summary>
        /// fills taskKind CheckBox List from localBudgedPositions List
        /// </summary>
        protected void InitializeTaskKindCheckBoxList(List<BudgedPosition> positionList, CheckedListBox listbox)
        {
            // Cleared first so repeated calls don't add duplicate entries; a null list leaves the
            // box empty.
            listbox.Items.Clear();
            if (positionList != null)
            {
                // Distinct keeps one entry per kind, so positions of kinds A, A, B give two items.
                List<TaskKind> uniqueTaskKindList = positionList.Select(a => a.BudgedKind).Distinct().ToList();

                foreach (var taskKindPosition in uniqueTaskKindList)
                {
                    // TaskKind.Brak is never offered as a choice.
                    if (taskKindPosition != TaskKind.Brak)
                    {
                        var taskType = taskKindPosition.GetDescription();
                        // Items are stored as description strings and start checked;
                        // GetSelectedBudedKind matches against these strings.
                        listbox.Items.Add(taskType, true);
                    }
                }
            }
        }

        /// <summary>
        /// gets ChckedItems from CheckBoxList
        /// </summary>
        protected List<TaskKind> GetSelectedBudedKind(CheckedListBox listBox)
        {
            var lst = new List<TaskKind>();
            if (listBox.CheckedItems.Count == 0)
            {
                //by default - none item is selected
            }
            else
            {
                // Each checked text is compared with every enum value's description. The first
                // match in Enum.GetValues order is taken, and text that matches no description is
                // dropped.
                var taskKindArr = Enum.GetValues(typeof(TaskKind));              
                for (int i = 0; i <= listBox.CheckedItems.Count - 1; i++)
                {
                    string selectedTaskType = listBox.CheckedItems[i].ToString();
                    foreach (TaskKind t in taskKindArr)
                    {
                        if (selectedTaskType == t.GetDescription())
                        {
                            lst.Add(t);
                            break; 
                        }
                    }
                }
            }
            return lst;
        }

        /// <summary>
        /// Get Form (dialog) Title with program title prefix
        /// </summary>
        protected string GetProgramTitle(string title)
        {
            return GetProgramTitle() + " :: " + title;
        }

        /// <summary>
        /// Returns a fixed name when Plugin.ThisPlugin reports null; the overload above appends "
        /// :: " and the dialog title.
        /// </summary>
        protected string GetProgramTitle()
        {
            if (Plugin.ThisPlugin.IsNull())
            {
                return "Finanse Publiczne";
            }
            return Plugin.ThisPlugin.PluginName;
        }

        #endregion


        private void InitializeFormSettings()
        {
            this.ShowInTaskbar = false;
            this.ControlBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
        }

        protected override void Dispose( bool disposing )
        {
            if( disposing && (components != null) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // FmBaseForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(253)))), ((int)(((byte)(249)))));
            this.ClientSize = new System.Drawing.Size(556, 376);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FmBaseForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "FmBaseForm";
            this.ResumeLayout(false);

        }


    }


}

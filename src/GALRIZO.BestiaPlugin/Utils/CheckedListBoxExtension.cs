/*
 * Maps between TaskKind or AttachmentType enum values and the text of WinForms CheckedListBox
 * items, using each enum member's description text as the shared key.
 * InitializeTaskKindCheckBoxList fills a box with one checked description for each distinct task
 * kind found in the positions. GetSelectedBudedKind turns the checked texts back into TaskKind
 * values, so the two methods only agree while GetDescription returns the same text each time.
 * GetSelectedAttachments does the same reverse lookup for AttachmentType.
 */
using GALRIZO.BestiaPlugin.Enums;
using GALRIZO.BestiaPlugin.Model;
using System;
using System.Collections.Generic;
using System.Linq;

namespace GALRIZO.BestiaPlugin.Utils
{
    public static class CheckedListBoxExtension
    {

        /// <summary>
        /// Each checked item's ToString() is compared with every TaskKind description. The first
        /// match in Enum.GetValues order is taken, and items that match nothing are dropped, so an
        /// empty result means either nothing was checked or nothing was recognised.
        /// </summary>
        public static List<TaskKind> GetSelectedBudedKind(this System.Windows.Forms.CheckedListBox listBox)
        {
            List<TaskKind> taskCheckedList = new List<TaskKind>();

            if (listBox.CheckedItems.Count != 0)
            {
                Array enumValues = Enum.GetValues(typeof(TaskKind));

                for (int i = 0; i <= listBox.CheckedItems.Count - 1; i++)
                {
                    string text = listBox.CheckedItems[i].ToString();

                    foreach (TaskKind kind in enumValues)
                    {
                        if (text == kind.GetDescription())
                        {
                            taskCheckedList.Add(kind);
                            break;
                        }
                    }
                }
            }
            return taskCheckedList;
        }


        public static void InitializeTaskKindCheckBoxList(List<BudgedPosition> positionList, System.Windows.Forms.CheckedListBox listbox)
        {
            listbox.Items.Clear();
            if (positionList != null)
            {
                // Distinct keeps one entry per kind even when many positions share it. Brak is
                // then left out, so a list holding only Brak positions gives an empty box.
                var res = positionList.Select(a => a.BudgedKind).Distinct();
                foreach (TaskKind taskKind in res)
                {
                    if (taskKind != TaskKind.Brak)
                    {
                        string description = taskKind.GetDescription();
                        // Passing true adds the item already checked, so by default every listed
                        // kind counts as selected.
                        listbox.Items.Add(description, true);
                    }
                }
            }
        }

        /// <summary>
        /// Uses the same description lookup as GetSelectedBudedKind, matched against AttachmentType
        /// descriptions instead.
        /// </summary>
        public static List<AttachmentType> GetSelectedAttachments(this System.Windows.Forms.CheckedListBox listBox)
        {
            List<AttachmentType> attachmentChecked = new List<AttachmentType>();

            if (listBox.CheckedItems.Count != 0)
            {
                Array enumValues = Enum.GetValues(typeof(AttachmentType));

                for (int i = 0; i <= listBox.CheckedItems.Count - 1; i++)
                {
                    string text = listBox.CheckedItems[i].ToString();

                    foreach (AttachmentType kind in enumValues)
                    {
                        if (text == kind.GetDescription())
                        {
                            attachmentChecked.Add(kind);
                            break;
                        }
                    }
                }
            }
            return attachmentChecked;
        }
        internal static void InitializeTaskKindCheckBoxList(System.Collections.Generic.List<GALRIZO.BestiaPlugin.ReportsStatemants.Model.StatementPosition> positions, System.Windows.Forms.CheckedListBox chlistReportType)
        {
        }
    }
}

using Solmeren.Zipx.Package.Properties.NotesElements;
using CommonShared.Extensions;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using System;
using System.Windows.Forms;

namespace VELVENEX.Editor.Process.TrackingChanges.Forms
{
    public partial class TrackingChangesStrategyDialogForm : XtraForm
    {
        private TrackingChangesStrategyDialogForm()
        {
            InitializeComponent();

            // The designer items are replaced so the choices always follow the enum, with
            // None left out.
            radioGroup.Properties.Items.Clear();
            foreach (UnitTrackingChangesStrategy value in typeof(UnitTrackingChangesStrategy).GetEnumValues())
            {
                if (value.Equals(UnitTrackingChangesStrategy.None)) continue;
                radioGroup.Properties.Items.Add(new RadioGroupItem(value, value.GetDescription()));
            }
        }

        /// <summary>
        /// Returns None when the dialog is cancelled.
        /// </summary>
        public static UnitTrackingChangesStrategy GetUnitTrackingChangesStrategy(UnitTrackingChangesStrategy defaultStrategy = UnitTrackingChangesStrategy.None)
        {
            using (var dlg = new TrackingChangesStrategyDialogForm())
            {
                // Assumes the enum values start at 1 and follow the radio order; None as
                // the default gives index -1, leaving no option selected.
                dlg.radioGroup.SelectedIndex = (int)defaultStrategy - 1;
                if (dlg.ShowDialog().Equals(DialogResult.OK))
                {
                    // Maps the index back to the value, e.g. index 1 gives value 2.
                    return (UnitTrackingChangesStrategy)(dlg.radioGroup.SelectedIndex + 1);
                }
            }
            return UnitTrackingChangesStrategy.None;
        }
    }
}

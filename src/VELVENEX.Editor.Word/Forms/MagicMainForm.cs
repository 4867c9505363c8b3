/*
 * Hosts one docked control in a window. Building the form writes two per-user Word add-in registry
 * entries: one add-in's LoadBehavior is set to 8, and the other's is set to 3 when it differs.
 * Both registry steps swallow every exception, so a missing key or denied access still leaves the
 * form usable. Reload passes straight through to the hosted control.
 */
using System;
using VELVENEX.Editor.Word.Controls;
using VELVENEX.UI.ExternalResources;
using Microsoft.Win32;
using System.Windows.Forms;

namespace VELVENEX.Editor.Word.Forms
{
    public partial class MagicMainForm : DevExpress.XtraEditors.XtraForm
    {
        public MagicMainForm()
        { 
            InitializeComponent();
            Icon = ResourceHelper.MagicIcon;
            Text = "Legislator Magic";

            // The two steps are independent, because each one catches everything and neither reads
            // what the other wrote.
            DisableLexAtText();
            EnableLegislatorMagic();
        }

        private void EnableLegislatorMagic()
        {
            try
            {
                var registryKeyName = @"Software\Microsoft\Office\Word\Addins\LegislatorWord.AddIn";
                var key = Registry.CurrentUser.OpenSubKey(registryKeyName, true);
                // OpenSubKey returns null for a missing key, so nothing is written then. An
                // existing key is written only when its value is not already 3.
                if (key.IsNotNull() && key.GetValue("LoadBehavior").ToInt() != 3)
                {
                    key.SetValue("LoadBehavior", 3, RegistryValueKind.DWord);
                }
            }
            catch { }
        }

        private void DisableLexAtText()
        {
            try
            {
                //Disable LexAtText add-in
                var registryKeyName = @"Software\Microsoft\Office\Word\Addins\LexAtText.Addin";
                var key = Registry.CurrentUser.OpenSubKey(registryKeyName, true);
                if (key.IsNotNull())
                {
                    // Unlike the other add-in, this value is written whenever the key exists,
                    // without reading the current value.
                    key.SetValue("LoadBehavior", 8, RegistryValueKind.DWord);
                }
            }
            catch { }
        }

        internal void Reload()
        {
            magicControl.Reload();
        }
    }
}

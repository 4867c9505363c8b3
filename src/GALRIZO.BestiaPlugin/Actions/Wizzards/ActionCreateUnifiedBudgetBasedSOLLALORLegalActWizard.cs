/*
 * Context action for creating a budget-amending resolution from a unified budget in SOLLALOR,
 * declared with Visible set to false. Its Execute only checks that the plugin is registered,
 * throwing with a message when it is not, and otherwise returns itself without further work.
 */
using VELVENEX.Editor.Plugins.Core;
using System;

namespace GALRIZO.BestiaPlugin.Actions.Wizzards
{
    public class ActionCreateUnifiedBudgetBasedSOLLALORLegalActWizard : IPluginLegislatorAction
    {
        public ActionButtonLocation ButtonLocation => ActionButtonLocation.Context;

        public int ButtonOrder => 5;

        public string Caption => "Utwórz uchwałę zmieniającą budżet z SOLLALOR";

        public string Description => "Za pomocą tej opcji można utworzyć uchwałę zmieniającą budżet wraz z ujednoliconą wersję uchwały budżetowej znajdującej się w SOLLALOR. Do jej stworzenia potrzebujesz aktu zmieniającego w formacie XML wyeksportowane z systemu Besti@.";

        /// <summary>
        /// Enabled follows the same registration flag that Execute checks before returning.
        /// </summary>
        public bool Enabled => Plugin.ThisPlugin.IsRegister;

        public System.Drawing.Bitmap Icon16 => Properties.Resources.NewAmendmentBasedSOLLALOR32;

        public System.Drawing.Bitmap Icon32 => Properties.Resources.NewAmendmentBasedSOLLALOR32;

        public System.Drawing.Bitmap Icon48 => Properties.Resources.NewAmendmentBasedSOLLALOR32;

        public string MoreInfoUrl => "http://www.vendor.example/dodatek-bestia";

        /// <summary>
        /// The action is declared hidden regardless of registration.
        /// </summary>
        public bool Visible => false;

        public object Execute()
        {
            if (!Plugin.ThisPlugin.IsRegister)
            {
                var message = $"Dodatek \"{Plugin.ThisPlugin.PluginName}\" nie został zarejestrowany! Skontaktuj się z Example Vendor w celu zakupienia dodatku.";
                throw new System.Exception(message);
            }

            return this;
        }
    }
}

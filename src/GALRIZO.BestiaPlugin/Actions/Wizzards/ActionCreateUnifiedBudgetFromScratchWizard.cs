/*
 * Context action that runs a wizard producing a budget-amending act plus a unified budget. A first
 * form supplies a source budget and its amendments, a second form sets options, and the amendments
 * are then merged into the source one by one. Data from the last amendment, with the source as
 * fallback, pre-fills the act metadata dialog; after confirmation a temporary zipx package is
 * created, the unified XML is added, UnifiedBudgetReportService.Execute runs on it and the editor
 * loads the package. Each cancel returns early, and the finally block hides any wait form and
 * clears controller memory.
 */
using GALRIZO.BestiaPlugin.Forms;
using Solmeren.WindowsForms.Splash.Common;
using GALRIZO.BestiaPlugin.Forms.Budged;
using GALRIZO.BestiaPlugin.ReportsBudged.UnifiedBudgetServices;
using GALRIZO.BestiaPlugin.Service;
using VELVENEX.Editor.Plugins.Core;
using System;
using System.IO;
using System.Linq;

namespace GALRIZO.BestiaPlugin.Actions.Wizzards
{
    /// <summary>
    /// Dodatek obsługujący wizard generowania ujednoliconej uchwały budżetowej
    /// </summary>
    public class ActionCreateUnifiedBudgetFromScratchWizard : IPluginLegislatorActionEx
    {
        public ActionButtonLocation ButtonLocation => ActionButtonLocation.Context;

        public int ButtonOrder => 4;

        public string Caption => "Utwórz uchwałę zmieniającą budżet";

        public string Description => "Za pomocą tej opcji można utworzyć uchwałę zmieniającą budżet. Do jej stworzenia potrzebujesz źródłowego dokumentu uchwały oraz dotychczasowych zmian w formacie XML wyeksportowanych z systemu Besti@.";

        public bool Enabled => true;

        public System.Drawing.Bitmap Icon16 => Properties.Resources.NewAmendment32;

        public System.Drawing.Bitmap Icon32 => Properties.Resources.NewAmendment32;

        public System.Drawing.Bitmap Icon48 => Properties.Resources.NewAmendment32;

        public string MoreInfoUrl => "http://www.vendor.example/dodatek-bestia";

        public bool SeparatorBefore => true;

        public bool Visible => true;

        public object Execute()
        {
            // The check sits outside the try, so an unregistered plugin throws without the finally
            // block's cleanup.
            if (!Plugin.ThisPlugin.IsRegister)
            {
                var message = $"Dodatek \"{Plugin.ThisPlugin.PluginName}\" nie został zarejestrowany! Skontaktuj się z Example Vendor w celu zakupienia dodatku.";
                throw new Exception(message);
            }

            try
            {
                using (var form = new ActionCreateUnifiedBudgetFromScratchWizardForm())
                {
                    if (form.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        var result = form.GetResult();

                        // A null result skips all work and the action returns after the finally
                        // block.
                        if (result != null)
                        {
                            using (var createUnifiedBudgetCreatorOptionsWizardForm = new UnifiedBudgetCreatorOptionsWizardForm(result))
                            {
                                if (createUnifiedBudgetCreatorOptionsWizardForm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                                {
                                    result.Options = createUnifiedBudgetCreatorOptionsWizardForm.GetResult();
                                }
                                else
                                {
                                    // Cancelling the options form returns before any merging; the
                                    // using block disposes the form and finally still clears
                                    // memory.
                                    return this;
                                }
                            }

                            WaitFormInternal.ShowWaitForm("Generowanie ujednoliconego pliku XML", "Prosze czekać..", WaitFormPosition.Center);

                            var controller = Plugin.ThisPlugin.GetPluginController();

                            var unifiedBudgetService = new UnifiedBudgetService();
                            // Amendments are applied in array order and each result becomes the
                            // next input, so with amendments A1 and A2 the source becomes
                            // UnifyBudget(UnifyBudget(S, A1), A2).
                            foreach (var amending in result.Amendings)
                            {
                                result.Source = unifiedBudgetService.UnifyBudget(result.Source, amending);
                            }

                            // Called on the same service instance once every amendment has been
                            // merged.
                            unifiedBudgetService.CreateUnifySummaryAttachments(result.Type);

                            // Header data for the new act comes from the last amendment; an empty
                            // Amendings array makes the index -1 and throws.
                            var lastAmendment = result.Amendings[result.Amendings.Length - 1];
                            // Only the ZarzadzenieZmieniajaceBudzet category gives zarzadzenie;
                            // any other category gives uchwala.
                            var legalActType = lastAmendment.Document.Header.Category.Category == Model.BudgedHeaderCategory.ZarzadzenieZmieniajaceBudzet ? Model.LegalActType.zarzadzenie : Model.LegalActType.uchwala;
                            var legalActPrefix = "w sprawie zmian w budżecie ";
                            
                            // The legislative body is taken from the last amendment, then from the
                            // source header, and stays empty when neither has one.
                            var legislativeBody = string.Empty;
                            if (lastAmendment.Document.Header.LegislativeBody.IsNotNull())
                            {
                                legislativeBody = lastAmendment.Document.Header.LegislativeBody.Value;
                            }

                            if (legislativeBody.IsNullOrEmpty() && result.Source.Document.Header.LegislativeBody.IsNotNull())
                            {
                                legislativeBody = result.Source.Document.Header.LegislativeBody.Value;
                            }
                            
                            // Picks the first author whose nominative name contains the
                            // legislative body; with an empty body, Contains returns true for any
                            // non-null name, so the first named author is taken.
                            var author = controller.GetAuthors().Where(x => x.NameNominative.IsNotNull() && x.NameNominative.Contains(legislativeBody)).FirstOrDefault();
                            if (author == null)
                            {
                                // Without a name match the default author is used, and failing
                                // that the first author in the list.
                                author = controller.GetAuthors().Where(x => x.IsDefault).FirstOrDefault();
                            }

                            if (author == null)
                            {
                                author = controller.GetAuthors().FirstOrDefault();
                            }

                            WaitFormInternal.HideWaitForm();

                            // The form starts with only the fixed title prefix, the last
                            // amendment's date and number, and a single author.
                            var formData = new MetricFormsDataArg
                            {
                                LegalActType = legalActType,
                                LegalActTitle = legalActPrefix,
                                LegalActDate = lastAmendment.Document.Header.DocumentDate.DateValue,
                                LegalActNumber = lastAmendment.Document.Header.Number.Value,
                                AuthorInputType = AuthorInputType.Single,
                                Authors = controller.GetAuthors(),
                                Author = author != null ? author.NameNominative : lastAmendment.Document.Header.LegislativeBody.Value,
                            };

                            var service = new MetricCreatorFormDataServiceImp();
                            var response = service.GetMetricData(formData);

                            // Cancelling the metadata dialog returns before the temporary package
                            // is created.
                            if (response.IsCanceledAction)
                            {
                                return this;
                            }
                            
                            WaitFormInternal.ShowWaitForm("Generowanie ujednoliconego raportu", "Prosze czekać..", WaitFormPosition.Center);

                            // The package name is a generated id with a .zipx extension, placed
                            // under a Legislator folder in the system temp directory.
                            string pathToTemporaryPackage = Path.Combine(Path.GetTempPath(), "Legislator\\", string.Empty.GenerateId() + ".zipx");
                            controller.CreateDocument(pathToTemporaryPackage, response.LegalActMetric.ActType.ToString(), response.LegalActMetric.LegalActAutor, response.LegalActMetric.ActNumber, response.LegalActMetric.LegalActDate, response.LegalActMetric.Title);
                            // The unified source XML is stored as UnifiedBudget.xml in the package
                            // before the report service runs against it.
                            controller.AppendCustomFile(pathToTemporaryPackage, "UnifiedBudget.xml", result.Source.GetXmlData());
                            
                            var reportService = new UnifiedBudgetReportService();
                            reportService.Execute(result, response, pathToTemporaryPackage);

                            // The wait form is hidden before the editor loads the finished
                            // package.
                            WaitFormInternal.HideWaitForm();
                            controller.LoadZipxFile(pathToTemporaryPackage);
                        }
                    }
                }
            }
            finally
            {
                // Errors from hiding the wait form are swallowed so ClearMemory always runs.
                try
                {
                    WaitFormInternal.HideWaitForm();
                }
                catch { }

                Plugin.ThisPlugin.GetPluginController().ClearMemory();
            }
            return this;
        }
    }
}

/*
 * Looks up and checks statutes by passing calls to the BELTETO and recognition client services,
 * handing each call one of two HttpClient instances that live as long as this object.
 * FindProductsByTitle cleans up a title, queries SearchByTitle, and may retry without a trailing
 * number. It then keeps one product per distinct title. FindProductByTitle narrows that list to
 * one product and can ask the user through a choose dialog. ShowSearchDialog opens a find dialog
 * that is given this controller. The remaining methods forward their arguments to the BELTETO
 * service.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using System.Windows.Forms;
using CommonShared;
using CommonShared.BrameBex.Interfaces.Recognition;
using CommonShared.BrameBex.Interfaces.BeltetoSolmeren;
using CommonShared.BrameBex.Services.Recognition;
using CommonShared.BrameBex.Services.BeltetoSolmeren;
using CommonShared.Enumerations;
using CommonShared.Models.Recognition;
using CommonShared.Models.BELTETO;
using CommonShared.Models.BELTETORequestModels;
using VELVENEX.Meltaza.Forms;
using VELVENEX.Meltaza.Model;

namespace VELVENEX.Meltaza.Controllers
{
    public class CurrentLegalRegulationsControllerSingleton : ICurrentLegalRegulationsControllerSingleton
    {
        /// <summary>
        /// Client passed into every beltetoSolmerenService call.
        /// </summary>
        private readonly HttpClient beltetoBrameBex;
        /// <summary>
        /// Client used only by LegalBasisFullCheck.
        /// </summary>
        private readonly HttpClient brameBex;
        private readonly IBeltetoBrameBexService beltetoSolmerenService;
        private readonly IBeltetoBrameBexUnitsService beltetoBrameBexUnitsService;
        private readonly ILegalBasisRecognitionClientService legalBasisRecognitionClientService;


        /// <summary>
        /// Builds one shared BELTETO base service for both the units service and the main service, and
        /// sets up two HTTP clients: one for the BELTETO service and one for the recognition service.
        /// </summary>
        public CurrentLegalRegulationsControllerSingleton()
        {
            var baseService = new BeltetoBrameBexBaseService();
            beltetoBrameBexUnitsService = new BeltetoBrameBexUnitsService(baseService);
            beltetoSolmerenService = new BeltetoBrameBexService(beltetoBrameBexUnitsService, baseService);
            legalBasisRecognitionClientService = new LegalBasisRecognitionClientService(new RecognitionBaseClientService());

            // The services' addresses are the BeltetoServiceUrl and RecognitionServiceUrl application settings, when set.
            beltetoBrameBex = new HttpClient
            {
                BaseAddress = new Uri(System.Configuration.ConfigurationManager.AppSettings["BeltetoServiceUrl"] ?? "https://belteto-service.example/"),
            };
            brameBex = new HttpClient
            {
                BaseAddress = new Uri(System.Configuration.ConfigurationManager.AppSettings["RecognitionServiceUrl"] ?? "https://recognition-service.example/"),
            };
        }
        public async Task<LegalBasisFullCheckModel> LegalBasisFullCheck(string legalBasis, DateTime validFrom, string journalSymbolToCheckInSpartakus)
        {
            return await legalBasisRecognitionClientService.LegalBasisFullCheck(brameBex, legalBasis, validFrom, journalSymbolToCheckInSpartakus, false, false);
        }
        public LegalBasisFindDialogFormResult ShowSearchDialog(DateTime date)
        {
            // The dialog is constructed with this controller. Its SelectedProduct and
            // ArticleString are read inside the using block, before the form is disposed.
            Form form = new LegalBasisFindDialogForm(this) { CurrentDate = date };
            using (LegalBasisFindDialogForm dialogForm = form as LegalBasisFindDialogForm)
            {
                if (dialogForm.ShowDialog() == DialogResult.OK)
                {
                    return new LegalBasisFindDialogFormResult()
                    {
                        Product = dialogForm.SelectedProduct,
                        ArticleString = dialogForm.ArticleString,
                    };
                }
            }
            // Any result other than OK, such as Cancel or closing the window, yields null.
            return null;
        }

        public async Task<Product> FindProductByTitle(string title, DateTime date, bool showDialog = false)
        {
            var modelList = await FindProductsByTitle(title, date);
            // A single match is returned as is, whatever its exact title.
            if (modelList.Count() == 1)
            {
                return modelList.First();
            }
            
            // With several matches, the first product whose Title equals the trimmed input is
            // preferred. The comparison is case-sensitive.
            if (modelList.Count() > 1 && modelList.Where(x => x.Title.Equals(title.Trim())).Count() > 0)
            {
                return modelList.Where(x => x.Title.Equals(title.Trim())).FirstOrDefault();
            }

            // Cancelling the choose dialog returns a Product titled "Cancel" rather than null, so
            // callers must check for that title.
            if (modelList.Count() > 1 && showDialog)
            {
                using (LegalBasisChooseDialogForm dialogForm = new LegalBasisChooseDialogForm(modelList) { Caption = title, StartPosition = FormStartPosition.CenterScreen })
                {
                    if (dialogForm.ShowDialog() == DialogResult.OK)
                    {
                        return dialogForm.SelectedProduct;
                    }
                    else
                    {
                        return new Product() { Title = "Cancel" };
                    }
                }
            }
            else
            {
                // With no matches this is null. With several matches and showDialog false, it is
                // the first product in the list.
                return modelList.FirstOrDefault();
            }
        }

        public async Task<IEnumerable<Product>> FindProductsByTitle(string title, DateTime date)
        {
            // When IsNotNullOrEmpty is false for the title, the empty list is returned without any
            // search.
            var result = new List<Product>();
            if (title.IsNotNullOrEmpty())
            {
                // Exactly one trailing period is stripped, so "Civil Code." is searched as "Civil
                // Code".
                if (title.EndsWith("."))
                {
                    title = title.Substring(0, title.Length - 1);
                }

                // En dashes are replaced with hyphens before searching.
                if (title.Contains("–"))
                {
                    title = title.ReplaceDashes("-");
                }

                var searchByResult = await SearchByTitle(title, date);
                // A second search runs if the first returned null, or if it returned no rows and
                // the title ends in digits. For example, "Regulation 15" is searched again with
                // the "15" removed.
                if (searchByResult.IsNull() || (searchByResult.Count == 0 && title.EndsWithPattern("([0-9]+)$")))
                {
                    var titleWithoutNumberAtTheEnd = title.RemoveWithPattern("([0-9]+)$");
                    searchByResult = await SearchByTitle(titleWithoutNumberAtTheEnd, date);
                }
                if (searchByResult.IsNotNull())
                {
                    foreach (var model in searchByResult)
                    {
                        // Each title is added once. Products keep the order in which their titles
                        // first appear in the search results.
                        if (!result.Exists(x => x.Title == model.Title))
                        {
                            var modelsWithSameTitle = searchByResult.Where(y => y.Title == model.Title);
                            if (modelsWithSameTitle.Count() > 1)
                            {
                                // When several results share a title, the one with the latest
                                // ValidFrom wins. For example, with ValidFrom values A < B < C,
                                // only the C entry is kept.
                                var modelWithTheLatestDate = modelsWithSameTitle.OrderByDescending(x => x.ValidFrom).First();
                                result.Add(new Product().LoadModel(modelWithTheLatestDate));
                            }
                            else if (modelsWithSameTitle.Count() > 0)
                            {
                                var modelToAdd = modelsWithSameTitle.First();
                                result.Add(new Product().LoadModel(modelToAdd));
                            }
                        }
                    }
                }
            }

            return result;
        }

        public async Task<LegalActWithStatusBeltetoModel> AddLegalActToQueue(string title, DateTime date)
        {
            return await beltetoSolmerenService.GetPrimaryLegalactTheSameTitle(beltetoBrameBex, title, date);
        }

        public async Task<List<LegalActUnitBeltetoModel>> FullCheckUnit(int year, int position, string articles, DateTime date)
        {
            // DateTime.MinValue, the default DateTime, means no date was given and is replaced
            // with the current local time.
            if (date.Equals(DateTime.MinValue))
            {
                date = DateTime.Now;
            }
            // The journal type is always DzU. The year and position identify the entry, and the
            // articles text goes through unchanged as ArticleUnit.
            var result = await beltetoSolmerenService.FullCheckUnit(beltetoBrameBex, new JournalBeltetoModel
            {
                Type = JournalType.DzU,
                Year = year,
                Position = position
            }, new LegalActUnitBeltetoModel
            {
                ArticleUnit = articles
            }, date);
            return result;
        }

        public async Task<List<LegalActBeltetoModel>> SearchByTitle(string title, DateTime date)
        {
            return await beltetoSolmerenService.SearchByTitle(beltetoBrameBex, title, date);
        }

        /// <summary>
        /// Returns the service's task directly, without awaiting it.
        /// </summary>
        public Task<LegalActUnitBaseBeltetoModel> CheckUnitInDetails(JournalBeltetoModel journal, LegalActUnitBeltetoModel unitModel, DateTime documentDate)
        {
            return beltetoSolmerenService.CheckUnitInDetails(beltetoBrameBex, journal, unitModel, documentDate);
        }

        public Task<LegalActAmendmentContentBeltetoModel> GetAmendmentContentForId(LegalActAmendmentContentRequestModel requestModel)
        {
            return beltetoSolmerenService.GetAmendmentContentForId(beltetoBrameBex, requestModel);
        }

        public async Task<List<MeltazaCalendarResultModel>> GetMeltazaCalendarForDate(DateTime date)
        {
            return await beltetoSolmerenService.GetMeltazaCalendarForDate(beltetoBrameBex, date);
        }

        public async Task<string> GetUnitHistoryHtmlForAmendmentId(int amendmentId, bool ignoreChanges = false, bool darkMode = false)
        {
            return await beltetoSolmerenService.GetUnitHistoryHtmlForAmendmentId(beltetoBrameBex, amendmentId, ignoreChanges, darkMode);
        }
    }
}

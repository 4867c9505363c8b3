/*
 * Connects the add-in to two remote services through HttpClient instances whose base addresses
 * come from application settings. One client serves legal-act search, amendment content and unit
 * history; the other serves legal-basis recognition. Search results are filtered for amending acts
 * and flattened into simple models. A legal-basis check result is copied into the zipx package's
 * XML element types, and the nested unit tree is walked recursively. Each public method hands the
 * matching client to its service, so the constructor is the only setup the calls need.
 */
using CommonShared;
using CommonShared.BrameBex.Interfaces.Recognition;
using CommonShared.BrameBex.Interfaces.BeltetoSolmeren;
using CommonShared.BrameBex.Services.Recognition;
using CommonShared.BrameBex.Services.BeltetoSolmeren;
using CommonShared.Enums.BELTETO;
using CommonShared.Extensions;
using CommonShared.ExtensionsCommon;
using CommonShared.Models.Recognition;
using CommonShared.Models.BELTETO;
using CommonShared.Models.BELTETO.Units;
using CommonShared.Models.BELTETORequestModels;
using DevExpress.XtraEditors;
using Legislator.Magic.WordAddin.Models;
using Solmeren.Zipx.Package.Properties.RelationsElements;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using SolmerenLegalBasisAct = Solmeren.Zipx.Package.Properties.RelationsElements.SolmerenLegalBasisAct;
using SolmerenLegalBasisActExternal = Solmeren.Zipx.Package.Properties.RelationsElements.SolmerenLegalBasisActExternal;
using SolmerenLegalBasisActInternal = Solmeren.Zipx.Package.Properties.RelationsElements.SolmerenLegalBasisActInternal;
using SolmerenLegalBasisActs = Solmeren.Zipx.Package.Properties.RelationsElements.SolmerenLegalBasisActs;
using SolmerenLegalBasisUnit = Solmeren.Zipx.Package.Properties.RelationsElements.SolmerenLegalBasisUnit;

namespace Legislator.Magic.WordAddin.Controllers.MetadataControllers
{
    /// <summary>
    /// Holds both clients and all services for the controller's lifetime, and every call reuses the
    /// same instances.
    /// </summary>
    public class RegulationAndUsagesController : IDisposable
    {
        /// <summary>
        /// Client for the recognition service; the full-check methods use it.
        /// </summary>
        public HttpClient BrameBex { get; }
        /// <summary>
        /// Client for the act search service; search, amendment content and unit history use it.
        /// </summary>
        public HttpClient BeltetoBrameBex { get; }

        public ILegalBasisRecognitionClientService LegalBasisRecognitionService { get; }

        public IBeltetoBrameBexService BeltetoSolmerenService { get; }
        /// <summary>
        /// Also passed into BeltetoSolmerenService, so both work with the same units service.
        /// </summary>
        public BeltetoBrameBexUnitsService UnitsService { get; }

        public RegulationAndUsagesController()
        {
            // new Uri throws if the configured address is not a valid absolute URI, so
            // construction fails in that case.
            this.BeltetoBrameBex = new HttpClient
            {
                BaseAddress = new Uri(Properties.Settings.Default.BeltetoBrameBexAddress)
            };
            this.BrameBex = new HttpClient
            {
                BaseAddress = new Uri(Properties.Settings.Default.RecognitionAddress)
            };
            // A single base service is shared by the units service and the main service.
            BeltetoBrameBexBaseService baseService = new BeltetoBrameBexBaseService();
            this.UnitsService = new BeltetoBrameBexUnitsService(baseService);
            this.BeltetoSolmerenService = new BeltetoBrameBexService(UnitsService, baseService);
            this.LegalBasisRecognitionService = new LegalBasisRecognitionClientService(new RecognitionBaseClientService());
        }

        public async Task<List<LegalActSimpleModel>> SearchByTitle(string title, DateTime date, bool ignoreChanges = false)
        {
            List<LegalActSimpleModel> result = new List<LegalActSimpleModel>();
            List<LegalActBeltetoModel> response = await this.BeltetoSolmerenService.SearchByTitle(this.BeltetoBrameBex, title, date);
            // A null or empty response yields an empty list, never null.
            if (response.IsNotNull() && response.Count > 0)
            {
                foreach (LegalActBeltetoModel item in response)
                {
                    DateTime? validFrom = null;
                    // A title counts as amending when its trimmed text contains one of these
                    // phrases, which mark amending acts. A null or empty title counts as not
                    // amending.
                    bool isChange = item.Title.IsNotNullOrEmpty() ? item.Title.Trim().ContainsInTable(false, "o zmianie", "w sprawie zmiany", "zmieniająca", "zmieniające", "w sprawie częściowej zmiany") : false;
                    // Keeps every act when ignoreChanges is false. Otherwise it keeps only acts
                    // that are not amending. For example, with ignoreChanges true, a title
                    // containing "o zmianie" is skipped.
                    if (ignoreChanges == false || (ignoreChanges == true && isChange == false))
                    {
                        // Title takes the source's ShortTitle. PublishNumber is empty when there
                        // is no journal, and ValidFrom becomes null when the source value is
                        // empty.
                        result.Add(new LegalActSimpleModel
                        {
                            Date = item.Date,
                            EditorialTitle = item.EditorialTitle,
                            IsChange = isChange,
                            Title = item.ShortTitle,
                            IsConsolidationText = item.IsConsolidationText,
                            ActType = item.ActType,
                            LegalActTypeDescription = item.ActType.GetDescription(),
                            LegislativeBody = item.LegislativeBody,
                            Number = item.Number,
                            PublishNumber = item.Journal.IsNotNull()
                                ? item.Journal.JournalInfoString
                                : string.Empty,
                            ValidFrom = item.ValidFrom.IsEmpty() ? validFrom : item.ValidFrom,
                            ValidTo = item.ValidTo
                        });
                    }
                }
            }
            return result;
        }


        public async Task<LegalBasisFullCheckModel> LegalBasisFullCheck(string legalBasis, DateTime validFrom)
        {
            // Passes the recognition client together with fixed values for the remaining service
            // arguments.
            return await this.LegalBasisRecognitionService.LegalBasisFullCheck(this.BrameBex, legalBasis, validFrom, null, false, false);
        }


        /// <summary>
        /// Copies the recognition result into package XML element types. When the check returns
        /// null, the result is an empty SolmerenLegalBasis with no text, acts or fragments.
        /// </summary>
        public async Task<SolmerenLegalBasis> GetZipxMetadata(string legalBasis, DateTime validFrom)
        {
            var result = new SolmerenLegalBasis();
            LegalBasisFullCheckModel res = await this.LegalBasisFullCheck(legalBasis, validFrom);
            if (res.IsNotNull() && res.IsNotNull())
            {
                // Plain text is copied even when the act tree and fragments are absent.
                result.DefaultLegalBasisText = res.DefaultLegalBasisText;
                if (res.LegalBasisActsTree.IsNotNull())
                {
                    // The collection is created only for a non-null source tree. A null tree
                    // leaves the property unset, while an empty tree gives an empty collection.
                    result.LegalBasisActsTree = new SolmerenLegalBasisActs();
                    foreach (var item in res.LegalBasisActsTree)
                    {
                        // Only the two titles pass through XML-character stripping and newline
                        // replacement. All other strings are copied unchanged.
                        var legalBasisAct = new SolmerenLegalBasisAct()
                        {
                            IsInternal = item.IsInternal,
                            Display = item.Display,
                            Title = item.Title.ReplaceNewLinesAndStripNonValidXMLCharacters(),
                            ShortTitle = item.ShortTitle.ReplaceNewLinesAndStripNonValidXMLCharacters(),
                            Status = item.Status,
                            SolmerenBeltetoId = item.SolmerenBeltetoId,
                            Link = item.Link,
                            RelationKind = item.RelationKind,
                            Type = item.Type,
                            Date = item.Date
                        };
                        // The act itself serves as the unit container, so top-level units are
                        // stored directly under it.
                        DrillUnits(legalBasisAct, item.Units);
                        if (item.InternalActInfo.IsNotNull())
                        {
                            legalBasisAct.InternalActInfo = new SolmerenLegalBasisActInternal()
                            {
                                LegislativeBody = item.InternalActInfo.LegislativeBody,
                                Number = item.InternalActInfo.Number,
                            };
                        }

                        // External info is copied only when it has a journal. External info
                        // without a journal is dropped entirely.
                        if (item.ExternalActInfo.IsNotNull() && item.ExternalActInfo.Journal.IsNotNull())
                        {
                            legalBasisAct.ExternalActInfo = new SolmerenLegalBasisActExternal()
                            {
                                Journal = new Solmeren.Zipx.Package.Properties.RelationsElements.SolmerenJournal()
                                {
                                    Number = item.ExternalActInfo.Journal.Number,
                                    Position = item.ExternalActInfo.Journal.Position,
                                    Type = item.ExternalActInfo.Journal.Type,
                                    Year = item.ExternalActInfo.Journal.Year,
                                },
                                PrimaryLegalActBeltetoSolmerenId = item.ExternalActInfo.PrimaryLegalActBeltetoSolmerenId,
                                Status = item.ExternalActInfo.Status,
                                StatusDetails = item.ExternalActInfo.StatusDetails
                            };
                        }
                        result.LegalBasisActsTree.Add(legalBasisAct);
                    }

                }
                // As with acts, a null fragment list leaves the property unset.
                if (res.CorrectLegalBasisFragments.IsNotNull())
                {
                    result.CorrectLegalBasisFragments = new Solmeren.Zipx.Package.Properties.RelationsElements.SolmerenCorrectLegalBasisTextFragments();
                    foreach (var item in res.CorrectLegalBasisFragments)
                    {
                        Solmeren.Zipx.Package.Properties.RelationsElements.SolmerenCorrectLegalBasisTextFragment xItem = new Solmeren.Zipx.Package.Properties.RelationsElements.SolmerenCorrectLegalBasisTextFragment()
                        {
                            IsConsolidationText = item.IsConsolidationText,
                            Text = item.Text,
                            JournalReferencesString = item.JournalReferencesString,
                            LegalBasisJournalString = item.LegalBasisJournalString,
                            JournalLinkString = item.JournalLinkString,
                            FootnoteJournalString = item.FootnoteJournalString
                        };

                        if (item.LegalBasisJournal.IsNotNull())
                        {
                            xItem.LegalBasisJournal = new Solmeren.Zipx.Package.Properties.RelationsElements.SolmerenJournal()
                            {
                                Number = item.LegalBasisJournal.Number,
                                Position = item.LegalBasisJournal.Position,
                                Type = item.LegalBasisJournal.Type,
                                Year = item.LegalBasisJournal.Year
                            };
                        }

                        if (item.JournalReferences.IsNotNull())
                        {
                            // Created on demand, so a null reference list leaves JournalReferences
                            // unset on the new item.
                            if (xItem.JournalReferences.IsNull()) xItem.JournalReferences = new Solmeren.Zipx.Package.Properties.RelationsElements.SolmerenJournals();
                            foreach (JournalBeltetoSimpleModel journal in item.JournalReferences)
                            {
                                xItem.JournalReferences.Add(new Solmeren.Zipx.Package.Properties.RelationsElements.SolmerenJournal()
                                {
                                    Number = journal.Number,
                                    Position = journal.Position,
                                    Type = journal.Type,
                                    Year = journal.Year
                                });
                            }
                        }

                        result.CorrectLegalBasisFragments.Add(xItem);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Returns the service task directly without awaiting it, so exceptions surface when the
        /// caller awaits.
        /// </summary>
        public Task<LegalActAmendmentContentBeltetoModel> GetAmendmentContentForId(LegalActAmendmentContentRequestModel requestModel)
        {
            return this.BeltetoSolmerenService.GetAmendmentContentForId(this.BeltetoBrameBex, requestModel);
        }

        public async Task<string> GetUnitHistoryHtmlForAmendmentId(int amendmentId, bool ignoreChanges = false, bool darkMode = false)
        {
            // Uses the search client, not the recognition client.
            return await this.BeltetoSolmerenService.GetUnitHistoryHtmlForAmendmentId(this.BeltetoBrameBex, amendmentId, ignoreChanges, darkMode);
        }

        /// <summary>
        /// Converts each unit into a package unit and adds it to the container, then recurses into
        /// its children with the new unit as their container. The result mirrors the source tree
        /// depth-first, with each parent added before its children. A null list adds nothing.
        /// </summary>
        private void DrillUnits(Solmeren.Zipx.Package.Properties.ZipxXmlBaseCollection<SolmerenLegalBasisUnit> container, List<LegalBasisUnitFullCheckModel> units)
        {
            if (units.IsNotNull())
            {
                foreach (LegalBasisUnitFullCheckModel unit in units)
                {
                    SolmerenLegalBasisUnit item = new SolmerenLegalBasisUnit()
                    {
                        Display = unit.Display,
                        SolmerenBeltetoId = unit.SolmerenBeltetoId,
                        Link = unit.Link,
                        RelationKind = unit.RelationKind,
                        IsGroupUnit = unit.IsGroupUnit,
                        FullUnitMark = unit.FullUnitMark,
                        UnitValue = unit.UnitValue,
                        Status = unit.Status,

                    };

                    // Unit identification details are copied only when the source has them.
                    if (unit.BeltetoUnitModel.IsNotNull())
                    {
                        item.BeltetoUnitModel = new BeltetoLegalActUnit()
                        {
                            Identifier = unit.BeltetoUnitModel.Identifier,
                            IsCommonPart = unit.BeltetoUnitModel.IsCommonPart,
                            Status = unit.BeltetoUnitModel.Status,
                            ArticleUnit = unit.BeltetoUnitModel.ArticleUnit,
                            DoubleTiretUnit = unit.BeltetoUnitModel.DoubleTiretUnit,
                            EditorialTitle = unit.BeltetoUnitModel.EditorialTitle,
                            FromRange = unit.BeltetoUnitModel.FromRange,
                            LetterUnit = unit.BeltetoUnitModel.LetterUnit,
                            ParagraphUnit = unit.BeltetoUnitModel.ParagraphUnit,
                            PointUnit = unit.BeltetoUnitModel.PointUnit,
                            StatusDetails = unit.BeltetoUnitModel.StatusDetails,
                            SubParagraphUnit = unit.BeltetoUnitModel.SubParagraphUnit,
                            TiretUnit = unit.BeltetoUnitModel.TiretUnit
                        };
                    }

                    if (unit.Package.IsNotNull())
                    {
                        // Package maps to the Similar type and DecisionPackage to the Decision
                        // type. In both cases LegalActs starts as a new empty collection that
                        // nothing here fills.
                        item.Package = new SolmerenSimilarLegalActUnit()
                        {
                            ArticleId = unit.Package.ArticleId,
                            ArticleNumber = unit.Package.ArticleNumber,
                            JournalName = unit.Package.JournalName,
                            LegalActBaseId = unit.Package.LegalActBaseId,
                            LegalActBaseTitle = unit.Package.LegalActBaseTitle,
                            LegalActs = new SolmerenSimilarLegalActs(),
                            Publisher = unit.Package.Publisher,
                            Symbol = unit.Package.Symbol,
                            TotalCount = unit.Package.TotalCount,
                            Url = unit.Package.Url,
                            Type = SimilarLegalActUnitType.Similar,
                        };
                    }

                    if (unit.DecisionPackage.IsNotNull())
                    {
                        item.DecisionPackage = new SolmerenSimilarLegalActUnit()
                        {
                            ArticleId = unit.DecisionPackage.ArticleId,
                            ArticleNumber = unit.DecisionPackage.ArticleNumber,
                            JournalName = unit.DecisionPackage.JournalName,
                            LegalActBaseId = unit.DecisionPackage.LegalActBaseId,
                            LegalActBaseTitle = unit.DecisionPackage.LegalActBaseTitle,
                            LegalActs = new SolmerenSimilarLegalActs(),
                            Publisher = unit.DecisionPackage.Publisher,
                            Symbol = unit.DecisionPackage.Symbol,
                            TotalCount = unit.DecisionPackage.TotalCount,
                            Url = unit.DecisionPackage.Url,
                            Type = SimilarLegalActUnitType.Decision,
                        };
                    }
                    // The unit is added before its children are converted, so a parent always
                    // precedes its own subtree.
                    container.Add(item);
                    if (unit.Units.IsNotNull())
                    {
                        // FirstOrDefault yields null for an empty child list, and the null check
                        // below covers that case.
                        LegalBasisUnitFullCheckModel childFirt = unit.Units.FirstOrDefault();
                        // A unit with no id of its own takes its first child's id. For example, a
                        // group unit with id 0 whose first child has id 1234 is stored with 1234.
                        // A unit whose first child also has id 0 keeps 0.
                        if (item.SolmerenBeltetoId == 0 && childFirt.IsNotNull() && childFirt.SolmerenBeltetoId != 0)
                        {
                            item.SolmerenBeltetoId = childFirt.SolmerenBeltetoId;
                        }
                        DrillUnits(item, unit.Units);
                    }
                }
            }
        }

        /// <summary>
        /// Does no work, so disposing the controller leaves both HttpClient instances as they are.
        /// </summary>
        public void Dispose()
        {
        }
    }
}

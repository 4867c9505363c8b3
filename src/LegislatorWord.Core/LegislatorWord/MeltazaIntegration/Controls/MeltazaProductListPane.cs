/*
 * Builds and shows the legal basis of the open act as a tree, stores it in a .zipx package, and
 * launches an external executable for searches and lookups. A recognize request asks the host,
 * through the GetLegalBasisText event, for the legal basis text. It sends that text to
 * MeltazaController and, when the result arrives, copies the model into the package's
 * SolmerenLegalBasis types. That copy becomes the tree and is written back to ZipxFilePath.
 * treeView.Tag holds the current SolmerenLegalBasis and is the state shared by PopulateTree,
 * SaveToZipx and the rebuild button. Each tree node's Tag holds its model object, so a
 * double-click can act according to the node's type.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Solmeren.Recognition.LegalBasis;
using Solmeren.Zipx;
using Solmeren.Zipx.Package;
using Solmeren.Zipx.Package.Properties;
using Solmeren.Zipx.Package.Properties.RelationsElements;
using CommonShared.Extensions;
using CommonShared.Models.Recognition;
using CommonShared.Models.BELTETO;
using CommonShared.Models.Spartakus;
using VELVENEX.Editor.Plugins.Core;
using VELVENEX.Editor.Plugins.Core.API;
using VELVENEX.Editor.Word.API;
using VELVENEX.Meltaza;
using VELVENEX.Meltaza.Controllers;
using LegislatorWord.MeltazaIntegration.Common;
using LegislatorWord.MeltazaIntegration.Properties;

namespace LegislatorWord.MeltazaIntegration.Controls
{
    public partial class MeltazaProductListPane : UserControl
    {
        /// <summary>
        /// Backing field for IsDocumentProtected. It is read by the three legal-basis actions, each
        /// of which returns early while it is true.
        /// </summary>
        bool m_IsDocumentProtected = false;
        /// <summary>
        /// Created once in the constructor and used for the search dialog and for the asynchronous
        /// full check of the legal basis text.
        /// </summary>
        readonly ICurrentLegalRegulationsControllerSingleton MeltazaController;
        /// <summary>
        /// Created lazily from LegislatorDirectory on first use, in recognition or on a
        /// double-click of a similar-acts node, so LegislatorDirectory must be set before either
        /// runs.
        /// </summary>
        ILegislatorApiController legislatorApiController = null;
        /// <summary>
        /// Prefix for the label of a node built from a unit's DecisionPackage, followed by " - "
        /// and the package's TotalCount.
        /// </summary>
        const string RN = "Rozstrz. Nadz. (Dz.Urz.)";
        /// <summary>
        /// Prefix for the label of a node built from a unit's Package, so a TotalCount of 7 gives
        /// the label AP followed by " - 7".
        /// </summary>
        const string AP = "Podobne (Dz.Urz.)";
        public string LegislatorDirectory { get; set; }
        public string ZipxFilePath { get; set; }

        /// <summary>
        /// Builds the designer layout first, because the fields the rest of the class uses exist
        /// only after InitializeComponent has run.
        /// </summary>
        public MeltazaProductListPane()
        {
            InitializeComponent();
            MeltazaController = new CurrentLegalRegulationsControllerSingleton();
            this.HandleDestroyed += MeltazaProductListPane_HandleDestroyed;
            this.Load += MeltazaProductListPane_Load;
        }

        /// <summary>
        /// Setting this enables or disables the add, rebuild and recognize buttons at once. The run
        /// and search controls are not affected, so searching still works on a protected document.
        /// </summary>
        public bool IsDocumentProtected
        {
            get { return m_IsDocumentProtected; }
            set
            {
                m_IsDocumentProtected = value;
                SetProtection();
            }
        }
        private void SetProtection()
        {
            this.btnAddLegalBasis.Enabled = !m_IsDocumentProtected;
            this.btnRebuildLegalBasis.Enabled = !m_IsDocumentProtected;
            this.btnRecognizeLegalBasis.Enabled = !m_IsDocumentProtected;
        }

        /// <summary>
        /// Raised before recognition with an empty RecognizeLegalBasisEventArgs. The subscriber is
        /// expected to fill in e.Text; recognition stops if the text is still null or empty
        /// afterwards.
        /// </summary>
        public event RecognizeLegalBasisHandler GetLegalBasisText;
        /// <summary>
        /// Receives the act picked in the search dialog. The dialog is shown only when this event
        /// has a subscriber.
        /// </summary>
        public event AddLegalBasisHandler AddLegalBasis;
        /// <summary>
        /// Receives the SolmerenLegalBasis currently stored in treeView.Tag, wrapped in
        /// RebuildLegalBasisEventArgs.
        /// </summary>
        public event RebuildLegalBasisHandler RebuildLegalBasis;
        private void MeltazaProductListPane_Load(object sender, EventArgs e)
        {
        }
        private void MeltazaProductListPane_HandleDestroyed(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The buttons are disabled while the modal search dialog runs and are re-enabled in
        /// finally. A cancelled dialog, which gives a null result, or an exception therefore never
        /// leaves them disabled.
        /// </summary>
        private void btnAddLegalBasis_Click(object sender, EventArgs e)
        {
            if (IsDocumentProtected)
                return;
            try
            {
                this.SetEnabledButtons(false);
                if (this.AddLegalBasis.IsNotNull())
                {
                    var result = this.MeltazaController.ShowSearchDialog(DateTime.Now);
                    if (result.IsNotNull())
                    {
                        this.AddLegalBasis(this, result);
                    }
                }
            }
            finally
            {
                this.SetEnabledButtons(true);
            }
        }


        /// <summary>
        /// Works only on a legal basis that is already loaded into the tree, by recognition or by
        /// LoadFromZipx. With an empty treeView.Tag the user gets a warning and nothing is raised.
        /// The finally block still re-enables the buttons after the early return.
        /// </summary>
        private void btnRebuildLegalBasis_Click(object sender, EventArgs e)
        {
            if (IsDocumentProtected)
                return;
            try
            {
                this.SetEnabledButtons(false);
                if (this.treeView.Tag.IsNull())
                {
                    MessageBox.Show("Nie można poprawić podstawy prawnej. Wybierz przycisk 'Rozpoznaj' a następnie popraw podstawę prawną", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (this.RebuildLegalBasis.IsNotNull())
                {
                    var data = this.treeView.Tag as SolmerenLegalBasis;
                    if (data.IsNotNull())
                    {
                        this.RebuildLegalBasis(this, new RebuildLegalBasisEventArgs(data));
                    }
                }
            }
            finally
            {
                this.SetEnabledButtons(true);
            }
        }


        private void btnRecognizeLegalBasis_Click(object sender, EventArgs e)
        {
            this.DoRecognizeAndPopulateTree();
        }
        /// <summary>
        /// Public entry point so the host can start recognition itself. Buttons are disabled here,
        /// but they are re-enabled by RecognizeAndPopulateTree, either straight away or when its
        /// asynchronous continuation finishes.
        /// </summary>
        public void DoRecognizeAndPopulateTree()
        {
            if (IsDocumentProtected)
                return;
            SetEnabledButtons(false);
            RecognizeAndPopulateTree();
        }
        /// <summary>
        /// Toggles only the three legal-basis buttons. It does not look at IsDocumentProtected, so
        /// the caller decides whether re-enabling is allowed.
        /// </summary>
        private void SetEnabledButtons(bool flag)
        {
            this.btnAddLegalBasis.Enabled = flag;
            this.btnRebuildLegalBasis.Enabled = flag;
            this.btnRecognizeLegalBasis.Enabled = flag;
        }
        private void RecognizeAndPopulateTree()
        {
            // The host fills this argument's Text through GetLegalBasisText. Without a subscriber,
            // Text stays at its default and the else branch at the end re-enables the buttons.
            var e = new RecognizeLegalBasisEventArgs();
            if (this.GetLegalBasisText.IsNotNull())
            {
                this.GetLegalBasisText(this, e);
            }

            // Default symbol passed to the full check. It is replaced by the controller's
            // voivodeship symbol whenever a controller can be obtained for LegislatorDirectory.
            string voiv = "WDU_W";
            if (legislatorApiController.IsNull())
            {
                legislatorApiController = ControllerFactory.GetController(this.LegislatorDirectory);
            }
            if (legislatorApiController.IsNotNull())
            {
                voiv = legislatorApiController.GetVoivodeshipSymbol();
            }
            if (e.Text.IsNotNullOrEmpty())
            {
                // No scheduler is passed to ContinueWith, so the continuation is not tied to the
                // UI thread. Every access to controls inside it goes through SafeInvoke, with the
                // pane passed in as c.
                this.MeltazaController.LegalBasisFullCheck(e.Text, DateTime.Now, voiv).ContinueWith(
                    t =>
                    {

                        try
                        {
                            // A faulted check is logged through the API controller and nothing
                            // else is done. The tree and the package keep their previous content,
                            // and finally still re-enables the buttons.
                            if (t.Exception.IsNotNull())
                            {
                                this.SafeInvoke(c =>
                                {
                                    c.legislatorApiController.LogException(t.Exception);
                                });

                                return;
                            }

                            var model = t.Result;
                            var metadata = this.GetZipxMetadata(model);

                            if (metadata.IsNotNull())
                            {
                                this.SafeInvoke(c =>
                                {
                                    // PopulateTree must come first, because SaveToZipx reads the
                                    // metadata from treeView.Tag, which PopulateTree has just set.
                                    c.PopulateTree(metadata);
                                    c.SaveToZipx();
                                });
                            }
                        }
                        finally
                        {
                            // This runs on success, on fault and on the early return, so the
                            // buttons disabled in DoRecognizeAndPopulateTree always come back once
                            // the check completes.
                            this.SafeInvoke(c =>
                            {
                                c.SetEnabledButtons(true);
                            });
                        }

                    });
            }
            else
            {
                // There is no continuation when the text is empty, so the buttons have to be
                // re-enabled here or they would stay disabled.
                this.SetEnabledButtons(true);
            }
        }

        /// <summary>
        /// This never returns null. A null model yields an empty SolmerenLegalBasis with only
        /// default values.
        /// </summary>
        public SolmerenLegalBasis GetZipxMetadata(LegalBasisFullCheckModel model)
        {
            var result = new SolmerenLegalBasis();
            if (model.IsNotNull())
            {
                result.DefaultLegalBasisText = model.DefaultLegalBasisText;
                // The acts collection is created only when the model has one. A model without acts
                // leaves LegalBasisActsTree at the default of a new SolmerenLegalBasis.
                if (model.LegalBasisActsTree.IsNotNull())
                {
                    result.LegalBasisActsTree = new SolmerenLegalBasisActs();
                    foreach (var sourceAct in model.LegalBasisActsTree)
                    {
                        var act = new Solmeren.Zipx.Package.Properties.RelationsElements.SolmerenLegalBasisAct()
                        {
                            IsInternal = sourceAct.IsInternal,
                            Display = sourceAct.Display,
                            Title = sourceAct.Title,
                            ShortTitle = sourceAct.ShortTitle,
                            Status = sourceAct.Status,
                            SolmerenBeltetoId = sourceAct.SolmerenBeltetoId,
                            Link = sourceAct.Link,
                            RelationKind = sourceAct.RelationKind,
                            Type = sourceAct.Type,
                            Date = sourceAct.Date
                        };
                        // The act is passed as the container, so the top-level units become its
                        // items and are copied recursively with their sub-units.
                        this.DrillUnits(act, sourceAct.Units);
                        if (sourceAct.InternalActInfo.IsNotNull())
                        {
                            act.InternalActInfo = new Solmeren.Zipx.Package.Properties.RelationsElements.SolmerenLegalBasisActInternal()
                            {
                                LegislativeBody = sourceAct.InternalActInfo.LegislativeBody,
                                Number = sourceAct.InternalActInfo.Number
                            };
                        }
                        // External info is copied only when both ExternalActInfo and its Journal
                        // are present. An act with ExternalActInfo but no Journal ends up with no
                        // external info at all.
                        if (sourceAct.ExternalActInfo.IsNotNull() && sourceAct.ExternalActInfo.Journal.IsNotNull())
                        {
                            act.ExternalActInfo = new Solmeren.Zipx.Package.Properties.RelationsElements.SolmerenLegalBasisActExternal()
                            {
                                Journal = new Solmeren.Zipx.Package.Properties.RelationsElements.SolmerenJournal()
                                {
                                    Number = sourceAct.ExternalActInfo.Journal.Number,
                                    Position = sourceAct.ExternalActInfo.Journal.Position,
                                    Type = sourceAct.ExternalActInfo.Journal.Type,
                                    Year = sourceAct.ExternalActInfo.Journal.Year
                                },
                                PrimaryLegalActBeltetoSolmerenId = sourceAct.ExternalActInfo.PrimaryLegalActBeltetoSolmerenId,
                                Status = sourceAct.ExternalActInfo.Status,
                                StatusDetails = sourceAct.ExternalActInfo.StatusDetails
                            };
                        }

                        result.LegalBasisActsTree.Add(act);
                    }
                }

                // Each fragment copies its own journal, if any, and every entry of
                // JournalReferences into new SolmerenJournal objects. A fragment without
                // references keeps JournalReferences as the default of a new fragment.
                if (model.CorrectLegalBasisFragments.IsNotNull())
                {
                    result.CorrectLegalBasisFragments = new SolmerenCorrectLegalBasisTextFragments();
                    foreach (CorrectLegalBasisTextFragment sourceFragment in model.CorrectLegalBasisFragments)
                    {
                        var fragment = new Solmeren.Zipx.Package.Properties.RelationsElements.SolmerenCorrectLegalBasisTextFragment()
                        {
                            IsConsolidationText = sourceFragment.IsConsolidationText,
                            Text = sourceFragment.Text
                        };
                        if (sourceFragment.LegalBasisJournal.IsNotNull())
                        {
                            fragment.LegalBasisJournal = new Solmeren.Zipx.Package.Properties.RelationsElements.SolmerenJournal()
                            {
                                Number = sourceFragment.LegalBasisJournal.Number,
                                Position = sourceFragment.LegalBasisJournal.Position,
                                Type = sourceFragment.LegalBasisJournal.Type,
                                Year = sourceFragment.LegalBasisJournal.Year
                            };
                        }
                        if (sourceFragment.JournalReferences.IsNotNull())
                        {
                            if (fragment.JournalReferences.IsNull())
                            {
                                fragment.JournalReferences = new SolmerenJournals();
                            }
                            foreach (var journal in sourceFragment.JournalReferences)
                            {
                                var val = new SolmerenJournal()
                                {
                                    Number = journal.Number,
                                    Position = journal.Position,
                                    Type = journal.Type,
                                    Year = journal.Year
                                };
                                fragment.JournalReferences.Add(val);
                            }

                        }

                        result.CorrectLegalBasisFragments.Add(fragment);
                    }
                }
            }
            return result;
        }
        /// <summary>
        /// Depth-first copy of the source unit tree into container. Each unit is added to its
        /// parent before its own children are copied into it, so the nesting of the source is kept
        /// one to one. A null units list adds nothing.
        /// </summary>
        private void DrillUnits(ZipxXmlBaseCollection<SolmerenLegalBasisUnit> container, List<LegalBasisUnitFullCheckModel> units)
        {
            if (units.IsNotNull())
            {
                foreach (var sourceUnit in units)
                {
                    var unit = new Solmeren.Zipx.Package.Properties.RelationsElements.SolmerenLegalBasisUnit()
                    {
                        Display = sourceUnit.Display,
                        SolmerenBeltetoId = sourceUnit.SolmerenBeltetoId,
                        Link = sourceUnit.Link,
                        RelationKind = sourceUnit.RelationKind,
                        IsGroupUnit = sourceUnit.IsGroupUnit,
                        FullUnitMark = sourceUnit.FullUnitMark,
                        UnitValue = sourceUnit.UnitValue,
                        Status = sourceUnit.Status
                    };
                    // The unit model is copied only when the source has one. Otherwise
                    // BeltetoUnitModel keeps the default of a new SolmerenLegalBasisUnit.
                    if (sourceUnit.BeltetoUnitModel.IsNotNull())
                    {
                        unit.BeltetoUnitModel = new BeltetoLegalActUnit()
                        {
                            Identifier = sourceUnit.BeltetoUnitModel.Identifier,
                            IsCommonPart = sourceUnit.BeltetoUnitModel.IsCommonPart,
                            Status = sourceUnit.BeltetoUnitModel.Status,
                            ArticleUnit = sourceUnit.BeltetoUnitModel.ArticleUnit,
                            DoubleTiretUnit = sourceUnit.BeltetoUnitModel.DoubleTiretUnit,
                            EditorialTitle = sourceUnit.BeltetoUnitModel.EditorialTitle,
                            FromRange = sourceUnit.BeltetoUnitModel.FromRange,
                            LetterUnit = sourceUnit.BeltetoUnitModel.LetterUnit,
                            ParagraphUnit = sourceUnit.BeltetoUnitModel.ParagraphUnit,
                            PointUnit = sourceUnit.BeltetoUnitModel.PointUnit,
                            StatusDetails = sourceUnit.BeltetoUnitModel.StatusDetails,
                            SubParagraphUnit = sourceUnit.BeltetoUnitModel.SubParagraphUnit,
                            TiretUnit = sourceUnit.BeltetoUnitModel.TiretUnit
                        };
                    }
                    // Package and DecisionPackage map the same source shape. They differ only in
                    // the Type set here, Similar or Decision, and each later becomes its own
                    // labelled child node in AddArtNode.
                    if (sourceUnit.Package.IsNotNull())
                    {
                        unit.Package = new SolmerenSimilarLegalActUnit()
                        {
                            ArticleId = sourceUnit.Package.ArticleId,
                            ArticleNumber = sourceUnit.Package.ArticleNumber,
                            JournalName = sourceUnit.Package.JournalName,
                            LegalActBaseId = sourceUnit.Package.LegalActBaseId,
                            LegalActBaseTitle = sourceUnit.Package.LegalActBaseTitle,
                            LegalActs = this.GetSolmerenSimilarLegalActs(sourceUnit.Package.LegalActs),
                            Publisher = sourceUnit.Package.Publisher,
                            Symbol = sourceUnit.Package.Symbol,
                            TotalCount = sourceUnit.Package.TotalCount,
                            Url = sourceUnit.Package.Url,
                            Type = SimilarLegalActUnitType.Similar
                        };
                    }
                    if (sourceUnit.DecisionPackage.IsNotNull())
                    {
                        unit.DecisionPackage = new SolmerenSimilarLegalActUnit()
                        {
                            ArticleId = sourceUnit.DecisionPackage.ArticleId,
                            ArticleNumber = sourceUnit.DecisionPackage.ArticleNumber,
                            JournalName = sourceUnit.DecisionPackage.JournalName,
                            LegalActBaseId = sourceUnit.DecisionPackage.LegalActBaseId,
                            LegalActBaseTitle = sourceUnit.DecisionPackage.LegalActBaseTitle,
                            LegalActs = this.GetSolmerenSimilarLegalActs(sourceUnit.DecisionPackage.LegalActs),
                            Publisher = sourceUnit.DecisionPackage.Publisher,
                            Symbol = sourceUnit.DecisionPackage.Symbol,
                            TotalCount = sourceUnit.DecisionPackage.TotalCount,
                            Url = sourceUnit.DecisionPackage.Url,
                            Type = SimilarLegalActUnitType.Decision
                        };
                    }
                    container.Add(unit);

                    if (sourceUnit.Units.IsNotNull())
                    {
                        // Only the first child is looked at. For example, a unit with id 0 whose
                        // first child has id 42 takes 42, while a first child with id 0 leaves the
                        // unit at 0 even if later children have ids.
                        var fst = sourceUnit.Units.FirstOrDefault();
                        // gdy plik wejściowy jest źle zbudowany i brakuje poziomu artykułu
                        if (unit.SolmerenBeltetoId == 0 && fst.IsNotNull() && fst.SolmerenBeltetoId != 0)
                        {
                            unit.SolmerenBeltetoId = fst.SolmerenBeltetoId;
                        }
                        // The new unit becomes the container for its children, which is what makes
                        // the copy recursive.
                        this.DrillUnits(unit, sourceUnit.Units);
                    }

                }
            }
        }

        /// <summary>
        /// Never returns null. A null list gives an empty SolmerenSimilarLegalActs, so the
        /// LegalActs of a copied package is always set.
        /// </summary>
        private SolmerenSimilarLegalActs GetSolmerenSimilarLegalActs(IList<LegalAct> model)
        {
            var result = new SolmerenSimilarLegalActs();
            if (model.IsNotNull())
            {
                foreach (var legalAct in model)
                {
                    // Id is turned into a string. A null Mark or Publication stays null instead of
                    // being turned into an empty object, and the two text fields come from helper
                    // methods on the source act.
                    var act = new SolmerenSimilarLegalAct()
                    {
                        Id = legalAct.Id.ToString(),
                        AdditionalUnitNumber = legalAct.AdditionalUnitNumber,
                        PublicationText = legalAct.GetPublicationText(),
                        DecisionRelationText = legalAct.GetDecisionRelationText(),
                        Mark = legalAct.Mark.IsNull() ? null : new SolmerenSimilarLegalActMark()
                        {
                            Date = legalAct.Mark.Date,
                            LegislativeBodyGenitive = legalAct.Mark.LegislativeBodyGenitive,
                            LegislativeBodyNominative = legalAct.Mark.LegislativeBodyNominative,
                            Number = legalAct.Mark.Number,
                            Title = legalAct.Mark.Title,
                            Type = legalAct.Mark.Type
                        },
                        Publication = legalAct.Publication.IsNull() ? null : new SolmerenSimilarLegalActPublication()
                        {
                            Date = legalAct.Publication.Date,
                            JournalNumber = legalAct.Publication.JournalNumber,
                            Position = legalAct.Publication.Position,
                            Symbol = legalAct.Publication.Symbol,
                            Year = legalAct.Publication.Year
                        }
                    };
                    // Relations is set only when the source act has relations. Each relation
                    // copies its own mark and publication with the same rule that null stays null.
                    if (legalAct.Relations.IsNotNull())
                    {
                        act.Relations = new SolmerenSimilarLegalActRelations();
                        foreach (var rel in legalAct.Relations)
                        {
                            var relation = new SolmerenSimilarLegalActRelation()
                            {
                                MasterId = rel.MasterId,
                                RelationId = rel.RelationId,
                                RelationType = rel.RelationType,
                                SlaveId = rel.SlaveId,
                                Title = rel.Title,
                                LegalActMark = rel.LegalActMark.IsNull() ? null : new SolmerenSimilarLegalActMark()
                                {
                                    Date = rel.LegalActMark.Date,
                                    LegislativeBodyGenitive = rel.LegalActMark.LegislativeBodyGenitive,
                                    LegislativeBodyNominative = rel.LegalActMark.LegislativeBodyNominative,
                                    Title = rel.LegalActMark.Title,
                                    Number =     rel.LegalActMark.Number,
                                    Type =       rel.LegalActMark.Type
                                },
                                Publication = rel.Publication.IsNull() ? null : new SolmerenSimilarLegalActPublication()
                                {
                                    Date = rel.Publication.Date,
                                    JournalNumber = rel.Publication.JournalNumber,
                                    Position = rel.Publication.Position,
                                    Symbol = rel.Publication.Symbol,
                                    Year = rel.Publication.Year
                                }
                            };
                            act.Relations.Add(relation);
                        }
                    }
                    result.Add(act);
                }
            }
            return result;
        }

        /// <summary>
        /// A null metadata object leaves the tree and treeView.Tag untouched. Otherwise the old
        /// nodes are dropped and the whole tree is rebuilt from the object stored in Tag.
        /// </summary>
        private void PopulateTree(SolmerenLegalBasis metadata)
        {
            if (metadata.IsNotNull())
            {
                this.treeView.Nodes.Clear();
                // Storing the metadata here is what later lets SaveToZipx and the rebuild button
                // use the legal basis currently on screen.
                this.treeView.Tag = metadata;

                var akty = metadata.LegalBasisActsTree;
                if (akty.IsNotNull())
                {
                    foreach (var akt in akty)
                    {
                        // A null parent makes CreateNode add the act as a root node of the tree.
                        TreeNode pNode = null;
                        var aNode = this.CreateNode(akt.Title, pNode);
                        // Each node's Tag holds its model object. The double-click handler and the
                        // ancestor lookups pick their behaviour from the type found there.
                        aNode.Tag = akt;
                        foreach (var unit in akt)
                        {
                            this.AddArtNode(aNode, unit);
                        }
                    }
                    
                    
                }
                // Together with the BeforeCollapse handler, this keeps the tree fully expanded at
                // all times.
                this.treeView.ExpandAll();
            }
        }

        /// <summary>
        /// Adds a node for the unit under node, then the package nodes of that unit, then its
        /// sub-units recursively. Package nodes therefore appear above the nested units of the same
        /// parent.
        /// </summary>
        private void AddArtNode(TreeNode node, SolmerenLegalBasisUnit art)
        {
            string txt = art.Display;
            var child = this.CreateNode(txt, node);
            child.Tag = art;

            if (art.Package.IsNotNull())
            {
                var c1 = this.CreateNode($"{AP} - {art.Package.TotalCount}", child);
                c1.Tag = art.Package;
            }
            if (art.DecisionPackage.IsNotNull())
            {
                var c2 = this.CreateNode($"{RN} - {art.DecisionPackage.TotalCount}", child);
                c2.Tag = art.DecisionPackage;
            }

            // A SolmerenLegalBasisUnit is itself the collection of its sub-units, which is why it
            // can be enumerated directly here.
            if (art.Count > 0)
            {
                foreach (var childUnit in art)
                {
                    this.AddArtNode(child, childUnit);
                }
            }
        }
        /// <summary>
        /// Adds to the tree's root when there is no parent. Otherwise it adds under the parent, and
        /// it returns the new node so the caller can set its Tag.
        /// </summary>
        private TreeNode CreateNode(string text, TreeNode parentNode)
        {
            if (parentNode.IsNull())
            {
                return this.treeView.Nodes.Add(text);
            }
            return parentNode.Nodes.Add(text);
        }
        /// <summary>
        /// Nothing happens unless the directory and path are set, the file exists and a controller
        /// can be created for the directory. A package without SolmerenLegalBasis leaves the
        /// current tree as it is.
        /// </summary>
        public void LoadFromZipx()
        {
            if (this.LegislatorDirectory.IsNotNullOrEmpty() 
                && this.ZipxFilePath.IsNotNullOrEmpty()
                && File.Exists(this.ZipxFilePath) 
                && ControllerFactory.GetController(this.LegislatorDirectory).IsNotNull())
            {
                using (var package = ZipxFileController.Open(this.ZipxFilePath))
                {
                    var metadata = package.GetConfigFile<ExternalRelations>();
                    PopulateTree(metadata.SolmerenLegalBasis);
                }
            }
        }
        /// <summary>
        /// Only the SolmerenLegalBasis part of the package's ExternalRelations config is replaced.
        /// The rest of the config read from the file is written back as it was. Nothing is saved
        /// while the tree holds no legal basis or the file is missing.
        /// </summary>
        public void SaveToZipx()
        {
            var metadata = this.treeView.Tag as SolmerenLegalBasis;
            if (metadata != null && this.ZipxFilePath.IsNotNullOrEmpty() && File.Exists(this.ZipxFilePath))
            {
                using (var package = ZipxFileController.Open(this.ZipxFilePath))
                {
                  
                    var currentMetadata = package.GetConfigFile<ExternalRelations>();
                    currentMetadata.SolmerenLegalBasis = metadata;
                    package.SaveConfig(currentMetadata, true);
                }
            }
        }
        /// <summary>
        /// Only the Return key starts a search, and each press launches a new process.
        /// </summary>
        private void txtSearch_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                this.SearchInBelteto();
            }
        }
        /// <summary>
        /// Passes the search text to the external executable through a JSON file, not on the
        /// command line. If the executable is not in LegislatorDirectory, the user gets a warning
        /// that includes the full path that was checked.
        /// </summary>
        private void SearchInBelteto()
        {
            var pathBelteto = Path.Combine(LegislatorDirectory, "BELTETO.Meltaza.exe");
            if (File.Exists(pathBelteto))
            {
                // The text is wrapped in a single-item holder before serialization, so the JSON
                // carries it as Item. An empty search box is sent as it is.
                var args = new a<string>(this.txtSearch.Text);

                // A new id per call gives each launch its own file in the temp folder, so launches
                // that run at the same time do not overwrite each other's arguments.
                string tempFile = Path.Combine(Path.GetTempPath(), CommonSharedStringExtensions.GenerateId(string.Empty) + ".json");
                var argstr = LegislatorController.CreateController(this.LegislatorDirectory).SerializeObject(args);
                argstr.Save(tempFile);
                // The path is quoted so that a temp folder containing spaces still reaches the
                // process as a single argument.
                Process.Start(pathBelteto, $"\"{tempFile}\"");
            }
            else
            {
                MessageBox.Show($"W katalogu programu Legislator nie znaleziono aplikacji BELTETO.Meltaza!\r\n{pathBelteto}", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Single-value holder serialized as the argument file for a search. Its constructor sets
        /// Item.
        /// </summary>
        class a<t>
        {
            public a(t t)
            {
                Item = t;
            }
            public t Item { get; set; }
        }
        /// <summary>
        /// Three-value holder serialized when an act node is double-clicked: journal year, position
        /// and the display prompt of the journal type.
        /// </summary>
        class b<t1, t2, t3>
        {
            public b(t1 item1, t2 item2, t3 item3)
            {
                Item1 = item1;
                Item2 = item2;
                Item3 = item3;
            }
            public t1 Item1 { get; set; }
            public t2 Item2 { get; set; }
            public t3 Item3 { get; set; }
        }

        /// <summary>
        /// Four-value holder serialized when a unit node is double-clicked: journal year, position,
        /// the unit's UnitValue and the display prompt of the journal type.
        /// </summary>
        class d<t1, t2, t3, t4>
        {
            public d(t1 item1, t2 item2, t3 item3, t4 item4)
            {
                Item1 = item1;
                Item2 = item2;
                Item3 = item3;
                Item4 = item4;
            }
            public t1 Item1 { get; set; }
            public t2 Item2 { get; set; }
            public t3 Item3 { get; set; }
            public t4 Item4 { get; set; }
        }


        


        /// <summary>
        /// Cancelling every collapse keeps all nodes visible after the ExpandAll done in
        /// PopulateTree.
        /// </summary>
        private void treeView_BeforeCollapse(object sender, TreeViewCancelEventArgs e)
        {
            e.Cancel = true;
        }

        /// <summary>
        /// Chooses what to do by the type in the clicked node's Tag. An act opens by its journal
        /// year and position, a unit also sends its UnitValue, and a package node opens the
        /// similar-acts dialog inside the host. Nodes of other types do nothing.
        /// </summary>
        private void treeView_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // The executable is checked for every double-click, so a missing file blocks the
            // similar-acts dialog too, even though that branch does not start it.
            var pathBelteto = Path.Combine(LegislatorDirectory, "BELTETO.Meltaza.exe");
            if (File.Exists(pathBelteto))
            {
                if (e.Node.IsNotNull())
                {
                    if (e.Node.Tag is SolmerenLegalBasisAct)
                    {
                        var data = e.Node.Tag as SolmerenLegalBasisAct;
                        if (data.IsNotNull() && data.ExternalActInfo.IsNotNull() && data.ExternalActInfo.Journal.IsNotNull())
                        {
                            // Acts without external info or a journal are ignored, because year
                            // and position come only from the journal.
                            var args = new b<int, int, string>(data.ExternalActInfo.Journal.Year, data.ExternalActInfo.Journal.Position, data.ExternalActInfo.Journal.Type.GetDisplayPrompt());
                            string tempFile = Path.Combine(Path.GetTempPath(), CommonSharedStringExtensions.GenerateId(string.Empty) + ".json");
                            var argstr = LegislatorController.CreateController(this.LegislatorDirectory).SerializeObject(args);
                            argstr.Save(tempFile);
                            Process.Start(pathBelteto, $"\"{tempFile}\"");
                        }
                    } 
                    else if (e.Node.Tag is SolmerenLegalBasisUnit)
                    {
                        // The journal data belongs to the act, so it is taken from the nearest act
                        // ancestor, while UnitValue comes from the clicked unit.
                        var act = GetMeltazaRelation(e.Node);
                        var art = e.Node.Tag as SolmerenLegalBasisUnit;
                        if (art.IsNotNull() && act.IsNotNull() && act.ExternalActInfo.IsNotNull() && act.ExternalActInfo.Journal.IsNotNull())
                        {
                            var args = new d<int, int, string, string>(act.ExternalActInfo.Journal.Year, act.ExternalActInfo.Journal.Position, art.UnitValue, act.ExternalActInfo.Journal.Type.GetDisplayPrompt());
                            string tempFile = Path.Combine(Path.GetTempPath(), CommonSharedStringExtensions.GenerateId(string.Empty) + ".json");
                            var argstr = LegislatorController.CreateController(this.LegislatorDirectory).SerializeObject(args);
                            argstr.Save(tempFile);
                            Process.Start(pathBelteto, $"\"{tempFile}\"");
                        }
                    }
                    else 
                    if (e.Node.Tag is SolmerenSimilarLegalActUnit)
                    {
                        // The controller may still be missing if recognition has not run yet, so
                        // it is created here in the same way.
                        if (this.legislatorApiController.IsNull())
                        {
                            this.legislatorApiController = ControllerFactory.GetController(this.LegislatorDirectory);
                        }
                        var act = GetMeltazaRelation(e.Node);
                        // For a package node this walks up to the unit the package was attached
                        // to, because the package node itself does not hold a unit.
                        var art = GetMeltazaRelationArticle(e.Node);
                        var package = e.Node.Tag as SolmerenSimilarLegalActUnit;
                        this.legislatorApiController.ShowSimilarLegalActsDialog(act, art, package);
                    }
                }
            }
            else
            {
                MessageBox.Show($"W katalogu programu Legislator nie znaleziono aplikacji BELTETO.Meltaza!", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

        }
        /// <summary>
        /// Returns the unit on this node or on the nearest ancestor that has one, starting with the
        /// node itself. It returns null if no node up to the root holds a unit.
        /// </summary>
        private SolmerenLegalBasisUnit GetMeltazaRelationArticle(TreeNode node)
        {
            if (node.IsNotNull())
            {
                if (node.Tag is SolmerenLegalBasisUnit)
                    return node.Tag as SolmerenLegalBasisUnit;

                if (node.Parent.IsNotNull())
                    return GetMeltazaRelationArticle(node.Parent);
            }
            return null;
        }
        /// <summary>
        /// Walks up past any number of nested unit and package nodes to the act that heads the
        /// branch. It returns null if no ancestor holds an act.
        /// </summary>
        private SolmerenLegalBasisAct GetMeltazaRelation(TreeNode node)
        {
            if (node.IsNotNull())
            {
                if (node.Tag is SolmerenLegalBasisAct)
                    return node.Tag as SolmerenLegalBasisAct;

                if (node.Parent.IsNotNull())
                    return GetMeltazaRelation(node.Parent);
            }
            return null;
        }
        /// <summary>
        /// Same action as pressing Return in the search box: it launches the executable with the
        /// current search text.
        /// </summary>
        private void btnRunBeltetoMeltaza_Click(object sender, EventArgs e)
        {
            this.SearchInBelteto();
        }
    }
}

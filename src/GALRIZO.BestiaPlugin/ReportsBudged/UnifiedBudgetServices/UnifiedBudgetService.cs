/*
 * Merges an amending planning document into a source planning document in place. Each amendment is
 * kept as change entries on the matching source positions, and original values are not
 * overwritten. UnifyBudget validates both documents, registers the amending header in the source's
 * Changes.Documents, creates any source attachments the amendment needs, and then runs the
 * matching UnifyAttachment overload for each attachment. Changes are stacked in order of the
 * registered documents' effective dates, using GetDocumentChangesConstIdsOrderByEffectiveDate and
 * GetFinalPositionChange. CreateUnifySummaryAttachments reads the state UnifyBudget leaves in
 * SourceDocument to build grouped income and expense summaries, so it must be called after
 * UnifyBudget.
 */
using GALRIZO.BestiaPlugin.Enums;
using GALRIZO.BestiaPlugin.Forms.Budged;
using GALRIZO.BestiaPlugin.Model.UnifiedBudged;
using GALRIZO.BestiaPlugin.ReportsBudged.UnifiedBudgetServices;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace GALRIZO.BestiaPlugin.ReportsBudged.UnifiedBudgetServices
{
    /// <summary>
    /// One instance carries state from UnifyBudget to CreateUnifySummaryAttachments through its two
    /// document properties. It holds no other fields.
    /// </summary>
    public class UnifiedBudgetService : IUnifiedBudgetService, IDisposable
    {
        /// <summary>
        /// This is the document that every merge mutates and that UnifyBudget returns. Only the
        /// UnifyBudget overload that takes documents assigns it. The summary methods read it and
        /// fail with a null reference if UnifyBudget has not run first.
        /// </summary>
        public PlanningDocument SourceDocument { get; private set; }
        /// <summary>
        /// Supplies the ConstId stamped on every change entry created during a merge, and the
        /// header registered in the source's Changes.
        /// </summary>
        public PlanningDocument AmendingDocument { get; private set; }

        /// <summary>
        /// Sets nothing; both document properties stay null until UnifyBudget assigns them.
        /// </summary>
        public UnifiedBudgetService()
        {
        }

        //AMENDING HEADER WILL BE ADDED TO SOURCE DOCUMENT
        public PlanningDocument UnifyBudget(string sourceDocumentPath, string amendingDocumentPath)
        {
            // Both paths are checked before either file is loaded, so a missing amending file is
            // reported without the source file being parsed.
            if (!File.Exists(sourceDocumentPath))
                throw new FileNotFoundException("Nie znaleziono pliku dokumentu źródłowego!", sourceDocumentPath);

            if (!File.Exists(amendingDocumentPath))
                throw new FileNotFoundException("Nie znaleziono pliku dokumentu zmieniającego!", amendingDocumentPath);

            var source = PlanningDocument.LoadFile(sourceDocumentPath);
            var amending = PlanningDocument.LoadFile(amendingDocumentPath);

            // The loaded documents go through the in-memory overload, so the returned instance is
            // the freshly loaded source document after mutation.
            return UnifyBudget(source, amending);
        }

        //AMENDING HEADER WILL BE ADDED TO SOURCE DOCUMENT
        public PlanningDocument UnifyBudget(PlanningDocument sourceDocument, PlanningDocument amendingDocument)
        {
            // The properties are assigned before the remaining checks run, so after a call that
            // throws below they may already refer to the new arguments.
            SourceDocument = sourceDocument ?? throw new NullReferenceException("Nie przekazano instancji dokumentu źródłowego!");
            AmendingDocument = amendingDocument ?? throw new NullReferenceException("Nie przekazano instancji dokumentu zmieniającego!");

            if (AmendingDocument.Document == null)
                throw new NullReferenceException("Nie przekazano instancji dokumentu zmieniającego!");

            // The amending attachments container must exist because CreateMissingAttachments and
            // every UnifyAttachment call read its properties.
            if (AmendingDocument.Document.Attachments == null)
                throw new NullReferenceException("W dokumencie zmieniającym nie ma żadnych załączników!");       

            //Check if documents are similar
            if (!CheckDocuments())
                throw new Exception("Wskazana zmiana nie dotyczy aktu źródłowego!");

            //module add document header to changes if not exists
            AppendAmendingHeader();

            // This must come before the UnifyAttachment calls, which call Find on source
            // attachments, so a source attachment has to exist wherever the amending side has one.
            // It also comes after AppendAmendingHeader, which has already registered the amending
            // ConstId. That lets GetFinalPositionChange recognise the change entries about to be
            // added.
            CreateMissingAttachments(sourceDocument, amendingDocument);

            // Each call uses the overload picked by the compile-time type of the attachment
            // property. A null amending attachment, or one with null Positions, leaves the source
            // attachment unchanged.
            UnifyAttachment(SourceDocument.Document.Attachments.Gainings, AmendingDocument.Document.Attachments.Gainings);
            UnifyAttachment(SourceDocument.Document.Attachments.Expenses, AmendingDocument.Document.Attachments.Expenses);
            UnifyAttachment(SourceDocument.Document.Attachments.Revenues, AmendingDocument.Document.Attachments.Revenues);
            UnifyAttachment(SourceDocument.Document.Attachments.Expenditures, AmendingDocument.Document.Attachments.Expenditures);

            UnifyAttachment(SourceDocument.Document.Attachments.WPI, AmendingDocument.Document.Attachments.WPI);

            UnifyAttachment(SourceDocument.Document.Attachments.GainingsFinancialPlanForCommissionedTasks, AmendingDocument.Document.Attachments.GainingsFinancialPlanForCommissionedTasks);
            UnifyAttachment(SourceDocument.Document.Attachments.ExpensesFinancialPlanForCommissionedTasks, AmendingDocument.Document.Attachments.ExpensesFinancialPlanForCommissionedTasks);

            UnifyAttachment(SourceDocument.Document.Attachments.DebtForecast, AmendingDocument.Document.Attachments.DebtForecast);

            UnifyAttachment(SourceDocument.Document.Attachments.EUExpenses, AmendingDocument.Document.Attachments.EUExpenses);

            UnifyAttachment(SourceDocument.Document.Attachments.InvestmentExpenses, AmendingDocument.Document.Attachments.InvestmentExpenses);

            // The instance passed in as the source is returned, now carrying the registered
            // header, any inserted positions and the appended change entries.
            return SourceDocument;
        }

        /// <summary>
        /// For each attachment present in the amending document but missing from the source, the
        /// source gets an empty one. Existing source attachments are left as they are. Positions
        /// start as empty arrays rather than null because UnifyAttachment converts source.Positions
        /// to a list when it inserts new positions.
        /// </summary>
        private void CreateMissingAttachments(PlanningDocument sourceDocument, PlanningDocument amendingDocument)
        {
            //Check and create all needed attachments
            if (amendingDocument.Document.Attachments.Gainings.IsNotNull() && sourceDocument.Document.Attachments.Gainings.IsNull())
                sourceDocument.Document.Attachments.Gainings = new GainingsAttachment()
                {
                    Positions = new List<Position>().ToArray()
                };
            if (amendingDocument.Document.Attachments.Expenses.IsNotNull() && sourceDocument.Document.Attachments.Expenses.IsNull())
                sourceDocument.Document.Attachments.Expenses = new ExpensesAttachment()
                {
                    Positions = new List<Position>().ToArray()
                };
            if (amendingDocument.Document.Attachments.Revenues.IsNotNull() && sourceDocument.Document.Attachments.Revenues.IsNull())
                sourceDocument.Document.Attachments.Revenues = new RevenuesAttachment()
                {
                    Positions = new List<Position>().ToArray()
                };
            if (amendingDocument.Document.Attachments.Expenditures.IsNotNull() && sourceDocument.Document.Attachments.Expenditures.IsNull())
                sourceDocument.Document.Attachments.Expenditures = new Expenditures()
                {
                    Positions = new List<Position>().ToArray()
                };
            if (amendingDocument.Document.Attachments.WPI.IsNotNull() && sourceDocument.Document.Attachments.WPI.IsNull())
                sourceDocument.Document.Attachments.WPI = new WPIAttachment()
                {
                    Positions = new List<PositionWithDivisions>().ToArray()
                };
            if (amendingDocument.Document.Attachments.GainingsFinancialPlanForCommissionedTasks.IsNotNull() && sourceDocument.Document.Attachments.GainingsFinancialPlanForCommissionedTasks.IsNull())
                sourceDocument.Document.Attachments.GainingsFinancialPlanForCommissionedTasks = new GainingsFinancialPlanForCommissionedTasksAttachment()
                {
                    Positions = new List<Position>().ToArray()
                };
            if (amendingDocument.Document.Attachments.ExpensesFinancialPlanForCommissionedTasks.IsNotNull() && sourceDocument.Document.Attachments.ExpensesFinancialPlanForCommissionedTasks.IsNull())
                sourceDocument.Document.Attachments.ExpensesFinancialPlanForCommissionedTasks = new ExpensesFinancialPlanForCommissionedTasksAttachment()
                {
                    Positions = new List<Position>().ToArray()
                };
            // The debt forecast is created without Positions or Specifications being set, unlike
            // the other attachments here.
            if (amendingDocument.Document.Attachments.DebtForecast.IsNotNull() && sourceDocument.Document.Attachments.DebtForecast.IsNull())
                sourceDocument.Document.Attachments.DebtForecast = new DebtForecastAttachment();
            if (amendingDocument.Document.Attachments.EUExpenses.IsNotNull() && sourceDocument.Document.Attachments.EUExpenses.IsNull())
                sourceDocument.Document.Attachments.EUExpenses = new EUExpenses()
                {
                    Positions = new List<PositionWithDivisions>().ToArray()
                };
            if (amendingDocument.Document.Attachments.InvestmentExpenses.IsNotNull() && sourceDocument.Document.Attachments.InvestmentExpenses.IsNull())
                sourceDocument.Document.Attachments.InvestmentExpenses = new InvestmentExpensesAttachment()
                {
                    Positions = new List<Position>().ToArray()
                };

        }

        //Actions Creator
        public void CreateUnifySummaryAttachments(ActionCreateUnifiedBudgetFromScratchWizardFormResultType actionType = ActionCreateUnifiedBudgetFromScratchWizardFormResultType.Last)
        {
            // Both summaries are rebuilt with clear: true from the current state of
            // SourceDocument. Changes must already exist, which AppendAmendingHeader guarantees
            // after a UnifyBudget call.
            CreateUnifySummaryAttachment(SourceDocument.Document.Attachments.Gainings, "Dochody", clear: true, actionType);
            CreateUnifySummaryAttachment(SourceDocument.Document.Attachments.Expenses, "Wydatki", clear: true, actionType);
        }

        /// <summary>
        /// Builds grouped summary entries for one source attachment in
        /// SourceDocument.Document.Changes. Each position's base value is added to ValueBefore and
        /// ValueAfter. Its recorded changes are then split between the net change (Value) and the
        /// baseline, depending on actionType.
        /// </summary>
        private void CreateUnifySummaryAttachment(Attachment a, string attachmentName = "Dochody", bool clear = true, ActionCreateUnifiedBudgetFromScratchWizardFormResultType actionType = ActionCreateUnifiedBudgetFromScratchWizardFormResultType.Last)
        {
            //CREATE LAST DOCUMENT CHANGE CONST ID
            var lastChangeConstId = GetDocumentChangesConstIdsOrderByEffectiveDate().FirstOrDefault();

            if (a.IsNotNull())
            {
                DocumentChangeAttachment source = null;
                List<DocumentChangeGroupedPosition> results = new List<DocumentChangeGroupedPosition>();

                //Choose summary list by attachmentname
                switch (attachmentName)
                {
                    // Only "Dochody" and "Wydatki" select a summary list. The same name is later
                    // turned into the AttachmentType of new summary entries via GetEnumByName.
                    case "Dochody": 
                        //Clear all old values
                        if (clear)
                            SourceDocument.Document.Changes.GainingsSummaryPositions = new DocumentChangeAttachmentGainings();

                        source = SourceDocument.Document.Changes.GainingsSummaryPositions;
                        break;
                    case "Wydatki":
                        //Clear all old values
                        if (clear)
                            SourceDocument.Document.Changes.ExpensesSummaryPositions = new DocumentChangeAttachmentExpenses();

                        source = SourceDocument.Document.Changes.ExpensesSummaryPositions;
                        break;
                    default:
                        break;
                }


                //Create groped positions
                foreach (var position in a.Positions)
                {
                    // Changes.Find looks up an existing summary entry for this position and
                    // attachment name. Source positions it maps to the same entry are therefore
                    // accumulated into one summary.
                    var summaryPosition = SourceDocument.Document.Changes.Find(position, attachmentName);

                    // A new summary starts with the position's base value as both before and
                    // after, and a zero net change. Changes are added in the loop below.
                    if (summaryPosition.IsNull())
                    {
                        //Create new summary position
                        summaryPosition = new DocumentChangeGroupedPosition()
                        {
                            BudgetYear = SourceDocument.Document.Header.BudgedYear.IntValue,
                            AttachmentType = attachmentName.GetEnumByName<AttachmentType>(),
                            Chapter = position.Chapter,
                            Group = position.Group,
                            Kind = position.Kind,
                            Paragraph = position.Paragraph,
                            ParagraphExtension = position.ParagraphExtension,
                            Section = position.Section,
                            Value = new CurrencyElement(0),
                            ValueAfter = position.Value,
                            ValueBefore = position.Value,
                            TaskName = position.TaskName
                        };

                        source.Add(summaryPosition);
                    }
                    else
                    {
                        // Positions grouped into one summary add up their base values. For
                        // example, positions of 100 and 50 give ValueBefore and ValueAfter of 150.
                        summaryPosition.ValueBefore += position.Value;
                        summaryPosition.ValueAfter += position.Value;
                    }

                    //Check current position changes and if summary value is equals to acturelly position value
                    if (position.Changes.IsNotNull() && position.Changes.Positions.IsNotNull())
                    {
                        foreach (var change in position.Changes.Positions)
                        {
                            // With Last, only the change from the latest-effective document counts
                            // as net change and marks the summary as modified. For example, base
                            // 100, an older change of +20 and a latest change of +5 give
                            // ValueBefore 120, Value 5 and ValueAfter 125.
                            if (actionType == ActionCreateUnifiedBudgetFromScratchWizardFormResultType.Last && change.ConstId.Equals(lastChangeConstId))
                            {
                                summaryPosition.Value += change.Value;
                                summaryPosition.ValueAfter += change.Value;
                                summaryPosition.ModifiedByLastAmendingDocument = true;
                            }
                            else if (actionType != ActionCreateUnifiedBudgetFromScratchWizardFormResultType.Last)
                            {
                                summaryPosition.Value += change.Value;
                                summaryPosition.ValueAfter += change.Value;
                            }
                            else
                            {
                                // Under Last, an older change is folded into the starting point:
                                // ValueBefore and ValueAfter both move while Value does not.
                                summaryPosition.ValueBefore += change.Value;
                                summaryPosition.ValueAfter += change.Value;
                            }

                        }
                    }
                }
            }
        }

        //Puts header of amending document to source dollection Changes.Documents
        private void AppendAmendingHeader()
        {
            // Rejects an amending document whose ConstId is already registered, so each amendment
            // is merged at most once. A source with no Changes or an empty Documents list passes
            // this check.
            if (SourceDocument.Document.Changes.IsNotNull() &&
                SourceDocument.Document.Changes.Documents.IsNotNull() &&
                SourceDocument.Document.Changes.Documents.Length > 0 &&
                SourceDocument.Document.Changes.Documents.Where(x => x.ConstId.Equals(AmendingDocument.Document.ConstId)).Count() > 0)
                throw new Exception("Zmiany z tego dokumentu zostały już dodane!");


            // Changes is created on demand so that a source that has never been amended can
            // receive its first entry.
            if (SourceDocument.Document.Changes == null)
                SourceDocument.Document.Changes = new DocumentChanges();

            // Registers the amending document's identity and header. That header's EffectiveDate
            // later decides which change counts as latest for every position.
            var docChange = new DocumentChange()
            {
                ConstId = AmendingDocument.Document.ConstId,
                Header = AmendingDocument.Document.Header,
                Id = AmendingDocument.Document.Id,
                Version = AmendingDocument.Document.Version
            };

            SourceDocument.Document.Changes.Add(docChange);
        }

        /// <summary>
        /// The documents match only when both the budget year and the unit compare equal through
        /// their own Equals implementations.
        /// </summary>
        private bool CheckDocuments()
        {
            return SourceDocument.Document.Header.BudgedYear.Equals(AmendingDocument.Document.Header.BudgedYear) &&
                   SourceDocument.Document.Header.Unit.Equals(AmendingDocument.Document.Header.Unit);
        }

        /// <summary>
        /// Applies each amending position as a delta to the matching source position. It appends a
        /// PositionChange stamped with the amending ConstId and refreshes the position's Final*
        /// totals. A position missing from the source is inserted with a zero base value and the
        /// amendment as its only change.
        /// </summary>
        private void UnifyAttachment(Attachment source, Attachment amending)
        {
            //Check if amending and source docs not null
            if (amending.IsNotNull() && amending.Positions.IsNotNull())
            {
                //Foregin all position
                foreach (var position in amending.Positions)
                {
                    // beforeValue is the source base value and beforeChangeValue is the value the
                    // amendment applies to. afterValue is the result, and wholeValue is the
                    // cumulative delta of all amendments to this position.
                    var beforeValue = new CurrencyElement(0);
                    var beforeChangeValue = new CurrencyElement(0);
                    var afterValue = new CurrencyElement(0);
                    var wholeValue = new CurrencyElement(0);
                    var lastConstId = string.Empty;

                    // A fresh Id lets the check after the lookup tell whether the latest-effective
                    // change is the one added in this pass.
                    string amendingPositionId = CommonSharedStringExtensions.GenerateId();

                    //Find position in source doc
                    var sourcePosition = source.Find(position);
                    
                    //If position exists in source attachment
                    if (sourcePosition.IsNotNull())
                    {
                        beforeValue = sourcePosition.Value;

                        //Create changes
                        if (sourcePosition.Changes == null)
                        {
                            // First amendment of this position: its delta is the whole change, and
                            // it applies on the base value.
                            sourcePosition.Changes = new PositionChanges();
                            wholeValue = position.Value;
                            beforeChangeValue = sourcePosition.Value;
                        }
                        else
                        {
                            // A later amendment adds its delta to the cumulative total and applies
                            // on the previous final value. Example: base 100, earlier +20
                            // (FinalValue 20, FinalValueAfter 120), now +5 gives wholeValue 25,
                            // beforeChangeValue 120 and afterValue 125.
                            wholeValue = new CurrencyElement(sourcePosition.Changes.FinalValue + position.Value.DecimalValue);
                            beforeChangeValue = new CurrencyElement(sourcePosition.Changes.FinalValueAfter);
                        }
                        //Update now afterValue
                        afterValue = beforeChangeValue + position.Value;

                        //Add amening value to changes
                        var amendingChange = new PositionChange()
                        {
                            ConstId = AmendingDocument.Document.ConstId,
                            Value = position.Value,
                            ValueBefore = beforeChangeValue,
                            ValueAfter = afterValue,
                            Id = amendingPositionId,
                            Kind = position.Kind,
                            TaskName = position.TaskName,
                            TaskSymbol = position.TaskSymbol
                        };

                        //Create positions OR add position change value
                        List<PositionChange> collectionTmp = new List<PositionChange>();
                        // Existing entries are copied into a new array with the new change
                        // appended last, so their order is kept and a null Positions is treated as
                        // empty.
                        if (sourcePosition.Changes.Positions.IsNotNull())
                            collectionTmp.AddRange(sourcePosition.Changes.Positions);
                        collectionTmp.Add(amendingChange);
                        sourcePosition.Changes.Positions = collectionTmp.ToArray();
                    }
                    else
                    {
                        //New position - lack of source
                        afterValue = position.Value;
                        // Nothing precedes the amendment of a new position. beforeValue and
                        // beforeChangeValue stay 0, so the inserted position's Value is 0, and
                        // afterValue and wholeValue both equal the delta.
                        wholeValue = position.Value;

                        //Add amending value to changes
                        var amendingChange = new PositionChange()
                        {
                            ConstId = AmendingDocument.Document.ConstId,
                            Value = position.Value,
                            ValueBefore = beforeChangeValue,
                            ValueAfter = afterValue,
                            Id = amendingPositionId,
                            Kind = position.Kind,
                            TaskName = position.TaskName,
                            TaskSymbol = position.TaskSymbol
                        };

                        //Adding position
                        sourcePosition = new Position()
                        {
                            BudgetYear = SourceDocument.Document.Header.BudgedYear.IntValue,
                            AttachmentType = amending.ToString().GetEnumByName<AttachmentType>(),
                            BudgetPart = position.BudgetPart,
                            Chapter = position.Chapter,
                            Group = position.Group,
                            Kind = position.Kind,
                            Paragraph = position.Paragraph,
                            ParagraphExtension = position.ParagraphExtension,
                            Section = position.Section,
                            TaskName = position.TaskName,
                            TaskSymbol = position.TaskSymbol,
                            UnitId = position.UnitId,
                            UnitSymbol = position.UnitSymbol,
                            Value = beforeChangeValue,
                            Changes = new PositionChanges()
                        };
                        // The new position starts with exactly one change entry, the amendment
                        // itself.
                        sourcePosition.Changes.Positions = new PositionChange[] { amendingChange };
                        // The new position goes to the index FindSimilarIndex returns, or to the
                        // front when it returns -1, rather than being appended at the end.
                        var similarIndex = source.FindSimilarIndex(position);
                        List<Position> srcTmpList = source.Positions.ToList();
                        if (similarIndex != -1)
                        {
                            srcTmpList.Insert(similarIndex, sourcePosition);
                        } else
                        {
                            //For other OR not found -> on start
                            srcTmpList.Insert(0, sourcePosition);
                        }
                        source.Positions = srcTmpList.ToArray();
                    }

                    //Get last const id
                    if (sourcePosition.Changes.Positions.IsNotNull())
                    {
                        // Picks the change belonging to the latest-effective registered document,
                        // not the one appended last, since documents may be merged out of
                        // effective-date order.
                        var final = GetFinalPositionChange(sourcePosition.Changes);
                        // A null result means no entry carries a registered ConstId, and
                        // LastConstId then falls back to the amending document.
                        if (final.IsNotNull())
                        {
                            // If the latest-effective change is the one just added, the computed
                            // values stand. Otherwise a document with a later effective date
                            // already changed this position, so afterValue becomes that change's
                            // ValueAfter plus this delta, and LastConstId names that document. For
                            // example, ValueAfter 125 and a delta of +20 give 145.
                            if (final.Id.Equals(amendingPositionId))
                                lastConstId = final.ConstId;
                            else
                            {
                                //Reverse calculations from amending value
                                //After
                                beforeChangeValue = final.ValueAfter;
                                //Move next changes forward
                                afterValue = final.ValueAfter + position.Value;
                                //Const Id
                                lastConstId = final.ConstId;
                            }
                        }
                        else
                            lastConstId = AmendingDocument.Document.ConstId; 
                    }

                    // These fields are rewritten on every amendment. FinalValue is the cumulative
                    // delta, and FinalValueBefore is the base value (0 for an inserted position).
                    // FinalValueAfter is the value after this merge, which the next amendment
                    // reads as its starting point.
                    sourcePosition.Changes.FinalValue = wholeValue.DecimalValue;
                    sourcePosition.Changes.FinalValueBefore = beforeValue.DecimalValue;
                    sourcePosition.Changes.FinalValueAfter = afterValue.DecimalValue;
                    sourcePosition.Changes.LastConstId = lastConstId;
                    
                }
            }
        }

        /// <summary>
        /// Handles attachments with divisions. Only positions already present in the source change;
        /// amending positions without a match are skipped. Change entries here have no Id, and
        /// LastConstId is not set.
        /// </summary>
        private void UnifyAttachment(AttachmentWithDivision source, AttachmentWithDivision amending)
        {
            //Check if amending and source docs not null
            if (amending.IsNotNull() && amending.Positions.IsNotNull())
            {
                //Foregin all position
                foreach (var position in amending.Positions)
                {
                    //Find position in source doc
                    var sourcePosition = source.Find(position);

                    //If position exists in source attachment
                    if (sourcePosition.IsNotNull())
                    {
                        // These defaults apply when the position has no prior change entries: the
                        // amendment builds on the base value.
                        var beforeValue = sourcePosition.Value;
                        var afterValue = (sourcePosition.Value + position.Value);

                        if (sourcePosition.Changes.IsNull())
                            sourcePosition.Changes = new PositionChanges();

                        if (sourcePosition.Changes.Positions.IsNotNull())
                        {
                            // The latest-effective prior change is looked up before the new entry
                            // is appended, so the amendment stacks on that change's ValueAfter.
                            // For example, a ValueAfter of 130 and a delta of -10 give before 130
                            // and after 120.
                            var finalChange = GetFinalPositionChange(sourcePosition.Changes);
                            if (finalChange.IsNotNull())
                            {
                                beforeValue = finalChange.ValueAfter;
                                afterValue = finalChange.ValueAfter + position.Value;
                            }
                        }

                        //Add amending value to changes
                        var amendingChange = new PositionChange()
                        {
                            ConstId = AmendingDocument.Document.ConstId,
                            Value = position.Value,
                            ValueBefore = beforeValue,
                            ValueAfter = afterValue
                        };

                        //Update changes
                        sourcePosition.Changes.FinalValue = position.Value.DecimalValue;
                        // FinalValueBefore and FinalValueAfter mirror the before and after values
                        // of the change entry built above.
                        sourcePosition.Changes.FinalValueBefore = beforeValue.DecimalValue;
                        sourcePosition.Changes.FinalValueAfter = afterValue.DecimalValue;

                        //if divisions exists -> update the same informations
                        if (position.Divisions.IsNotNull() && position.Divisions.Length > 0 && sourcePosition.Divisions.IsNotNull() && sourcePosition.Divisions.Length > 0)
                        {
                            //Adding changes to divisions
                            for (int i = 0; i < position.Divisions.Length; i++)
                            {
                                //Take oryginal Amending division
                                var amendingDivision = position.Divisions[i];
                                //Search similar in source version
                                var sourceDivision = sourcePosition.Divisions.Where(x =>  x.BudgetYear.Equals(amendingDivision.BudgetYear) && x.Source.Equals(amendingDivision.Source)).FirstOrDefault();

                                // Divisions are matched on budget year and source. An amending
                                // division with no matching source division is ignored, and
                                // divisions are handled only when both positions have a non-empty
                                // array.
                                if (sourceDivision.IsNotNull())
                                {
                                    if (sourceDivision.Changes.IsNull())
                                        sourceDivision.Changes = new PositionChanges();

                                    List<PositionChange> collectionTmp = new List<PositionChange>();
                                    if (sourceDivision.Changes.Positions.IsNotNull())
                                        collectionTmp.AddRange(sourceDivision.Changes.Positions);
                                    // Each division change builds on the division's own Value, not
                                    // on earlier division changes. For example, a division of 40
                                    // and a delta of +10 give ValueBefore 40 and ValueAfter 50.
                                    collectionTmp.Add(new PositionChange()
                                    {
                                        ConstId = AmendingDocument.Document.ConstId,
                                        Value = amendingDivision.Value,
                                        ValueBefore = sourceDivision.Value, 
                                        ValueAfter = sourceDivision.Value + amendingDivision.Value
                                    });
                                    // The division's entries are copied and extended in the same
                                    // way as the position's, so earlier division changes keep
                                    // their order.
                                    sourceDivision.Changes.Positions = collectionTmp.ToArray();
                                }
                            }
                        }

                        //Add accepted value to changes
                        List<PositionChange> changesTemp = new List<PositionChange>();
                        // The position's own change is appended after its divisions are updated,
                        // keeping existing entries in order.
                        if (sourcePosition.Changes.Positions.IsNotNull())
                            changesTemp.AddRange(sourcePosition.Changes.Positions);
                        changesTemp.Add(amendingChange);
                        sourcePosition.Changes.Positions = changesTemp.ToArray();
                    }
                }
            }
        }

        /// <summary>
        /// Walks the amending specifications, then the positions inside each matching source
        /// specification. It applies the same before/after stacking as the overload for attachments
        /// with divisions.
        /// </summary>
        private void UnifyAttachment(DebtForecastAttachment source, DebtForecastAttachment amending)
        {
            if (amending.IsNotNull() && amending.Specifications.IsNotNull())
            {
                foreach (var specification in amending.Specifications)
                {
                    var sourceSpecification = source.Find(specification);

                    // Specifications without a match in the source are skipped, so nothing new is
                    // added to the source debt forecast.
                    if (sourceSpecification.IsNotNull())
                    {
                        //Foregin all position
                        foreach (var position in specification.Positions)
                        {
                            //Find position in source doc
                            var sourcePosition = sourceSpecification.Find(position);

                            // Positions without a match inside the specification are skipped as
                            // well; only existing source positions receive change entries.
                            if (sourcePosition.IsNotNull())
                            {
                                var beforeValue = sourcePosition.Value;
                                var afterValue = (sourcePosition.Value + position.Value);

                                if (sourcePosition.Changes.IsNull())
                                    sourcePosition.Changes = new PositionChanges();

                                if (sourcePosition.Changes.Positions.IsNotNull())
                                {
                                    // As with divisions, the latest-effective prior change is
                                    // found before the new entry is added, so the amendment
                                    // applies on its ValueAfter rather than on the base value.
                                    var finalChange = GetFinalPositionChange(sourcePosition.Changes);
                                    if (finalChange.IsNotNull())
                                    {
                                        beforeValue = finalChange.ValueAfter;
                                        afterValue = finalChange.ValueAfter + position.Value;
                                    }
                                }

                                //Add amending value to changes
                                var amendingChange = new PositionChange()
                                {
                                    ConstId = AmendingDocument.Document.ConstId,
                                    Value = position.Value,
                                    ValueBefore = beforeValue,
                                    ValueAfter = afterValue
                                };

                                //Update changes
                                sourcePosition.Changes.FinalValue = position.Value.DecimalValue;
                                sourcePosition.Changes.FinalValueBefore = beforeValue.DecimalValue;
                                sourcePosition.Changes.FinalValueAfter = afterValue.DecimalValue;
                                
                                // The existing change entries are copied with the new one appended
                                // last, treating a null Positions as empty.
                                List<PositionChange> changesTemp = new List<PositionChange>();
                                if (sourcePosition.Changes.Positions.IsNotNull())
                                    changesTemp.AddRange(sourcePosition.Changes.Positions);
                                changesTemp.Add(amendingChange);
                                sourcePosition.Changes.Positions = changesTemp.ToArray();
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Walks the registered ConstIds from the latest to the earliest effective date and returns
        /// the first change that carries one of them. Returns null when Positions is null or
        /// nothing matches. If several entries share a ConstId, the earliest in the array wins.
        /// </summary>
        private PositionChange GetFinalPositionChange(PositionChanges changes)
        {
            foreach (var constId in GetDocumentChangesConstIdsOrderByEffectiveDate())
            {
                if (changes.Positions.IsNotNull())
                {
                    var currentChange = changes.Positions.Where(x => x.ConstId.Equals(constId)).FirstOrDefault();
                    if (currentChange.IsNotNull())
                        return currentChange;
                }
            }
            return null;
        }

        /// <summary>
        /// Sorting descending by the header's EffectiveDate puts the latest-effective document
        /// first. OrderByDescending is stable, so documents with equal dates keep their
        /// registration order. With no registered documents an empty list is returned, so callers
        /// simply find no match.
        /// </summary>
        private List<string> GetDocumentChangesConstIdsOrderByEffectiveDate()
        {
            if (SourceDocument.Document.Changes.IsNotNull() && SourceDocument.Document.Changes.Documents.IsNotNull() && SourceDocument.Document.Changes.Documents.Length > 0)
            {
                return SourceDocument.Document.Changes.Documents.OrderByDescending(x => x.Header.EffectiveDate.DateValue)
                    .Select(x => x.ConstId).ToList();
            }
            return new List<string>();
        }

        /// <summary>
        /// Has nothing to release, since the service holds only the two document references.
        /// </summary>
        public void Dispose()
        {
        }
    }
}

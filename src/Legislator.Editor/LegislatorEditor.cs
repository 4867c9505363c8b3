/*
 * Extends the DevExpress rich edit control with tracked-change marking, character-property lookup
 * and command execution. At runtime the constructor resolves the message box, log and
 * configuration controllers through one chain. Unless the registration is a free version, it also
 * wraps the command factory and keyboard handler services. Added and deleted text is marked by
 * recoloring, underlining and striking it in the current user's color, and BeforeMarkAs and
 * AfterMarkAs bracket such marking in one history transaction. Clicks, selection changes, content
 * changes and navigation keys are all funneled into the single ContentPlaceChanged event.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Solmeren.Common.Interfeces;
using Solmeren.Zipx.Package.Properties;
using DevExpress.Office.Model;
using DevExpress.Utils.Commands;
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.API.Native;
using DevExpress.XtraRichEdit.API.Native.Implementation;
using DevExpress.XtraRichEdit.Commands;
using DevExpress.XtraRichEdit.Model;
using DevExpress.XtraRichEdit.Services;
using Legislator.Configuration.Controllers;
using Legislator.Configuration.Models;
using Legislator.DependencyInjection;
using Legislator.Editor.Services;
using Legislator.Editor.Services.Model;
using Legislator.Editor.Services.Visitors;
using Legislator.Forms.Controllers;

namespace Legislator.Editor
{
    /// <summary>
    /// Abstract, so a derived editor supplies the concrete type; UserName, GetUserColor,
    /// TrackingChanges and ZipxConf are virtual and can be overridden there.
    /// </summary>
    public abstract class LegislatorEditor : RichEditControl, ILegislatorEditor
    {
        #region fields

        /// <summary>
        /// Cached tracking-changes author name, filled lazily by UserName.
        /// </summary>
        private string userName;
        /// <summary>
        /// Cached author color; stays null until GetUserColor resolves one.
        /// </summary>
        private Color? userTrackingChangesColor;

        #endregion

        #region properties

        public event EventHandler ContentPlaceChanged;
        protected ILogFileControllerSingleton LogFileController { get; private set; }
        public IConfigFileControllerSingleton ConfigFileController { get; private set; }
        public IMessageBoxControllerSingleton MessageBoxController { get; private set; }

        public bool IsBusy { get; protected set; }
        /// <summary>
        /// Null when the configuration controller was never resolved, as in the designer, where the
        /// constructor skips controller lookup.
        /// </summary>
        public ConfigFile ConfigFile
        {
            get
            {
                if (ConfigFileController.IsNotNull())
                {
                    return ConfigFileController.ConfigFile;
                }
                return null;
            }
        }

        public virtual string UserName
        {
            // The name is looked up again while the cache is empty or still equals the
            // operating-system user name, so a name later supplied by the configuration replaces
            // it. Once a different name is cached, it is kept. Without a configuration file, the
            // operating-system user name is used.
            get
            {
                if (userName.IsNullOrEmpty() || userName.Equals(Environment.UserName))
                {
                    if (ConfigFile.IsNotNull())
                    {
                        userName = ConfigFile.EditorSettings.GetTrackingChangesUserName(false);
                    }
                    else
                    {
                        userName = Environment.UserName;
                    };
                }
                return userName;
            }
        }

        public event CancelEventHandler BeforePaste;
        public event LegislatorEditorEventHandler AfterPaste;
        /// <summary>
        /// Null when Document is not a NativeDocument.
        /// </summary>
        public SubDocument ActiveDocument
        {
            get
            {
                var doc = Document as NativeDocument;
                if (doc.IsNotNull())
                {
                    return doc.ActiveSubDocument;
                }
                return null;
            }
        }
        public event EventHandler<BoolEventArgs> TrackingChangesChanged;
        /// <summary>
        /// Maps the interface's ReadOnly onto the control's own ReadOnly property.
        /// </summary>
        bool ILegislatorEditor.ReadOnly { get => ReadOnly; set => ReadOnly = value; }

        private bool _TrackingChanges;
        public virtual bool TrackingChanges
        {
            get
            {
                return _TrackingChanges;
            }
            // TrackingChangesChanged fires only when the value actually changes, and carries the
            // new state.
            set
            {
                if (_TrackingChanges != value)
                {
                    _TrackingChanges = value;
                    if (TrackingChangesChanged.IsNotNull())
                    {
                        TrackingChangesChanged(this, new BoolEventArgs(_TrackingChanges));
                    }
                }
            }
        }

        /// <summary>
        /// Source of author colors for GetUserColor; it must be set before the first marking call,
        /// or the color lookup cannot run.
        /// </summary>
        public virtual IZipxConfiguration ZipxConf { get; set; }

        #endregion

        #region constructors
        protected LegislatorEditor()
        {
            // LicenseManager reports Runtime only outside the designer, so designer instances get
            // no controllers, no service replacement and no event wiring.
            if (LicenseManager.UsageMode == LicenseUsageMode.Runtime)
            {
                MessageBoxController = DependencyInjectionController.Instance.GetInstance<IMessageBoxControllerSingleton>();
                // The log and configuration controllers are taken from the message box controller
                // rather than resolved separately from the container.
                LogFileController = MessageBoxController.LogFileController;
                ConfigFileController = LogFileController.ConfigFileController;
                // Free-version registrations keep the stock command factory and keyboard handler.
                if (!ConfigFile.Register.IsFreeVersion)
                {
                    ReplaceRichEditCommandFactoryService();
                    ReplaceKeyboardHandlerService();
                }
                SelectionChanged += OnSelectionChanged;
                ContentChanged += OnContentChanged;
                MouseClick += OnMouseClick;
                MouseDoubleClick += OnMouseDoubleClick;
            }
            // Set in every mode, including the designer, so document measurements are in
            // centimeters.
            this.Unit = DevExpress.Office.DocumentUnit.Centimeter;
        }

        /// <summary>
        /// Runs the parameterless constructor first, so ZipxConf is assigned only after the
        /// controllers are resolved and the events are wired.
        /// </summary>
        public LegislatorEditor(IZipxConfiguration zipxConf)
            : this()
        {
            ZipxConf = zipxConf;
        }
        #endregion


        public virtual Color GetUserColor()
        {
            // The first non-null color that ZipxConf returns for the current UserName is cached
            // for the life of the control. A null result is retried on the next call, and this
            // call throws.
            if (!userTrackingChangesColor.HasValue)
            {
                userTrackingChangesColor = ZipxConf.UnitTrackingChanges.GetAuthorColor(UserName);
            }
            if (userTrackingChangesColor.HasValue)
            {
                return userTrackingChangesColor.Value;
            }
            throw new Exception("Nie można wyznaczyć koloru! Nie wywołano metody BeginUserChanges.");
        }

        #region events
        /// <summary>
        /// Raised from OnKeyUpEvent for every released key, before the navigation-key check.
        /// </summary>
        public event EventHandler<EventArgs<KeyEventArgs>> AnyKeyUp;
        #endregion

        #region ParagraphCountChanged
        public event EventHandler ParagraphCountChanged;

        protected void RaiseParagraphCountChanged(object sender, System.EventArgs e)
        {
            if (ParagraphCountChanged.IsNotNull())
            {
                ParagraphCountChanged(sender, e);
            }
        }

        #endregion

        /// <summary>
        /// Handlers may set Cancel on the passed arguments; this method only raises the event, and
        /// the caller decides what Cancel means.
        /// </summary>
        public void RaiseBeforePaste(CancelEventArgs e)
        {

            if (BeforePaste.IsNotNull())
            {
                BeforePaste(this, e);
            }

        }

        public void RaiseAfterPaste(LegislatorEditorEventArgs e)
        {

            if (AfterPaste.IsNotNull())
            {

                AfterPaste(this, e);
            }

        }

        public void RaiseContentPlaceChanged(object sender, System.EventArgs e)
        {

            if (ContentPlaceChanged.IsNotNull())
            {

                ContentPlaceChanged(sender, e);
            }

        }

        /// <summary>
        /// True between a BeforeMarkAs that opened a history transaction and the AfterMarkAs that
        /// closes it; it keeps transactions from nesting.
        /// </summary>
        private bool InHistoryTransaction;

        public void BeforeMarkAs(SubDocument subDocument = null)
        {
            // A call made while a transaction is already open does nothing.
            if (InHistoryTransaction) return;

            DevExpress.XtraRichEdit.API.Native.SubDocument subDoc;
            if (subDocument.IsNull())
            {
                // When no sub-document is given, the caret document is opened here and closed once
                // the DocumentModel has been read. AfterMarkAs does the same.
                subDoc = Document.CaretPosition.BeginUpdateDocument();
            }
            else
            {
                subDoc = subDocument;
            }

            // DocumentModel is not public on NativeSubDocument, so it is read by reflection. If it
            // is not found, no transaction starts and the flag stays false, which makes the next
            // AfterMarkAs a no-op.
            var docModel = ClassHelper.GetInternalProperty<DocumentModel>(subDoc as NativeSubDocument, "DocumentModel");
            if (docModel != null)
            {
                docModel.History.BeginTransaction();
                InHistoryTransaction = true;
            }
            if (subDocument.IsNull())
            {
                Document.CaretPosition.EndUpdateDocument(subDoc);
            }
        }

        public void AfterMarkAs(SubDocument subDocument = null)
        {
            // Does nothing unless BeforeMarkAs actually opened a transaction.
            if (!InHistoryTransaction) return;
            DevExpress.XtraRichEdit.API.Native.SubDocument subDoc;
            if (subDocument.IsNull())
            {
                subDoc = Document.CaretPosition.BeginUpdateDocument();
            }
            else
            {
                subDoc = subDocument;
            }
            var docModel = ClassHelper.GetInternalProperty<DocumentModel>(subDoc as NativeSubDocument, "DocumentModel");
            if (docModel != null)
            {
                // Ending the transaction groups every change made since BeforeMarkAs into one
                // history entry.
                docModel.History.EndTransaction();
                InHistoryTransaction = false;
            }
            if (subDocument.IsNull())
            {
                Document.CaretPosition.EndUpdateDocument(subDoc);
            }
        }

        public void MarkAsAdded(DocumentRange range, SubDocument subDocument = null)
        {
            // A null range does nothing. Otherwise the range gets the user's color as both text
            // and underline color, a single underline and no strikeout, so text previously marked
            // deleted ends up marked added.
            if(range != null)
            {
                DevExpress.XtraRichEdit.API.Native.SubDocument subDoc;
                if (subDocument.IsNull())
                {
                    subDoc = Document.CaretPosition.BeginUpdateDocument();
                }
                else
                {
                    subDoc = subDocument;
                }

                DevExpress.XtraRichEdit.API.Native.CharacterProperties cp = subDoc.BeginUpdateCharacters(range);
                cp.ForeColor = GetUserColor();
                cp.Strikeout = StrikeoutType.None;
                if (cp.Underline != UnderlineType.Single)
                {
                    cp.Underline = UnderlineType.Single;
                }

                cp.UnderlineColor = GetUserColor();
                Document.EndUpdateCharacters(cp);

                if (subDocument.IsNull())
                {
                    Document.CaretPosition.EndUpdateDocument(subDoc);
                }
            }
        }

        public void MarkAsDeleted(DocumentRange range, SubDocument subDocument = null)
        {
            // Deletion marking depends on what the text already shows, checked through its color,
            // underline and strikeout; a null range does nothing.
            if(range != null)
            {
                DevExpress.XtraRichEdit.API.Native.SubDocument subDoc;
                if (subDocument.IsNull())
                {
                    subDoc = Document.CaretPosition.BeginUpdateDocument();
                }
                else
                {
                    subDoc = subDocument;
                }

                DevExpress.XtraRichEdit.API.Native.CharacterProperties cp = subDoc.BeginUpdateCharacters(range);
                // Text with no color, or black text, counts as untracked and goes to the
                // plain-deletion branch below.
                if (cp.ForeColor.HasValue && !cp.ForeColor.CompareColors(Color.Black))
                {
                    // Underlined text in a color other than the user's is another author's
                    // addition. Its color moves to the underline, and the text takes the user's
                    // color with both underline and strikeout. Example: blue underlined text
                    // deleted by a user whose color is red becomes red, struck through, with a
                    // blue underline. Text already struck in another author's color falls into the
                    // empty branch and is left unchanged.
                    if (cp.Underline != UnderlineType.None && !cp.ForeColor.CompareColors(GetUserColor()))
                    {
                        cp.UnderlineColor = cp.ForeColor.Value;
                        cp.Underline = UnderlineType.Single;
                        cp.ForeColor = GetUserColor();
                        cp.Strikeout = StrikeoutType.Single;
                    }
                    else if (cp.Strikeout != StrikeoutType.None && !cp.ForeColor.CompareColors(GetUserColor()))
                    {

                    }
                    else
                    {
                        // Any other colored text, including the user's own additions, becomes a
                        // plain deletion: user color, strikeout, underline removed.
                        cp.ForeColor = GetUserColor();
                        cp.Strikeout = StrikeoutType.Single;
                        cp.Underline = UnderlineType.None;
                    }
                }
                else
                {
                    // Uncolored or black text is marked the same way as a plain deletion.
                    cp.ForeColor = GetUserColor();
                    cp.Strikeout = StrikeoutType.Single;
                    cp.Underline = UnderlineType.None;
                }

                Document.EndUpdateCharacters(cp);
                if (subDocument.IsNull())
                {
                    Document.CaretPosition.EndUpdateDocument(subDoc);
                }
            }
        }

        /// <summary>
        /// The start of -1 means the caret position. It is resolved before CreateRange is
        /// called.
        /// </summary>
        public IEditorCharacterProperties GetCharacterProperties(int start = -1, int length = 1)
        {
            if (start < 0)
            {
                start = Document.CaretPosition.ToInt();
            }
            // The range's runs are walked with the visitor, and the first run it collected is
            // returned.
            var range = Document.CreateRange(start, length);
            var runVisitor = new EditorCharacterPropertiesDocumentVisitor();
            var iterator = new DocumentIterator(range, true);
            while (iterator.MoveNext())
            {
                iterator.Current.Accept(runVisitor);
            };
            if (runVisitor.Runs.IsNotNull() && runVisitor.Runs.Count > 0)
            {
                return runVisitor.Runs.First();
            }
            else
            {
                // When the visitor collected nothing, the reflective GetCharacterPropertiesCore is
                // tried with a length of at least 1. Any exception there falls back to the public
                // BeginUpdateCharacters, which is read and closed straight away.
                IEditorCharacterProperties cp;
                try
                {
                    if (start < 0)
                    {
                        start = Document.CaretPosition.ToInt();
                    }
                    if (length < 1)
                    {
                        length = 1;
                    }
                    cp = GetCharacterPropertiesCore(start, length);
                }
                catch
                {
                    var rangeProperties = Document.BeginUpdateCharacters(Document.CreateRange(start, length));
                    cp = new EditorCharacterProperties(rangeProperties, start, length);
                    Document.EndUpdateCharacters(rangeProperties);
                }
                // A result without a font name is replaced by the document's default character
                // properties for the same span.
                return cp.FontName.IsNotNull() ? cp : new EditorCharacterProperties(Document.DefaultCharacterProperties, start, length);
            }
        }

        public IEditorCharacterProperties GetCharacterPropertiesCore(DocumentRange range)
        {
            // Converts the range into its start offset and length.
            return GetCharacterPropertiesCore(range.Start.ToInt(), range.Length);
        }

        public IEditorCharacterProperties GetCharacterPropertiesCore(int start, int length)
        {
            EditorCharacterProperties retValue = null;
            // Builds the internal NativeCharacterProperties through its non-public constructor
            // (sub-document, log position, length), so properties are read without a
            // BeginUpdateCharacters and EndUpdateCharacters pair. Returns null when the created
            // object is not a CharacterProperties. A missing constructor surfaces as an exception,
            // which GetCharacterProperties catches.
            var nativeSubDoc = Document as NativeSubDocument;
            var logPosition = new DocumentLogPosition(start);

            var cTor = typeof(NativeCharacterProperties).GetConstructor(BindingFlags.NonPublic | BindingFlags.Instance
                , null, new[] { typeof(NativeSubDocument), typeof(DocumentLogPosition), typeof(int) }, null);
            object nativeProperties = cTor.Invoke(new object[] { nativeSubDoc, logPosition, length });
            if (nativeProperties != null && nativeProperties is CharacterProperties)
            {
                retValue = new EditorCharacterProperties(nativeProperties as CharacterProperties, start, length);
            }

            return retValue;
        }

        #region ExecuteCommand
        public virtual void ExecuteCommand(RichEditCommandId commandId)
        {
            // IsBusy stays true while the command runs. The finally block resets it and compares
            // the paragraph count with the one taken before, so ParagraphCountChanged fires even
            // if the command threw. Example: a command splitting one paragraph takes the count
            // from 5 to 6 and raises the event.
            IsBusy = true;
            int paragraphCount = Document.Paragraphs.Count;
            try
            {
                RichEditCommand command = CreateCommand(commandId);
                if (command.CanExecute())
                {
                    command.Execute();
                }
            }
            finally
            {
                IsBusy = false;
                if (paragraphCount != Document.Paragraphs.Count)
                {
                    RaiseParagraphCountChanged(this, System.EventArgs.Empty);
                }
            }
        }

        public virtual void ExecuteCommand(RichEditCommandId commandId, object editValue)
        {
            IsBusy = true;
            try
            {
                RichEditCommand command = CreateCommand(commandId);
                if (command.CanExecute())
                {
                    // The default UI state carries editValue, such as a font name or size, and
                    // ForceExecute runs the command with it; the paragraph count is not compared
                    // on this path.
                    ICommandUIState state = command.CreateDefaultCommandUIState();
                    state.EditValue = editValue;
                    command.ForceExecute(state);
                }
            }
            finally
            {
                IsBusy = false;
            }
        }

        public virtual bool CanExecuteCommand(RichEditCommandId commandId)
        {
            // Creates a fresh command for each query and never executes it.
            RichEditCommand command = CreateCommand(commandId);
            return command.CanExecute();
        }
        #endregion

        #region ReplaceRichEditCommandFactory
        private void ReplaceRichEditCommandFactoryService()
        {
            // The existing service is read before RemoveService and handed to the wrapper, so the
            // new factory can delegate to the original one.
            var newService = new LegislatorRichEditCommandFactoryService(this, GetService<IRichEditCommandFactoryService>());
            RemoveService(typeof(IRichEditCommandFactoryService));
            AddService(typeof(IRichEditCommandFactoryService), newService);
        }

        #endregion

        #region keyboard
        private void ReplaceKeyboardHandlerService()
        {
            // Same swap for the keyboard handler: the current service is read first, wrapped, then
            // replaced.
            var newService = new LegislatorKeyboardHandlerService(GetService<DevExpress.Services.IKeyboardHandlerService>(), this);
            RemoveService(typeof(DevExpress.Services.IKeyboardHandlerService));
            AddService(typeof(DevExpress.Services.IKeyboardHandlerService), newService);
        }

        /// <summary>
        /// Empty virtual hook for key-down handling; overrides supply any behavior.
        /// </summary>
        public virtual void OnKeyDownEvent(object sender, KeyEventArgs e)
        {

        }

        /// <summary>
        /// Set while OnKeyUpEvent runs, so a re-entrant call made from an AnyKeyUp handler returns
        /// at once.
        /// </summary>
        private bool keyUpHandled;

        public virtual void OnKeyUpEvent(object sender, KeyEventArgs e)
        {
            // Exceptions from handlers are swallowed, and the finally block clears the guard, so a
            // failing handler never blocks later key-ups.
            try
            {
                if (keyUpHandled) return;
                keyUpHandled = true;
                if (AnyKeyUp.IsNotNull())
                {
                    AnyKeyUp(sender, new EventArgs<KeyEventArgs>(e));
                }

                // Enter, Backspace, Page Up, Page Down, the arrow keys, Home and End move the
                // caret or change the paragraph layout, so they raise ContentPlaceChanged. Typed
                // text reaches that event through ContentChanged instead.
                if ((e.KeyCode == Keys.Return) || (e.KeyCode == Keys.Back) ||
                    (e.KeyCode == Keys.Next) || (e.KeyCode == Keys.Prior) ||
                    (e.KeyCode == Keys.Left) || (e.KeyCode == Keys.Right) ||
                    (e.KeyCode == Keys.Up) || (e.KeyCode == Keys.Down) ||
                    (e.KeyCode == Keys.Prior) || (e.KeyCode == Keys.Next) ||
                    (e.KeyCode == Keys.Home) || (e.KeyCode == Keys.End))
                {
                    RaiseContentPlaceChanged(sender, e);
                }
            }
            catch { }
            finally
            {
                keyUpHandled = false;
            };
        }

        #endregion keyboard

        #region mouse
        /// <summary>
        /// Clicks and double clicks only forward to ContentPlaceChanged; they are wired in the
        /// constructor, and only at runtime.
        /// </summary>
        private void OnMouseDoubleClick(object sender, MouseEventArgs e)
        {
            RaiseContentPlaceChanged(sender, e);
        }

        private void OnMouseClick(object sender, MouseEventArgs e)
        {
            RaiseContentPlaceChanged(sender, e);
        }
        #endregion mouse


        #region move textarea
        /// <summary>
        /// Content and selection changes feed the same ContentPlaceChanged event as keys and
        /// clicks.
        /// </summary>
        private void OnContentChanged(object sender, System.EventArgs e)
        {
            RaiseContentPlaceChanged(sender, e);
        }

        private void OnSelectionChanged(object sender, System.EventArgs e)
        {
            RaiseContentPlaceChanged(sender, e);
        }
        #endregion
    }
}

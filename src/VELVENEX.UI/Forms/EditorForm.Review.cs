using System;
using System.Linq;
using System.Xml.Linq;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraRichEdit.Commands;
using Legislator.Configuration;
using Legislator.Editor;
using Legislator.Editor.Services.Commands.UI;
using CommonShared.Extensions;
using Legislator.SpellCheck;
using Solmeren.Common.Extensions;
using Solmeren.Common.Interfeces;
using Solmeren.Common.LegalActXml.Enumerations;
using Solmeren.Core.UI.Views;
using Solmeren.Zipx.Package.Properties.NotesElements;
using VELVENEX.Editor.Process.TrackingChanges.Commands.UI;
using VELVENEX.Editor.Process.TrackingChanges.Forms;

namespace VELVENEX.UI.Forms
{
    /// <summary>
    /// The window's own ribbon, "Recenzja": the spell check (100), the tracking of changes and 008's items that accept
    /// and reject them over the window's editor, and 045's table tools; and what those items ask of the window: the act's
    /// XML and the unit of each paragraph.
    /// </summary>
    public partial class EditorForm
    {
        public const string REVIEW_PAGE = "Recenzja";

        private readonly LegislatorRichEditBarController m_BarController = new LegislatorRichEditBarController();

        private BarCheckItem m_TrackingItem;

        /// <summary>The items of the process edition that hide nothing by themselves: shown while changes are tracked.</summary>
        private BarItem[] m_ProcessItems;

        private ActXmlTab m_ActXml;

        private IXmlTabHelper ActXml => m_ActXml ?? (m_ActXml = new ActXmlTab(this));

        private void AddReviewRibbon()
        {
            Ribbon = new RibbonControl();
            Ribbon.BeginInit();
            var manager = Ribbon.Manager;
            var page = new RibbonPage(REVIEW_PAGE) { Name = "pageReview" };
            Ribbon.Pages.Add(page);
            var proofing = new RibbonPageGroup("Sprawdzanie");
            var spelling = new BarButtonItem(manager, "Pisownia") { Name = "btnSpelling" };
            spelling.ItemClick += (s, e) => Editor.CreateCommand(RichEditCommandId.CheckSpelling).Execute();
            proofing.ItemLinks.Add(spelling);
            page.Groups.Add(proofing);

            var tracking = new RibbonPageGroup("Śledzenie zmian");
            m_TrackingItem = new BarCheckItem { Manager = manager, Caption = "Śledź zmiany", Name = "btnTrackingChanges" };
            m_TrackingItem.ItemClick += (s, e) => TrackChanges(m_TrackingItem.Checked, true);
            var accept = new TrackingChangesBarSubItem(manager, m_BarController) { Kind = UnitTrackingChangeStatus.Accepted };
            var reject = new TrackingChangesBarSubItem(manager, m_BarController) { Kind = UnitTrackingChangeStatus.Rejected };
            var acceptDocument = new TrackingChangesDocumentAcceptanceBarSubItem(manager, m_BarController) { Kind = UnitTrackingChangeStatus.Accepted };
            var rejectDocument = new TrackingChangesDocumentAcceptanceBarSubItem(manager, m_BarController) { Kind = UnitTrackingChangeStatus.Rejected };
            var acceptRange = new AcceptRangeChangesRichEditBarItem(manager, m_BarController) { Caption = "Zaakceptuj zmiany w zaznaczeniu" };
            var userInfo = new TrackingChangesUserInfoBarHeaderItem(manager) { Controller = m_BarController };
            m_ProcessItems = new BarItem[] { acceptRange, acceptDocument, rejectDocument };
            BarItem[] items =
            {
                m_TrackingItem, accept, reject, acceptRange,
                new AcceptAllChangesRichEditBarItem(manager, m_BarController) { Caption = "Zaakceptuj wszystkie zmiany" },
                acceptDocument, rejectDocument, userInfo
            };
            foreach (var item in items)
            {
                manager.Items.Add(item);
                tracking.ItemLinks.Add(item);
            }
            page.Groups.Add(tracking);
            accept.Initialize();
            reject.Initialize();
            acceptDocument.Initialize();
            rejectDocument.Initialize();

            // The table tools show while the caret is in a table and changes are not tracked; the stand-in's editor has
            // no tables, so the category has no pages of its own.
            var tableTools = new LegislatorTableToolsRibbonPageCategory { Name = "categoryTableTools", Text = "Narzędzia tabel" };
            Ribbon.Categories.Add(tableTools);
            Ribbon.EndInit();
            Controls.Add(Ribbon);

            m_BarController.RichEditControl = Editor;
            tableTools.Control = Editor;
            Editor.SelectionChanged += (s, e) => userInfo.SetVisibilityAndEnable();
            ZipxLoaded += (s, e) =>
            {
                if (ZipxConf.Settings.UseSpellChecker)
                    SpellCheckerController.Singleton.SetSpellChecker(Editor);
                else
                    Editor.SpellChecker = null;
                TrackChanges(ZipxConf.UnitTrackingChanges.TrackingChangesMode, false);
                userInfo.SetVisibilityAndEnable();
            };
        }

        /// <summary>
        /// Turns the tracking of changes on or off, in the editor and in the package. Turning it on the first time asks
        /// for the package's strategy (the options' default first) and makes the user the package's author; each time it
        /// begins the user's session of changes (the colour of what the user types). Changing it needs a full edition,
        /// whose keyboard marks what is typed.
        /// </summary>
        public void TrackChanges(bool on, bool byUser)
        {
            var changes = ZipxConf.UnitTrackingChanges;
            var settings = LegislatorApiController.Singleton.ConfigFileController.ConfigFile.EditorSettings;
            m_TrackingItem.Visibility = IsFreeVersion == BooleanValues.False ? BarItemVisibility.Always : BarItemVisibility.Never;
            try
            {
                if (on)
                {
                    string user = settings.GetTrackingChangesUserName(true);
                    if (changes.Strategy == UnitTrackingChangesStrategy.None)
                    {
                        changes.Strategy = TrackingChangesStrategyDialogForm.GetUnitTrackingChangesStrategy(settings.DeafultUnitTrackingChangesStrategy);
                        changes.Author = user;
                    }
                    on = changes.Strategy != UnitTrackingChangesStrategy.None;
                    if (on)
                        changes.BeginUserChanges(user, settings.UserName, settings.UserFunction, settings.UserOrganizationalUnit);
                }
            }
            catch (TrackingChangesMissingUserDataException ex)
            {
                MessageBoxController.ShowWarning(ex.Message);
                on = false;
            }
            if (byUser && changes.TrackingChangesMode != on)
            {
                changes.TrackingChangesMode = on;
                Editor.Modified = true;
            }
            m_TrackingItem.Checked = on;
            Editor.TrackingChanges = on;
            foreach (var item in m_ProcessItems)
            {
                item.Visibility = on && IsProcessVersion == BooleanValues.True ? BarItemVisibility.Always : BarItemVisibility.Never;
            }
        }

        /// <summary>
        /// The lines of the act as the editor shows a package that starts from its act (see ActText): each element
        /// holding text of its own, the metric's element aside.
        /// </summary>
        private XElement[] ActLines()
        {
            var act = m_Zipx.GetXml();
            return act == null ? new XElement[0] : act.Descendants()
                .Where(x => x.Name.LocalName != "metryka" && x.Nodes().OfType<XText>().Any(t => t.Value.Trim().Length > 0)).ToArray();
        }

        /// <summary>
        /// The article or paragraph (§) of the act that holds the editor's paragraph (or the act's unit of that line
        /// when it lies outside them): its number and the units inside it down to the line's, and its text in the editor
        /// (all the lines of its own and of its units) with its RTF.
        /// </summary>
        private UnitRtfInfo ActUnitRtfInfo(int paragraphIndex, LegislatorEditor editor)
        {
            var lines = ActLines();
            var paragraphs = editor.Document.Paragraphs;
            if (paragraphIndex < 0 || paragraphIndex >= lines.Length || paragraphIndex >= paragraphs.Count)
            {
                return null;
            }
            var line = lines[paragraphIndex];
            var unit = line.AncestorsAndSelf().FirstOrDefault(x => x.Name.LocalName == RedactionalUnit.Artykul.GetElementName() || x.Name.LocalName == RedactionalUnit.Paragraf.GetElementName()) ?? line;
            Func<XElement, bool> inUnit = x => x == unit || x.Ancestors().Contains(unit);
            int first = Array.FindIndex(lines, x => inUnit(x));
            int last = Math.Min(Array.FindLastIndex(lines, x => inUnit(x)), paragraphs.Count - 1);
            int start = paragraphs[first].Range.Start.ToInt();
            var range = editor.Document.CreateRange(start, paragraphs[last].Range.End.ToInt() - start);

            UnitTrackingChangeRedactionalUnit path = null;
            foreach (var element in line.AncestorsAndSelf().TakeWhile(x => x != unit).Where(x => x.Name.LocalName.IsUnit()).Concat(new[] { unit }))
            {
                path = new UnitTrackingChangeRedactionalUnit { Unit = element.Name.LocalName.GetRedactionalUnit(), UnitNumber = (string)element.Attribute("nr"), Child = path };
            }
            return new UnitRtfInfo
            {
                Unit = path,
                Range = new UnitRtfInfoRange { Start = start, Lenght = range.Length },
                RtfText = editor.Document.GetRtfText(range)
            };
        }

        /// <summary>
        /// The act's XML as the package holds it, for the items that read the act before they look up a unit.
        /// </summary>
        private class ActXmlTab : IXmlTabHelper
        {
            private readonly EditorForm m_Form;

            public ActXmlTab(EditorForm form)
            {
                m_Form = form;
            }

            public event EventHandler<EventArgs<XElement, bool>> XmlChanged;

            public void OnXmlChanged(XElement e, bool clearXml = false) => XmlChanged?.Invoke(this, new EventArgs<XElement, bool>(e, clearXml));

            public XElement GetLegalActXml(bool saveImages = false, bool saveToZipx = false) => m_Form.m_Zipx.GetXml();

            // Nothing in the suite calls these for the editor window.
            public int AppendMarkFootnotes(XElement xml) => throw new NotSupportedException();

            public void AppendFootnotesContent(XElement xml, int startValue) => throw new NotSupportedException();

            public void ShowXML(bool asHtml = true, bool removeIds = true) => throw new NotSupportedException();
        }
    }
}

/*
 * Builds a Word add-in pane with two tabs. The first is a tree of the document's XML structure;
 * clicking a node selects the matching Word paragraph or table. The second is an assistant tab
 * listing the stored legal-basis acts and the additional linked acts, both read from
 * ExternalRelations. Recognition scans the active document for its date and legal-basis
 * paragraphs, sends that text to RegulationAndUsagesController.GetZipxMetadata, saves the result
 * through ExternalRelationsController and redraws the trees. Task continuations are not bound to
 * the UI thread, so their UI updates go through SafeInvoke. The rebuild button chains onto
 * recognition through a one-shot LegalBasisRecognized handler, which is kept in
 * rebuildLegalBasisHandler so it can be removed when recognition yields nothing.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using Legislator.Enumerations;
using Legislator.Enumerations.Extensions;
using Legislator.Extensions;
using Legislator.Magic.Document.Model.Forms;
using Legislator.Magic.Document.Model.LayoutAPI.Controllers.UtilsControllers;
using Legislator.Magic.WordAddin.Controllers;
using Legislator.Magic.WordAddin.Controllers.MetadataControllers;
using Legislator.Magic.WordAddin.EventArguments;
using Legislator.Magic.WordAddin.Forms;
using Legislator.Magic.WordAddin.Models;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml.Linq;
using Solmeren.Common.Interfeces;
using Solmeren.Common.Extensions;
using CommonShared.Extensions;
using DevExpress.Utils;
using DevExpress.Utils.MVVM;
using DevExpress.XtraBars;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using Legislator.Magic.Document.Model.LayoutAPI.Controllers.WordProcessor;
using Legislator.Zipx;
using Solmeren.Zipx.Package.Properties;
using Solmeren.Zipx.Package.Properties.RelationsElements;
using Newtonsoft.Json;
using Microsoft.Office.Interop.Word;
using Application = System.Windows.Forms.Application;
using Font = System.Drawing.Font;

namespace Legislator.Magic.WordAddin.Controls
{
    public partial class NavigationControl : XtraUserControl
    {
        /// <summary>
        /// Captions of the extra child nodes that AddArtNode puts under a unit: RN for its
        /// DecisionPackage and AP for its Package. NodeCellStyle finds these nodes by comparing
        /// their display text with these same constants, so changing a caption here keeps both
        /// places in step.
        /// </summary>
        private const string RN = "Rozstrz. Nadz. (Dz.Urz.)";
        private const string AP = "Podobne (Dz.Urz.)";


        /// <summary>
        /// Root element of the document structure. BuildList walks only its direct children, so it
        /// must be set before BuildList runs; the root itself never gets a node.
        /// </summary>
        public XElement Xml { get; set; }
        /// <summary>
        /// One controller per control instance. Recognition, updates, unit-history lookups and both
        /// FindLegalActControl dialogs all use it.
        /// </summary>
        public RegulationAndUsagesController RegulationController { get; }


        /// <summary>
        /// Raised by the Refresh button with the bar item's sender and arguments. The control does
        /// not rebuild the tree itself, so a subscriber has to supply new Xml and call BuildList.
        /// </summary>
        public event EventHandler RefreshTree;
        /// <summary>
        /// Raised inside SafeInvoke after a recognition result has been saved and drawn. The
        /// ExternalRelations object is passed as the sender argument in place of the control, and
        /// the rebuild handler reads it from there.
        /// </summary>
        public event EventHandler LegalBasisRecognized;
        /// <summary>
        /// Element local names whose index positions match the images in GetImageList one to one.
        /// Only the XElement constructor fills this list, and GetImageIndex depends on it.
        /// </summary>
        private List<string> unitsNames;
        /// <summary>
        /// Progress form shown only while the XElement constructor builds the first structure tree.
        /// </summary>
        private IProgressForm progress;
        /// <summary>
        /// Holds at most one pending handler from btnRebuildLegalBasis_ItemClick.
        /// DetachRebuildLegalBasisHandler uses it to unsubscribe that handler when recognition ends
        /// without a usable result.
        /// </summary>
        private EventHandler rebuildLegalBasisHandler;

        
        #region Constructors

        public NavigationControl()
        {
            InitializeComponent();
            RegulationController = new RegulationAndUsagesController();

            // The designer also runs this constructor. The runtime check keeps the border changes,
            // the Globals.ThisAddIn theme lookup and the skin changes out of design mode.
            if (LicenseManager.UsageMode == LicenseUsageMode.Runtime)
            {
                // The designer sets Simple borders on both table panels; at runtime they are
                // removed.
                legislatorAsistantTable.BorderStyle = BorderStyles.NoBorder;
                documentStructureTable.BorderStyle = BorderStyles.NoBorder;
                SetTabControlBackColor(OfficeTheme.None);
            }
        }

        /// <summary>
        /// Colours the tab control, the tree lists found by GetControls and every bar item's
        /// caption for the given Office theme. It then copies the tab colour into the default
        /// skin's TabPane element. OfficeTheme.None means the add-in's current theme is used. A
        /// theme with no case here leaves the control colours as they are, but the skin step still
        /// runs with the existing tab colour.
        /// </summary>
        public void SetTabControlBackColor(OfficeTheme theme = OfficeTheme.None)
        {
            if (theme == OfficeTheme.None)
            {
                // The add-in's answer is used as is; if it is None again, no case matches and only
                // the skin step runs.
                theme = Globals.ThisAddIn.GetThemeIndex();
            }

            switch (theme)
            {
                case OfficeTheme.Colorful:
                    tabs.BackColor = "#E6E6E6".FromHex();
                    // Empty and Row back colours are set to the same value, so the blank area
                    // below the last node matches the rows.
                    this.GetControls<TreeList>().ToList().ForEach(x =>
                    {
                        x.Appearance.Empty.BackColor = "#F3F2F1".FromHex();
                        x.Appearance.Row.BackColor = "#F3F2F1".FromHex();
                        x.Appearance.Row.ForeColor = Color.Black;
                    });
                    // Bar item captions get a foreground colour that goes with each theme's tab
                    // background. Black is the only theme here that uses white captions.
                    barManager.Items.ToList().ForEach(x =>
                    {
                        x.ItemAppearance.Normal.ForeColor = Color.Black;
                    });
                    break;
                // Blue and Silver recolour only the empty area of the trees to match the white
                // tabs; row colours keep the skin defaults.
                case OfficeTheme.Blue:
                    tabs.BackColor = "#FFFFFF".FromHex();
                    this.GetControls<TreeList>().ToList().ForEach(x =>
                    {
                        x.Appearance.Empty.BackColor = tabs.BackColor;
                    });
                    barManager.Items.ToList().ForEach(x =>
                    {
                        x.ItemAppearance.Normal.ForeColor = Color.Black;
                    });
                    break;
                case OfficeTheme.Silver:
                    tabs.BackColor = "#FFFFFF".FromHex();
                    this.GetControls<TreeList>().ToList().ForEach(x =>
                    {
                        x.Appearance.Empty.BackColor = tabs.BackColor;
                    });
                    barManager.Items.ToList().ForEach(x =>
                    {
                        x.ItemAppearance.Normal.ForeColor = Color.Black;
                    });
                    break;
                case OfficeTheme.DarkGrey:
                    tabs.BackColor = "#666666".FromHex();
                    this.GetControls<TreeList>().ToList().ForEach(x =>
                    {
                        x.Appearance.Empty.BackColor = "#BEBBB8".FromHex();
                        x.Appearance.Row.BackColor = "#BEBBB8".FromHex();
                        x.Appearance.Row.ForeColor = Color.Black;
                    });
                    barManager.Items.ToList().ForEach(x =>
                    {
                        x.ItemAppearance.Normal.ForeColor = Color.Black;
                    });
                    break;
                case OfficeTheme.Black:
                    tabs.BackColor = "#262626".FromHex();
                    this.GetControls<TreeList>().ToList().ForEach(x =>
                    {
                        x.Appearance.Empty.BackColor = "#323130".FromHex();
                        x.Appearance.Row.BackColor = "#323130".FromHex();
                        x.Appearance.Row.ForeColor = Color.White;
                    });
                    barManager.Items.ToList().ForEach(x =>
                    {
                        x.ItemAppearance.Normal.ForeColor = Color.White;
                    });
                    break;
                case OfficeTheme.White:
                    tabs.BackColor = Color.White;
                    this.GetControls<TreeList>().ToList().ForEach(x =>
                    {
                        x.Appearance.Empty.BackColor = Color.White;
                        x.Appearance.Row.BackColor = Color.White;
                        x.Appearance.Row.ForeColor = Color.Black;
                    });
                    barManager.Items.ToList().ForEach(x =>
                    {
                        x.ItemAppearance.Normal.ForeColor = Color.Black;
                    });
                    break;
            }

            // Looks up the TabPane element of the default look-and-feel skin. The element may be
            // absent, hence the null check before it is recoloured.
            var skinElement =
                DevExpress.Skins.SkinManager.GetSkinElement(DevExpress.Skins.SkinProductId.Skin, DevExpress.LookAndFeel.UserLookAndFeel.Default, "TabPane");

            if (skinElement.IsNotNull())
            {
                skinElement.Color.BackColor = tabs.BackColor;
                // The skin element belongs to the shared default look and feel, so this forces all
                // controls that use it to repaint, not only this one.
                DevExpress.LookAndFeel.LookAndFeelHelper.ForceDefaultLookAndFeelChanged();

            }
        }

        /// <summary>
        /// Runs the default constructor first for designer setup and theme colours. unitsNames has
        /// to be filled before BuildList because GetImageIndex reads it. The progress form is
        /// closed in finally whether building succeeds or throws, and any exception is rethrown to
        /// the caller.
        /// </summary>
        public NavigationControl(XElement xml)
            : this()
        {
            GenerateUnitsNamesList();
            this.Xml = xml;
            this.progress = new ProgressForm();
            try
            {
                progress.SetText("Trwa generowania struktury dokumentu...");
                progress.Show();
                BuildList();
                // Loads the stored legal basis into the assistant tab without switching away from
                // the structure tab.
                ShowLegalBasis(false);
                
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                progress.Close();
            }
        }

        #endregion

        #region TreeList

        /// <summary>
        /// Recursively adds a node for an element and its descendants. Only elements carrying
        /// "nr-akapitu" get a node, and recursion happens only inside that branch, so an element
        /// without the attribute hides its whole subtree. Null is returned for skipped elements,
        /// for example an "akapit" whose text is only whitespace.
        /// </summary>
        private TreeListNode CreateDocumentStructureNode(XElement e, TreeListNode parentNode = null)
        {
            if (e.IsNotNull() && e.HasAttribute("nr-akapitu"))
            {
                if (e.Name.LocalName == "akapit" && e.Value().IsNullOrWhiteSpace())
                {
                    return null;
                }
                else if (e.Name.LocalName == LegalActUnit.AttachmentName.GetElementName())
                {
                    // Attachment-name elements get no node of their own. Their text labels the
                    // parent attachment instead, through CutString and the Tag switch below.
                    return null;
                }

                // -1 when the name is not in unitsNames; the node then keeps its default state
                // image.
                int imageIndex = GetImageIndex(e.Name.LocalName);
                // Label is capped at 255 characters plus "..." by CutString.
                string elementNazwa = CutString(e, 255);

                // Each append is wrapped in its own Begin/EndUnboundLoad pair. Children are added
                // after EndUnboundLoad, each in its own pair, through the recursion below.
                documentStructureTreeList.BeginUnboundLoad();
                TreeListNode ustawyAppendNode = documentStructureTreeList.AppendNode(new object[] { elementNazwa }, parentNode.IsNull() ? null : parentNode);
                // The MouseDown handler installed in BuildList reads "nr-akapitu" from this
                // XElement to find the Word paragraph or table.
                ustawyAppendNode.Tag = e;

                // For an attachment, Tag is switched to its first attachment-name descendant at
                // any depth, so a click selects by that element's paragraph number.
                if (e.Name.LocalName == LegalActUnit.Attachment.GetElementName())
                {
                    var text = e.Descendants(XName.Get(LegalActUnit.AttachmentName.GetElementName(), e.Name.NamespaceName)).FirstOrDefault();
                    if (text.IsNotNull())
                    {
                        ustawyAppendNode.Tag = text;
                    }
                }

                if (imageIndex > -1)
                {
                    ustawyAppendNode.StateImageIndex = imageIndex;
                }

                documentStructureTreeList.EndUnboundLoad();
                // Every child element is visited, so tree depth follows the nesting of numbered
                // elements in the XML.
                foreach (XElement el in e.Elements())
                {
                    CreateDocumentStructureNode(el, ustawyAppendNode);
                }
                return ustawyAppendNode;
            }
            return null;
        }

        /// <summary>
        /// Clears and rebuilds the structure tree from Xml, then shows one level button per
        /// existing depth. The StateImageList null check makes the first call the only one that
        /// installs the image lists and the MouseDown handler, so rebuilding does not add a second
        /// click subscription.
        /// </summary>
        public void BuildList()
        {
            documentStructureTreeList.Nodes.Clear();

            if (documentStructureTreeList.StateImageList.IsNull())
            {
                ImageList il = GetImageList();
                documentStructureTreeList.StateImageList = il;
                documentStructureTreeList.SelectImageList = il;
                documentStructureTreeList.MouseDown += (object sender, MouseEventArgs e) =>
                {
                    // Only clicks on a cell select in Word; clicks on expand buttons or empty
                    // space are ignored.
                    TreeListHitInfo hi = documentStructureTreeList.CalcHitInfo(e.Location);
                    if (hi.HitInfoType == HitInfoType.Cell)
                    {
                        TreeListNode node = hi.Node;
                        if (node.IsNotNull())
                        {
                            System.Xml.Linq.XElement xml = node.Tag as System.Xml.Linq.XElement;
                            // For tables, "nr-akapitu" is used as an index into Document.Tables
                            // rather than Paragraphs. Both Word collections start at 1.
                            if (xml.Name.LocalName == "tabela" || xml.Name.LocalName == "tabela-word")
                            {
                                Globals.ThisAddIn.WordmlController.Document.Tables[int.Parse(xml.Attribute("nr-akapitu").Value)].Range.Select();
                            }
                            else
                            {
                                int paragraphIndex = int.Parse(xml.Attribute("nr-akapitu").Value);
                                // A number below 1 is replaced by the first child element's
                                // number. Example: a container with nr-akapitu="0" whose first
                                // child has "12" selects paragraph 12.
                                if (paragraphIndex < 1)
                                {
                                    paragraphIndex = int.Parse(xml.FirstElement().Attribute("nr-akapitu").Value);
                                }

                                // Any COM error while selecting, such as a number past the
                                // document's paragraph count after edits, is ignored.
                                try
                                {
                                    Globals.ThisAddIn.WordmlController.Document.Paragraphs[paragraphIndex].Range.Select();
                                }
                                catch { }
                            }
                        }
                    }
                };
            }

            // Only direct children of Xml become roots; CreateDocumentStructureNode handles the
            // depth below them.
            foreach (var el in Xml.Elements())
            {
                CreateDocumentStructureNode(el);
            }

            // MaxLevel decides which level buttons appear. With MaxLevel 3, buttons 1 to 3 are
            // shown and 4 to 6 stay hidden. Deeper trees get no buttons beyond 6.
            var operation = new TreeListMaxLevelOperation();
            documentStructureTreeList.NodesIterator.DoOperation(operation);
            btnLevel1.Visibility = operation.MaxLevel > 0 ? BarItemVisibility.Always : BarItemVisibility.Never;
            btnLevel2.Visibility = operation.MaxLevel > 1 ? BarItemVisibility.Always : BarItemVisibility.Never;
            btnLevel3.Visibility = operation.MaxLevel > 2 ? BarItemVisibility.Always : BarItemVisibility.Never;
            btnLevel4.Visibility = operation.MaxLevel > 3 ? BarItemVisibility.Always : BarItemVisibility.Never;
            btnLevel5.Visibility = operation.MaxLevel > 4 ? BarItemVisibility.Always : BarItemVisibility.Never;
            btnLevel6.Visibility = operation.MaxLevel > 5 ? BarItemVisibility.Always : BarItemVisibility.Never;
            // The tree is fully expanded after each rebuild, regardless of any earlier collapse
            // state.
            documentStructureTreeList.ExpandAll();
        }

        /// <summary>
        /// Builds a node label. Justification and OSR elements get fixed labels. Attachments use
        /// their title element or a fixed fallback, and binary attachments use their name or
        /// "Załącznik " plus the "nr" attribute. Textless elements fall back to the "nazwa"
        /// attribute or their local name. Other elements use their cleaned text; when it is 255
        /// characters or longer, the first 255 are kept and "..." is added. A 300-character text
        /// therefore yields 255 characters plus "...", and so does a text of exactly 255.
        /// </summary>
        private string CutString(XElement element, int stringLength)
        {
            if (element.Name.LocalName == LegalActUnit.JustificationAttachmentInDocumentText.GetElementName())
            {
                return "Uzasadnienie";
            }
            else if (element.Name.LocalName == LegalActUnit.OsrAttachmentInDocumentText.GetElementName())
            {
                return "OSR";
            }
            else if (element.Name.LocalName == LegalActUnit.Attachment.GetElementName())
            {
                // Descendants searches at any depth and takes the first match, while the
                // binary-attachment branch below looks only at direct children.
                var tytul = element.Descendants(XName.Get(LegalActUnit.AttachmentName.GetElementName(), element.Name.NamespaceName)).FirstOrDefault();
                if (tytul.IsNotNull())
                {
                    return tytul.Value();
                }
                else
                {
                    return "Załączniki";
                }
            }
            else if (element.Name.LocalName == LegalActUnit.BinaryAttachment.GetElementName())
            {
                var nazwa = element.Elements(XName.Get(LegalActUnit.AttachmentName.GetElementName(), element.Name.NamespaceName)).FirstOrDefault();
                if (nazwa.IsNotNull())
                {
                    return nazwa.Value();
                }
                else
                {
                    return "Załącznik " + element.Attribute("nr").Value();
                }
            }
            else
            {
                // element.Value joins the text of all descendants, so a container counts as empty
                // only when nothing beneath it has text.
                if (element.Value.IsNullOrEmpty())
                {
                    if (element.HasAttribute("nazwa"))
                    {
                        return element.Attribute("nazwa").Value;
                    }
                    else
                    {
                        return element.Name.LocalName;
                    }
                }
                // Serialising and reparsing makes a separate copy, so removing children below does
                // not change the original Xml. The replacements act on the serialised text and
                // turn empty nbsp, tab and nl elements into spaces.
                XElement x = XElement.Parse(element.ToString().Replace("<nbsp />", " ").Replace("<tab />", " ").Replace("<nl />", " "));

                (from p in x.Elements()
                 where p.Name.LocalName != "fragment"
                 select p).Remove();
                // Only direct children not named "fragment" were removed. The label is therefore
                // the element's own text plus the text inside its fragment children.
                if (x.Value.Length >= stringLength)
                {
                    return x.Value.Substring(0, stringLength) + "...";
                }
                else
                {
                    return x.Value;
                }
            }
        }

        /// <summary>
        /// Position of the name in unitsNames, which equals the image index in GetImageList, or -1
        /// when absent.
        /// </summary>
        private int GetImageIndex(string elementName)
        {
            int result = unitsNames.IndexOf(elementName);
            if (result > -1)
            {
                return result;
            }
            return -1;
        }

        /// <summary>
        /// Order matters: entry i must correspond to image i in GetImageList. Both lists hold 26
        /// entries, so adding a name requires adding an image at the same position.
        /// </summary>
        private void GenerateUnitsNamesList()
        {
            unitsNames = new List<string> {
                "unknown","organ-wydajacy","podstawa-prawna","ksiega","czesc","rozdzial",
                "dzial","oddzial","artykul","tyt","srodtytyl","paragraf",
                "ustep","punkt","litera","tiret","cytowanie","tabela",
                "zalaczniki","zalacznik_bin","oznaczenie-rodzaju-aktu","data","przedmiot-regulacji",
                "czesc-wspolna","uzasadnienie","osr"
            };
        }

        /// <summary>
        /// Builds a new ImageList on each call. BuildList calls it once and uses the same list for
        /// both state and select images.
        /// </summary>
        private ImageList GetImageList()
        {
            ImageList result = new ImageList { Images = {
                Properties.Resources.unknown_16,Properties.Resources.organ_16,Properties.Resources.podstawaPrawna_16,Properties.Resources.ksiega_16,
                Properties.Resources.czesc_16,Properties.Resources.rozdzial_16,Properties.Resources.dzial_16,Properties.Resources.oddzial_16,
                Properties.Resources.artykul_16,Properties.Resources.tytul_16,Properties.Resources.srodtytul_16,Properties.Resources.paragraf_16,
                Properties.Resources.ustep_16,Properties.Resources.punkt_16,Properties.Resources.litera_16,Properties.Resources.tiret_16,
                Properties.Resources.cytowanie16,Properties.Resources.tabelka_16,Properties.Resources.zalacznik_16,Properties.Resources.zalacznik_binarny_16,
                Properties.Resources.akt_16,Properties.Resources.date_16,Properties.Resources.przedmiot_regulacji_16,Properties.Resources.cz_wsp_16,
                Properties.Resources.uzasadnienie_16,Properties.Resources.osr_16
            } };
            return result;
        }

        #endregion

        private void BtnRefreshTree_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Without subscribers the click does nothing.
            if (RefreshTree.IsNotNull())
            {
                RefreshTree(sender, e);
            }
        }

        private void BtnCloseAdditionalLinksPanel_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Unchecking raises CheckedChanged, and BtnShowAdditionalLinks_CheckedChanged hides
            // the panel rows. The close button works through the check item rather than hiding the
            // rows itself.
            btnShowAdditionalLinks.Checked = false;
        }

        private void BtnShowAdditionalLinks_CheckedChanged(object sender, ItemClickEventArgs e)
        {
            // Rows 2 and 3 of legislatorAsistantTable hold the additional-links toolbar and tree,
            // according to the SetRow calls in InitializeComponent. They are always shown or
            // hidden together.
            legislatorAsistantTable.Rows[2].Visible = btnShowAdditionalLinks.Checked;
            legislatorAsistantTable.Rows[3].Visible = btnShowAdditionalLinks.Checked;
        }

        private void BtnExpandAll_ItemClick(object sender, ItemClickEventArgs e)
        {
            documentStructureTreeList.ExpandAll();
        }

        private void BtnCollapseAll_ItemClick(object sender, ItemClickEventArgs e)
        {
            documentStructureTreeList.CollapseAll();
        }

        private void BtnLevel1_ItemClick(object sender, ItemClickEventArgs e)
        {
            // All six level buttons are wired to this handler in InitializeComponent, and each
            // one's Tag "1" to "6" gives a zero-based level. Example: button "3" collapses
            // everything and then calls ExpandToLevel(2). A Tag that converts to 0 or less does
            // nothing.
            int level = e.Item.Tag.ToInt() - 1;
            if (level > -1)
            {
                documentStructureTreeList.CollapseAll();
                documentStructureTreeList.ExpandToLevel(level);
            }
        }

        private void BtnRecognize_ItemClick(object sender, ItemClickEventArgs e)
        {
            RecognizeLegalBasis();
        }

        /// <summary>
        /// Scans the active document for the act's date and legal-basis paragraphs, and sends the
        /// legal-basis text to the metadata service. The result is stored as SolmerenLegalBasis, and the
        /// assistant tab is refreshed on the UI thread.
        /// </summary>
        private void RecognizeLegalBasis()
        {
            // Stays null when no legal-basis paragraph is found, and then nothing is sent.
            string legalBasisText = null;
            // Defaults to now when no date paragraph comes before the legal-basis paragraph or
            // when the parsed date is empty.
            DateTime documentDate = DateTime.Now;
            try
            {
                // Scans paragraphs in order and stops at the first legal-basis paragraph. Only
                // date paragraphs before it count, and if several come before it the last one
                // wins. A COM error stops the scan and keeps what was found so far.
                foreach (Paragraph paragraph in Globals.ThisAddIn.Application.ActiveDocument.Paragraphs)
                {
                    string paragraphText = paragraph.Range.Text;
                    if (LegalActUnit.DocumentDate.IsAs(paragraphText))
                    {
                        documentDate = paragraphText.FromDateName();
                        if (documentDate.IsEmpty())
                        {
                            documentDate = DateTime.Now;
                        }
                    }
                    if (LegalActUnit.LegalBasis.IsAs(paragraphText))
                    {
                        legalBasisText = paragraphText;
                        break;
                    }
                }
            }
            catch { }

            if (legalBasisText.IsNotNullOrEmpty())
            {
                // The panel is hidden either in the success SafeInvoke or in the final failure
                // check below.
                legislatorAsistantTreeList.ShowLoadingPanel();

                // The continuation is not bound to the UI thread. Saving runs on it directly,
                // while tree and message-box work is marshalled with SafeInvoke.
                RegulationController.GetZipxMetadata(legalBasisText, documentDate).ContinueWith(t =>
                {
                    if (t.Exception.IsNotNull())
                    {
                        Globals.ThisAddIn.Logger.Execute(t.Exception);
                        this.SafeInvoke(f =>
                        {
                            XtraMessageBox.Show(t.Exception.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        });
                    }
                    else
                    {
                        // Result is read only when the task has no exception.
                        var result = t.Result;
                        if (result.IsNotNull())
                        {
                            ExternalRelations externalRelations;
                            // Read-modify-write of the stored relations. Only SolmerenLegalBasis is
                            // replaced, so any AdditionalLinks already saved are kept.
                            using (var externalRelationsController = new ExternalRelationsController())
                            {
                                externalRelations = externalRelationsController.GetExternalRelations();
                                if (externalRelations.IsNull())
                                {
                                    externalRelations = new ExternalRelations
                                    {
                                        SolmerenLegalBasis = result
                                    };
                                }
                                else
                                {
                                    externalRelations.SolmerenLegalBasis = result;
                                }
                                externalRelationsController.SetExternalRelations(externalRelations);
                            }

                            // The event is raised after the tree is redrawn and on the UI thread,
                            // so a pending rebuild handler can edit the Word document from there.
                            this.SafeInvoke(f =>
                            {
                                f.ShowLegalBasis(true, externalRelations);
                                f.legislatorAsistantTreeList.HideLoadingPanel();

                                if (LegalBasisRecognized.IsNotNull())
                                {
                                    LegalBasisRecognized(externalRelations, EventArgs.Empty);
                                }
                            });
                        }
                    }

                    // Covers both failure and a null result. Short-circuiting means Result is not
                    // read after an exception. Both cases hide the panel and drop any pending
                    // rebuild handler; on success that handler removes itself.
                    if (t.Exception.IsNotNull() || t.Result.IsNull())
                    {
                        this.SafeInvoke(f =>
                        {
                            f.legislatorAsistantTreeList.HideLoadingPanel();
                            f.DetachRebuildLegalBasisHandler();
                        });
                    }
                });
            }
            else
            {
                // With no legal-basis text nothing is sent, so a pending rebuild handler is
                // removed here rather than left subscribed.
                DetachRebuildLegalBasisHandler();
            }
        }

        /// <summary>
        /// Can be called repeatedly; it does nothing once the field is null.
        /// </summary>
        private void DetachRebuildLegalBasisHandler()
        {
            if (rebuildLegalBasisHandler.IsNotNull())
            {
                LegalBasisRecognized -= rebuildLegalBasisHandler;
                rebuildLegalBasisHandler = null;
            }
        }

        /// <summary>
        /// Uses the given relations or loads the stored ones. The assistant tree is cleared and
        /// rebuilt only when LegalBasisActsTree has items, so an empty tree leaves the old nodes in
        /// place. Additional links are drawn whenever the legal basis and its tree exist. With
        /// activateTab the assistant tab is selected even when nothing was drawn.
        /// </summary>
        public void ShowLegalBasis(bool activateTab = true, ExternalRelations externalRelations = null)
        {
            if (externalRelations.IsNull())
            {
                using (var externalRelationsController = new ExternalRelationsController())
                {
                    externalRelations = externalRelationsController.GetExternalRelations();
                }
            }

            if (externalRelations.IsNotNull() && externalRelations.SolmerenLegalBasis.IsNotNull() && externalRelations.SolmerenLegalBasis.LegalBasisActsTree.IsNotNull())
            {
                var legalBasisTree = externalRelations.SolmerenLegalBasis.LegalBasisActsTree;

                if (legalBasisTree.IsNotNull() && legalBasisTree.Count > 0)
                {
                    legislatorAsistantTreeList.Nodes.Clear();
                    foreach (var ust in legalBasisTree)
                    {
                        TreeListNode parentNode = null;
                        // An act counts as internal when it is flagged so or has no
                        // ExternalActInfo. Internal acts get an empty link cell; others get "→" in
                        // the second column, which TreeList_MouseDown treats as clickable.
                        bool internalAct = ust.IsInternal || ust.ExternalActInfo.IsNull();
                        TreeListNode ustNode = CreateNode(ust.Display, internalAct ? "" : "→", parentNode);
                        // Node Tags hold the model objects, and NodeCellStyle, TreeList_MouseDown
                        // and GetMeltazaRelation dispatch on their types.
                        ustNode.Tag = ust;

                        // Each unit enumerated from the act becomes a subtree through AddArtNode.
                        // The act's internal flag is passed down unchanged.
                        foreach (var art in ust)
                        {
                            AddArtNode(internalAct, ustNode, art);
                        }
                    }

                    legislatorAsistantTreeList.ExpandAll();
                }

                // The same relations object is passed on, so the links are not loaded again.
                ShowAttitionalLinks(externalRelations);
            }

            if (activateTab)
            {
                this.tabs.SelectedTabPage = this.tabLegislatorAsistant;
            }
        }

        /// <summary>
        /// Draws AdditionalLinks into additionalLinksTreeList the same way ShowLegalBasis draws the
        /// legal basis. When there are links it also checks btnShowAdditionalLinks, which makes the
        /// panel rows visible. With no links, existing nodes and panel state are left as they are.
        /// </summary>
        private void ShowAttitionalLinks(ExternalRelations externalRelations = null)
        {
            if (externalRelations.IsNull())
            {
                using (var externalRelationsController = new ExternalRelationsController())
                {
                    externalRelations = externalRelationsController.GetExternalRelations();
                }
            }

            if (externalRelations.AdditionalLinks.IsNotNull() && externalRelations.AdditionalLinks.Count > 0)
            {
                additionalLinksTreeList.Nodes.Clear();
                foreach (var ust in externalRelations.AdditionalLinks)
                {
                    TreeListNode parentNode = null;
                    bool internalAct = ust.IsInternal || ust.ExternalActInfo.IsNull();
                    TreeListNode ustNode = CreateNode(ust.Display, internalAct ? "" : "→", parentNode, additionalLinksTreeList);
                    ustNode.Tag = ust;

                    foreach (var art in ust)
                    {
                        AddArtNode(internalAct, ustNode, art, additionalLinksTreeList);
                    }
                }

                additionalLinksTreeList.ExpandAll();
                btnShowAdditionalLinks.Checked = true;
            }
        }

        /// <summary>
        /// Adds a unit node and then, when present, an AP child for Package and an RN child for
        /// DecisionPackage, each showing its TotalCount in the second cell. Sub-units follow
        /// recursively. Example: a unit whose Package has TotalCount 4 gets a child "Podobne
        /// (Dz.Urz.)" showing "4". The arrow is left out for internal acts and for units with
        /// status NewElement.
        /// </summary>
        private void AddArtNode(bool internalAct, TreeListNode node, SolmerenLegalBasisUnit art, TreeList treeList = null)
        {
            var artNode = CreateNode(art.Display, internalAct || art.Status == CommonShared.Enumerations.LegalActUnitStatus.NewElement ? "" : "→", node, treeList);
            artNode.Tag = art;
            if (art.Package.IsNotNull())
            {
                var artNodeAP = CreateNode(AP, art.Package.TotalCount, artNode, treeList);
                // Package nodes are tagged with the package, not a unit, so TreeList_MouseDown
                // ignores clicks on them.
                artNodeAP.Tag = art.Package;
            }
            if (art.DecisionPackage.IsNotNull())
            {
                var artNodeAP = CreateNode(RN, art.DecisionPackage.TotalCount, artNode, treeList);
                artNodeAP.Tag = art.DecisionPackage;
            }

            if (art.Count > 0)
            {
                foreach (var p in art)
                {
                    AddArtNode(internalAct, artNode, p, treeList);
                }
            }
        }

        /// <summary>
        /// Appends a two-cell node of name and link text to treeList, defaulting to
        /// legislatorAsistantTreeList. A null link gives an empty cell; other values go through
        /// ToString, so TotalCount 4 becomes "4". currNode is always null, so a null parentNode
        /// appends at root level.
        /// </summary>
        private TreeListNode CreateNode(string name, object link = null, TreeListNode parentNode = null, TreeList treeList = null)
        {
            if (treeList.IsNull())
            {
                treeList = legislatorAsistantTreeList;
            }
            treeList.BeginUnboundLoad();
            TreeListNode currNode = null;
            TreeListNode nameNode = treeList.AppendNode(new object[] { name, link.IsNull() ? string.Empty : link.ToString() }, parentNode.IsNull() ? currNode : parentNode);
            treeList.EndUnboundLoad();
            return nameNode;
        }

        private void Tabs_SelectedPageChanged(object sender, DevExpress.XtraTab.TabPageChangedEventArgs e)
        {
            // Pages are matched by Name. The stored legal basis is loaded when the assistant tab
            // is opened with an empty tree.
            if (e.Page.Name == this.tabLegislatorAsistant.Name)
            {
                if (legislatorAsistantTreeList.Nodes.Count == 0)
                {
                    ShowLegalBasis(false);
                }
            }
        }

        #region Toolbox buttons

        /// <summary>
        /// If the stored relations already hold DefaultLegalBasisText, it is written into the
        /// document's legal-basis paragraph at once. Otherwise a one-shot handler is subscribed and
        /// recognition runs; when LegalBasisRecognized fires, the handler removes itself and writes
        /// the new text if the result has one. Any earlier pending handler is removed first, so
        /// repeated clicks keep at most one subscribed.
        /// </summary>
        private void btnRebuildLegalBasis_ItemClick(object sender, ItemClickEventArgs e)
        {
            ExternalRelations externalRelations;
            using (var externalRelationsController = new ExternalRelationsController())
            {
                externalRelations = externalRelationsController.GetExternalRelations();
            }

            if (!HasDefaultLegalBasisText(externalRelations))
            {
                DetachRebuildLegalBasisHandler();
                rebuildLegalBasisHandler = (object er, EventArgs eventArgs) =>
                {
                    //deregister subscription
                    DetachRebuildLegalBasisHandler();
                    // The event's sender carries the new ExternalRelations, which replaces the
                    // captured variable.
                    externalRelations = er as ExternalRelations;
                    if (HasDefaultLegalBasisText(externalRelations))
                    {
                        SetLegalBasisText(externalRelations.SolmerenLegalBasis.DefaultLegalBasisText);
                    }
                };
                LegalBasisRecognized += rebuildLegalBasisHandler;
                RecognizeLegalBasis();
            }
            else
            {
                SetLegalBasisText(externalRelations.SolmerenLegalBasis.DefaultLegalBasisText);
            }
        }

        /// <summary>
        /// Replaces the range text of the first paragraph recognised as legal basis. Blank text, no
        /// matching paragraph or any COM error leaves the document unchanged.
        /// </summary>
        private void SetLegalBasisText(string newText)
        {
            if (newText.IsNotNullOrWhiteSpace())
            {
                try
                {
                    Paragraph lastParagraph = null;
                    foreach (Paragraph paragraph in Globals.ThisAddIn.Application.ActiveDocument.Paragraphs)
                    {
                        string paragraphText = paragraph.Range.Text;
                        if (LegalActUnit.LegalBasis.IsAs(paragraphText))
                        {
                            lastParagraph = paragraph;
                            break;
                        }
                    }
                    if (lastParagraph.IsNotNullOrMissing())
                    {

                        lastParagraph.Range.Text = newText;
                    }
                }
                catch { }
            }
        }

        /// <summary>
        /// Inserts text at End - 1 of the first legal-basis paragraph, just before its paragraph
        /// mark, so the new text continues that paragraph. Example: for a paragraph range ending at
        /// 150, the text goes in at 149. The point is selected first, which moves the cursor there.
        /// </summary>
        private void AppendLegalBasisText(string newText)
        {
            if (newText.IsNotNullOrWhiteSpace())
            {
                try
                {
                    var document = Globals.ThisAddIn.Application.ActiveDocument;
                    Paragraph lastParagraph = null;
                    foreach (Paragraph paragraph in document.Paragraphs)
                    {
                        string paragraphText = paragraph.Range.Text;
                        if (LegalActUnit.LegalBasis.IsAs(paragraphText))
                        {
                            lastParagraph = paragraph;
                            break;
                        }
                    }
                    if (lastParagraph.IsNotNullOrMissing())
                    {
                        object start = lastParagraph.Range.End - 1;
                        var range = document.Range(ref start, ref start);
                        range.Select();
                        range.Text = newText;
                    }
                }
                catch { }
            }
        }

        /// <summary>
        /// True only when the relations, their SolmerenLegalBasis and a non-empty
        /// DefaultLegalBasisText all exist. Each null is checked before the next member is read.
        /// </summary>
        private bool HasDefaultLegalBasisText(ExternalRelations externalRelations)
        {
            return externalRelations.IsNotNull() && externalRelations.SolmerenLegalBasis.IsNotNull() && externalRelations.SolmerenLegalBasis.DefaultLegalBasisText.IsNotNullOrEmpty();
        }

        /// <summary>
        /// Shows FindLegalActControl in a modal dialog. The loop shows it again while OK is pressed
        /// with no act selected, and Cancel returns with no change. The chosen act becomes a clause
        /// starting with " i " that is appended to the legal-basis paragraph, and recognition then
        /// runs again so the tree reflects the edited text.
        /// </summary>
        private void btnAddToLegalBasis_ItemClick(object sender, ItemClickEventArgs e)
        {
            using (var findLegalActUserControl = new FindLegalActControl(RegulationController) 
            { 
                Dock = System.Windows.Forms.DockStyle.Fill
            })
            {
                var dialogArgs = new XtraDialogArgs
                {
                    Content = findLegalActUserControl,
                    Caption = "Dodaj akt do podstawy prawnej",
                    Buttons = new[] { DialogResult.OK, DialogResult.Cancel },
                    Owner = this
                };
                dialogArgs.Showing += (_sender, eventArgs) =>
                {
                    // The dialog is sized 1000 by 600 and centred on the owner. When shown,
                    // pending messages are processed before the search control gets focus.
                    eventArgs.Form.AutoScaleMode = AutoScaleMode.Dpi;
                    eventArgs.Form.StartPosition = FormStartPosition.CenterParent;
                    eventArgs.Form.Width = 1000;
                    eventArgs.Form.Height = 600;
                    eventArgs.Form.Shown += (f, ae) =>
                    {
                        var form = f as Form;

                        if (form.IsNotNull())
                        {
                            Application.DoEvents();
                            var control = form.GetControl<FindLegalActControl>();
                            control.TabIndex = 0;
                            control.Focus();
                            // Clearing AcceptButton keeps Enter inside the search control from
                            // closing the dialog with OK.
                            form.AcceptButton = null;
                        }
                    };
                    eventArgs.Buttons[DialogResult.OK].Text = "Zastosuj";
                    eventArgs.Buttons[DialogResult.Cancel].Text = "Anuluj";
                };
                while (true)
                {
                    if (XtraDialog.Show(dialogArgs) == DialogResult.OK)
                    {
                        if (findLegalActUserControl.SelectedLegalAct.IsNull())
                        {
                            XtraMessageBox.Show("Nie zaznaczono żadnego aktu prawnego!", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                        else
                        {
                            break;
                        }
                    }
                    else
                    {
                        return;
                    }
                }

                LegalActSimpleModel legalAct = findLegalActUserControl.SelectedLegalAct;
                if (legalAct.IsNotNull())
                {
                    // The clause is built in this order: " i ", the unit text or "art. 1 " when
                    // empty, the act type's genitive name, "Nr " and the number when present, the
                    // legislative body with no trailing space, the date part and the title.
                    // Example: unit text "art. 5" and number "12" give " i art. 5 <type> Nr 12
                    // ...".
                    string legalBasisText = " i ";
                    if (!findLegalActUserControl.UnitText.IsNotNullOrEmpty())
                    {
                        legalBasisText += "art. 1 ";
                    }
                    else
                    {
                        legalBasisText += findLegalActUserControl.UnitText + " ";
                    }
                    legalBasisText += legalAct.ActType.GetGenetiveNameValue() + " ";
                    if (legalAct.Number.IsNotNullOrEmpty())
                    {
                        legalBasisText += "Nr " + legalAct.Number + " ";
                    }
                    if (legalAct.LegislativeBody.IsNotNullOrEmpty())
                    {
                        legalBasisText += legalAct.LegislativeBody;
                    }
                    legalBasisText += legalAct.Date.GetDateName("z dnia", "r. ");
                    legalBasisText += legalAct.Title;

                    AppendLegalBasisText(legalBasisText);
                    // Recognition reads the paragraph again, now including the appended clause.
                    RecognizeLegalBasis();
                }
            }
        }

        /// <summary>
        /// Shows loading panels on both trees and runs UpdateFromBeltetoSolmeren. On success the
        /// result is drawn and the assistant tab selected; on failure the error is logged, both
        /// panels hidden and the message shown. All UI work goes through SafeInvoke.
        /// </summary>
        private void btnUpdateFromBeltetoSolmeren_ItemClick(object sender, ItemClickEventArgs e)
        {
            legislatorAsistantTreeList.ShowLoadingPanel();
            additionalLinksTreeList.ShowLoadingPanel();
            UpdateFromBeltetoSolmeren().ContinueWith(t =>
            {
                if (t.Exception.IsNotNull())
                {
                    Globals.ThisAddIn.Logger.Execute(t.Exception);
                    this.SafeInvoke(f =>
                    {
                        f.legislatorAsistantTreeList.HideLoadingPanel();
                        f.additionalLinksTreeList.HideLoadingPanel();
                        XtraMessageBox.Show(t.Exception.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    });
                }
                else
                {
                    this.SafeInvoke(f =>
                    {
                        var result = t.Result;
                        f.ShowLegalBasis(true, result);
                        f.legislatorAsistantTreeList.HideLoadingPanel();
                        f.additionalLinksTreeList.HideLoadingPanel();
                    });
                }
            });
        }

        
        /// <summary>
        /// For all LegalBasis units
        /// </summary>
        /// <returns></returns>
        private async Task<ExternalRelations> UpdateFromBeltetoSolmeren()
        {
            // Has two paths. Without stored DefaultLegalBasisText, it scans the document for the
            // date and legal-basis text, queries again and refreshes every additional link from
            // its stored Tag sentence. With it, it queries again using that stored text and the
            // current time, leaving additional links as they are. Both paths save through the same
            // controller, which stays open across the awaits.
            ExternalRelations externalRelations = null;
            var documentDate = DateTime.Now;
            using (var externalRelationsController = new ExternalRelationsController())
            {
                externalRelations = externalRelationsController.GetExternalRelations();

                if (!HasDefaultLegalBasisText(externalRelations))
                {
                    string legalBasisText = null;
                    try
                    {
                        foreach (Paragraph paragraph in Globals.ThisAddIn.Application.ActiveDocument.Paragraphs)
                        {
                            string paragraphText = paragraph.Range.Text;
                            if (LegalActUnit.DocumentDate.IsAs(paragraphText))
                            {
                                // Unlike GetDocumentDate, an empty parsed date is not replaced
                                // with now here.
                                documentDate = paragraphText.FromDateName();
                            }
                            if (LegalActUnit.LegalBasis.IsAs(paragraphText))
                            {
                                legalBasisText = paragraphText;
                                break;
                            }
                        }
                    }
                    catch { }

                    // legalBasisText stays null when no legal-basis paragraph was found and is
                    // passed as it is.
                    SolmerenLegalBasis solmerenLegalBasis = await RegulationController.GetZipxMetadata(legalBasisText, documentDate);
                    if (externalRelations.IsNull())
                    {
                        externalRelations = new ExternalRelations
                        {
                            SolmerenLegalBasis = solmerenLegalBasis
                        };
                    }
                    else
                    {
                        externalRelations.SolmerenLegalBasis = solmerenLegalBasis;
                    }

                    //additional links
                    if (externalRelations.AdditionalLinks.IsNotNull() && externalRelations.AdditionalLinks.Count > 0)
                    {
                        // Each link's Tag holds the sentence it was created from, set in
                        // btnAddAdditionalLink_ItemClick and GetUpdatedAdditionalLinks. Refreshing
                        // therefore repeats those queries with the current document date.
                        IEnumerable<string> legalBasisList = externalRelations.AdditionalLinks.Select(x => x.Tag);
                        externalRelations.AdditionalLinks = await GetUpdatedAdditionalLinks(legalBasisList, documentDate);
                    }

                    externalRelationsController.SetExternalRelations(externalRelations);
                }
                else
                {
                    SolmerenLegalBasis solmerenLegalBasis = await RegulationController.GetZipxMetadata(externalRelations.SolmerenLegalBasis.DefaultLegalBasisText, documentDate);
                    externalRelations.SolmerenLegalBasis = solmerenLegalBasis;
                    externalRelationsController.SetExternalRelations(externalRelations);
                }
            }
            return externalRelations;
        }

        /// <summary>
        /// Uses the same dialog loop as adding to the legal basis, but builds a separate "Na
        /// podstawie ..." sentence that is never written into the document. The sentence is queried
        /// with the document date, and each returned act is tagged with it, appended to
        /// AdditionalLinks, saved and shown. The last SafeInvoke runs after both branches, so the
        /// loading panel is hidden in every outcome.
        /// </summary>
        private void btnAddAdditionalLink_ItemClick(object sender, ItemClickEventArgs e)
        {
            using (var findLegalActUserControl = new FindLegalActControl(RegulationController)
            {
                Dock = System.Windows.Forms.DockStyle.Fill
            })
            {
                var dialogArgs = new XtraDialogArgs
                {
                    Content = findLegalActUserControl,
                    Caption = "Dodaj akt powiązany",
                    Buttons = new[] { DialogResult.OK, DialogResult.Cancel },
                    Owner = this
                };
                dialogArgs.Showing += (_sender, eventArgs) =>
                {
                    eventArgs.Form.AutoScaleMode = AutoScaleMode.Dpi;
                    eventArgs.Form.StartPosition = FormStartPosition.CenterParent;
                    eventArgs.Form.Width = 1000;
                    eventArgs.Form.Height = 600;
                    eventArgs.Form.Shown += (f, ae) =>
                    {
                        var form = f as Form;
                        if (form.IsNotNull())
                        {
                            Application.DoEvents();
                            var control = form.GetControl<FindLegalActControl>();
                            control.TabIndex = 0;
                            control.Focus();
                            form.AcceptButton = null;
                        }
                    };
                    eventArgs.Buttons[DialogResult.OK].Text = "Zastosuj";
                    eventArgs.Buttons[DialogResult.Cancel].Text = "Anuluj";
                };
                while (true)
                {
                    if (XtraDialog.Show(dialogArgs) == DialogResult.OK)
                    {
                        if (findLegalActUserControl.SelectedLegalAct.IsNull())
                        {
                            XtraMessageBox.Show("Nie zaznaczono żadnego aktu prawnego!", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                        else
                        {
                            break;
                        }
                    }
                    else
                    {
                        return;
                    }
                }

                LegalActSimpleModel legalAct = findLegalActUserControl.SelectedLegalAct;
                if (legalAct.IsNotNull())
                {
                    // Taken from the first date paragraph of the document, or now.
                    DateTime documentDate = GetDocumentDate();
                    string legalBasisText = "Na podstawie ";
                    if (!findLegalActUserControl.UnitText.IsNotNullOrEmpty())
                    {
                        legalBasisText += "art. 1 ";
                    }
                    else
                    {
                        legalBasisText += findLegalActUserControl.UnitText + " ";
                    }
                    legalBasisText += legalAct.ActType.GetGenetiveNameValue() + " ";
                    if (legalAct.Number.IsNotNullOrEmpty())
                    {
                        legalBasisText += "Nr " + legalAct.Number + " ";
                    }
                    if (legalAct.LegislativeBody.IsNotNullOrEmpty())
                    {
                        legalBasisText += legalAct.LegislativeBody;
                    }
                    legalBasisText += legalAct.Date.GetDateName("z dnia", "r. ");
                    legalBasisText += legalAct.Title;

                    additionalLinksTreeList.ShowLoadingPanel();
                    RegulationController.GetZipxMetadata(legalBasisText, documentDate).ContinueWith(t =>
                    {
                        if (t.Exception.IsNotNull())
                        {
                            Globals.ThisAddIn.Logger.Execute(t.Exception);
                            this.SafeInvoke(f =>
                            {
                                XtraMessageBox.Show(t.Exception.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            });
                        }
                        else
                        {
                            var result = t.Result;
                            if (result.IsNotNull())
                            {
                                ExternalRelations externalRelations;
                                using (var externalRelationsController = new ExternalRelationsController())
                                {
                                    externalRelations = externalRelationsController.GetExternalRelations();
                                    if (externalRelations.IsNull())
                                    {
                                        externalRelations = new ExternalRelations();
                                    }
                                    // One sentence can yield several acts, and all of them share
                                    // the same Tag. Removal later matches on SolmerenBeltetoId,
                                    // not on this Tag.
                                    foreach (var ust in result.LegalBasisActsTree)
                                    {
                                        ust.Tag = legalBasisText;
                                        externalRelations.AdditionalLinks.Add(ust);
                                    }
                                    externalRelationsController.SetExternalRelations(externalRelations);
                                }

                                this.SafeInvoke(f =>
                                {
                                    f.ShowLegalBasis(true, externalRelations);
                                });
                            }
                        }

                        this.SafeInvoke(f =>
                        {
                            f.additionalLinksTreeList.HideLoadingPanel();
                        });
                    });
                }
            }
        }

        /// <summary>
        /// Returns the date from the first date paragraph in the whole document. It falls back to
        /// now when there is none, when parsing gives an empty date, or when a COM error occurs.
        /// Unlike the recognition scan, it does not stop at the legal-basis paragraph.
        /// </summary>
        private static DateTime GetDocumentDate()
        {
            DateTime documentDate = DateTime.Now;
            try
            {
                foreach (Paragraph paragraph in Globals.ThisAddIn.Application.ActiveDocument.Paragraphs)
                {
                    string paragraphText = paragraph.Range.Text;
                    if (LegalActUnit.DocumentDate.IsAs(paragraphText))
                    {
                        documentDate = paragraphText.FromDateName();
                        if (documentDate.IsEmpty())
                        {
                            documentDate = DateTime.Now;
                        }
                        break;
                    }
                }
            }
            catch { }

            return documentDate;
        }

        /// <summary>
        /// Refresh data for AdditionalLinks
        /// </summary>
        private void UpdateAdditionalLinks()
        {
            // Runs only when the links tree already has nodes.
            if (additionalLinksTreeList.Nodes.Count > 0)
            {
                additionalLinksTreeList.ShowLoadingPanel();
                ExternalRelations externalRelations;
                using (var externalRelationsController = new ExternalRelationsController())
                {
                    externalRelations = externalRelationsController.GetExternalRelations();
                    // Each stored link's Tag sentence is queried again. The refreshed list
                    // replaces AdditionalLinks in memory and is redrawn, but is not written back
                    // through SetExternalRelations here.
                    var legalBasisList = externalRelations.AdditionalLinks.Select(x => x.Tag);
                    var documentDate = GetDocumentDate();
                    GetUpdatedAdditionalLinks(legalBasisList, documentDate).ContinueWith(t =>
                    {
                        if (t.Exception.IsNotNull())
                        {
                            Globals.ThisAddIn.Logger.Execute(t.Exception);
                            this.SafeInvoke(f =>
                            {
                                XtraMessageBox.Show(t.Exception.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            });
                        }
                        else
                        {
                            externalRelations.AdditionalLinks = t.Result;
                            // An empty result leaves the tree showing the old nodes.
                            if (externalRelations.AdditionalLinks.Count > 0)
                            {
                                this.SafeInvoke(f =>
                                {
                                    f.ShowAttitionalLinks(externalRelations);
                                });
                            }
                        }

                        this.SafeInvoke(f =>
                        {
                            f.additionalLinksTreeList.HideLoadingPanel();
                        });
                    });
                }
            }
        }

        private void btnRefreshAdditionalLinks_ItemClick(object sender, ItemClickEventArgs e)
        {
            UpdateAdditionalLinks();
        }

        /// <summary>
        /// Update legal links
        /// </summary>
        /// <param name="legalBasisList"></param>
        /// <param name="date"></param>
        /// <returns></returns>
        private async Task<SolmerenLegalBasisActs> GetUpdatedAdditionalLinks(IEnumerable<string> legalBasisList, DateTime date)
        {
            // Queries each sentence in turn, awaiting one before the next, and keeps the input
            // order. Null results are skipped. Each returned act is tagged with its source
            // sentence so a later refresh can repeat the query. Duplicate sentences yield
            // duplicate acts, and an empty input yields an empty list.
            SolmerenLegalBasisActs result = new SolmerenLegalBasisActs();
            foreach (var legalBasis in legalBasisList)
            {
                SolmerenLegalBasis legalBasisActsTree = await RegulationController.GetZipxMetadata(legalBasis, date);
                if (legalBasisActsTree.IsNotNull())
                {
                    foreach (var ust in legalBasisActsTree.LegalBasisActsTree)
                    {
                        ust.Tag = legalBasis;
                        result.Add(ust);
                    }
                }
            }
            return result;
        }

        private void btnRemoveAdditionalLink_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Does nothing when the tree is empty or no node is focused.
            if (additionalLinksTreeList.Nodes.Count > 0)
            {
                var node = additionalLinksTreeList.FocusedNode;
                if (node.IsNotNull())
                {
                    //find root node if is not root node
                    if (node.RootNode.IsNotNull())
                    {
                        // The focused node is replaced by its RootNode, so a click on any unit
                        // removes the whole act it belongs to.
                        node = node.RootNode;
                    }

                    using (var externalRelationsController = new ExternalRelationsController())
                    {
                        var externalRelations = externalRelationsController.GetExternalRelations();
                        SolmerenLegalBasisAct regulation = node.Tag as SolmerenLegalBasisAct;
                        if (regulation.IsNotNull() && XtraMessageBox.Show("Czy na pewno usunąć powiązany przepis '" + regulation.Display + "'?", Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                        {
                            // Matched by SolmerenBeltetoId, and only the first match is removed. Other
                            // stored links with the same id stay.
                            var item = externalRelations.AdditionalLinks.Where(x => x.SolmerenBeltetoId.Equals(regulation.SolmerenBeltetoId)).FirstOrDefault();
                            if (item.IsNotNull())
                            {
                                externalRelations.AdditionalLinks.Remove(item);
                            }
                            else
                            {
                                // When the stored list has no match, this throws before either the
                                // tree or the stored relations are changed.
                                throw new Exception("Nie znaleziono przepisu w metadanych!");
                            }
                            // Tree and store are changed only after the user confirms, and the
                            // store is saved last.
                            additionalLinksTreeList.Nodes.Remove(node);
                            additionalLinksTreeList.ExpandAll();
                            externalRelationsController.SetExternalRelations(externalRelations);
                        }
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// Writes a newly generated id to the custom property "Legislator ID". It updates the
        /// property when ReadDocumentProperty finds it and adds a string property otherwise. Any
        /// COM error is ignored.
        /// </summary>
        private void SetDocumentModifed()
        {
            try
            {
                Microsoft.Office.Core.DocumentProperties customDocumentProperties = (Microsoft.Office.Core.DocumentProperties)Globals.ThisAddIn.Application.ActiveDocument.CustomDocumentProperties;
                var legislatorIdProperty = ReadDocumentProperty("Legislator ID");
                if (legislatorIdProperty.IsNotNull())
                {
                    customDocumentProperties["Legislator ID"].Value = CommonSharedStringExtensions.GenerateId();
                }
                else
                {
                    customDocumentProperties.Add("Legislator ID", false, Microsoft.Office.Core.MsoDocProperties.msoPropertyTypeString, CommonSharedStringExtensions.GenerateId(), Type.Missing);
                }
            }
            catch { }
        }

        /// <summary>
        /// Scans the custom properties for an exact, case-sensitive name match and returns the
        /// first one's value as text, or null when there is none.
        /// </summary>
        private string ReadDocumentProperty(string propertyName)
        {
            Microsoft.Office.Core.DocumentProperties customDocumentProperties = (Microsoft.Office.Core.DocumentProperties)Globals.ThisAddIn.Application.ActiveDocument.CustomDocumentProperties;
            foreach (Microsoft.Office.Core.DocumentProperty prop in customDocumentProperties)
            {
                if (prop.Name == propertyName)
                {
                    return prop.Value.ToString();
                }
            }
            return null;
        }

        /// <summary>
        /// Cell-style handler shared by both assistant trees. AP and RN nodes, found by caption,
        /// get a bold first column. For act nodes, annulled status colours all cells. In the first
        /// column, internal acts are drawn bold in a fixed colour and external ones bold and
        /// underlined, and then any of the four listed RelationKind values overrides the colour.
        /// Unit nodes with any status other than Valid are recoloured.
        /// </summary>
        private void NodeCellStyle(object sender, GetCustomNodeCellStyleEventArgs e)
        {
            if (e.Node.GetDisplayText(0).Equals(RN) || e.Node.GetDisplayText(0).Equals(AP))
            {
                if (e.Column.AbsoluteIndex == 0)
                {
                    e.Appearance.Font = new Font(e.Appearance.Font, FontStyle.Bold);
                }
            }

            if (e.Node.Tag is SolmerenLegalBasisAct)
            {
                SolmerenLegalBasisAct ust = e.Node.Tag as SolmerenLegalBasisAct;
                if (ust.IsNotNull())
                {
                    if (ust.Status == CommonShared.Enumerations.BELTETOLegalActStatus.Annuled)
                    {
                        e.Appearance.ForeColor = "#006400".FromHex();
                    }
                    if (e.Column.AbsoluteIndex == 0)
                    {
                        if (ust.IsInternal)
                        {
                            e.Appearance.Font = new Font(e.Appearance.Font, FontStyle.Bold);
                            e.Appearance.ForeColor = "#636363".FromHex();
                        }
                        else
                        {
                            e.Appearance.Font = new Font(e.Appearance.Font, FontStyle.Bold | FontStyle.Underline);
                        }
                        switch (ust.RelationKind)
                        {
                            case CommonShared.Enumerations.LegalBasisRelationKind.All:
                                e.Appearance.ForeColor = "#685E34".FromHex();
                                break;
                            case CommonShared.Enumerations.LegalBasisRelationKind.Internal:
                                e.Appearance.ForeColor = "#57007F".FromHex();
                                break;
                            case CommonShared.Enumerations.LegalBasisRelationKind.Own:
                                e.Appearance.ForeColor = "#756A7C".FromHex();
                                break;
                            case CommonShared.Enumerations.LegalBasisRelationKind.Others:
                                e.Appearance.ForeColor = "#B200FF".FromHex();
                                break;
                        }
                    }
                }
            }
            else if (e.Node.Tag is SolmerenLegalBasisUnit)
            {
                SolmerenLegalBasisUnit art = e.Node.Tag as SolmerenLegalBasisUnit;
                if (art.IsNotNull())
                {
                    if (art.Status != CommonShared.Enumerations.LegalActUnitStatus.Valid)
                    {
                        e.Appearance.ForeColor = "#FF0000".FromHex();
                    }
                }
            }
        }

        /// <summary>
        /// Click handler shared by both assistant trees. Only clicks in column 1, the count or link
        /// column, do anything: units open their text through ShowUnit, and acts open their Link in
        /// the external program. Package nodes match neither type and are ignored.
        /// </summary>
        private void TreeList_MouseDown(object sender, MouseEventArgs e)
        {
            TreeListHitInfo hi = (sender as TreeList).CalcHitInfo(e.Location);
            if (hi.HitInfoType == HitInfoType.Cell)
            {
                var node = hi.Node as TreeListNode;
                if (node.IsNotNull() && hi.Column.AbsoluteIndex == 1)
                {
                    if (node.Tag is SolmerenLegalBasisUnit)
                    {
                        ShowUnit(node);
                    }
                    else if (node.Tag is SolmerenLegalBasisAct)
                    {
                        NavigateBeltetoUrl(node.Tag as SolmerenLegalBasisAct);
                    }
                }
            }
        }

        /// <summary>
        /// Shows a unit's text. Cached HTML is used first; otherwise the text is fetched by
        /// SolmerenBeltetoId and cached on the unit. With neither, the unit's link is opened; with none of
        /// these, an error is shown.
        /// </summary>
        private void ShowUnit(TreeListNode node)
        {
            // The nearest act above the node supplies PublishNumber for the window caption.
            var ust = GetMeltazaRelation(node);
            var art = node.Tag as SolmerenLegalBasisUnit;
            var artHtml = art.GetHtml();
            if (artHtml.IsNotNullOrEmpty())
            {
                var form = CreateWebBrowserForm(artHtml, "BELTETO Meltaza :: " + ust.PublishNumber + " " + art.Display, art.Link);
                // The form's Tag carries the unit's id.
                form.Tag = art.SolmerenBeltetoId;
                form.ShowDialog();
                return;
            }
            else if (art.SolmerenBeltetoId != 0)
            {
                // The panel is shown on whichever tree the node belongs to and hidden on the same
                // tree at the end.
                node.TreeList.ShowLoadingPanel();
                // The same flag is passed for both dark-mode arguments of the history request.
                bool darkMode = GetDarkMode();
                RegulationController.GetUnitHistoryHtmlForAmendmentId(art.SolmerenBeltetoId, darkMode, darkMode).ContinueWith(t =>
                {
                    if (t.Exception.IsNotNull())
                    {
                        Globals.ThisAddIn.Logger.Execute(t.Exception);
                        this.SafeInvoke(f =>
                        {
                            XtraMessageBox.Show(t.Exception.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        });
                    }
                    else
                    {
                        var result = t.Result;
                        if (result.IsNotNull())
                        {
                            // After the await, the node is looked up again by SolmerenBeltetoId, because
                            // the trees may have been rebuilt meanwhile. The first unit with that
                            // id in either tree is used.
                            var selectedNode = GetNodeByBeltetoSolmerenId(art.SolmerenBeltetoId);
                            if (selectedNode.IsNotNull())
                            {
                                var _ust = GetMeltazaRelation(selectedNode);
                                var _art = selectedNode.Tag as SolmerenLegalBasisUnit;
                                // Caching the HTML on the unit makes the next click take the first
                                // branch without a request.
                                _art.SetHtml(result);

                                this.SafeInvoke(f =>
                                {
                                    var form = f.CreateWebBrowserForm(result, "BELTETO Meltaza :: " + _ust.PublishNumber + " " + _art.Display, _art.Link);
                                    form.Tag = _art.SolmerenBeltetoId;
                                    form.ShowDialog();
                                });
                            }
                        }
                    }

                    // Runs after every outcome, so the loading panel never stays visible.
                    this.SafeInvoke(x =>
                    {
                        node.TreeList.HideLoadingPanel();
                    });
                });
            }
            else if (art.Link.IsNotNullOrEmpty())
            {
                NavigateBeltetoUrl(art);
            }
            else
            {
                if (art.IsNotNull())
                {
                    XtraMessageBox.Show("Wskazany " + art.FullUnitMark + " nie został znaleziony w BELTETO Meltaza", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                {
                    XtraMessageBox.Show("Wskazany artykuł nie został odnaleziony!", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        private bool GetDarkMode()
        {
            // True when the active skin name contains "Dark" or "Black". Example: "Office 2019
            // Black" returns true.
            if (DevExpress.LookAndFeel.UserLookAndFeel.Default.ActiveSkinName.ContainsInTable(false, "Dark", "Black"))
            {
                return true;
            }
            return false;
        }

        private void NavigateBeltetoUrl(SolmerenLegalBasisAct act)
        {
            // Acts without a link open nothing.
            if(act.Link.IsNotNullOrEmpty())
            {
                NavigateBeltetoUrl(act.Link);
            }
        }

        private void NavigateBeltetoUrl(SolmerenLegalBasisUnit unit)
        {
            // Units without a link open nothing.
            if (unit.Link.IsNotNullOrEmpty())
            {
                NavigateBeltetoUrl(unit.Link);
            }
        }

        /// <summary>
        /// Starts BELTETO.Meltaza.exe from the directory returned by
        /// GetLegislatorDirectoryController. It writes {"Link":"&lt;url&gt;"} to a file named by a
        /// generated id under the temp folder's Legislator subfolder and passes that file path in
        /// quotes. File.WriteAllText needs that subfolder to exist already. Process.Start returns
        /// without waiting for the program.
        /// </summary>
        private void NavigateBeltetoUrl(string url)
        {
            string appendix = string.Empty;
            using (var controller = new GetLegislatorDirectoryController())
            {
                appendix = controller.Execute();
            }
            var path = Path.Combine(appendix, "BELTETO.Meltaza.exe");

            var parameters = new
            {
                Link = url
            };
            var tempPath = Path.Combine(Path.Combine(Path.GetTempPath(), "Legislator"), CommonSharedStringExtensions.GenerateId() + ".json");
            var json = JsonConvert.SerializeObject(parameters);
            File.WriteAllText(tempPath, json, Encoding.UTF8);


            Process.Start(path, "\"" + tempPath + "\"");
        }

        /// <summary>
        /// Walks up through parent nodes to the first one tagged with an act. Example: sub-unit,
        /// then unit, then the root act. Returns null when no ancestor is an act.
        /// </summary>
        private SolmerenLegalBasisAct GetMeltazaRelation(TreeListNode node)
        {
            if (node.IsNotNull())
            {
                if (node.Tag is SolmerenLegalBasisAct)
                {
                    return node.Tag as SolmerenLegalBasisAct;
                }

                if (node.ParentNode.IsNotNull())
                {
                    return GetMeltazaRelation(node.ParentNode);
                }
            }
            return null;
        }

        /// <summary>
        /// Builds a complete HTML page. The background is chosen by skin name: "Office 2019 Black",
        /// "Office 2019 Dark" or a default. The page holds a centred header with the type
        /// description, the date when present and the short title, then a journal link when
        /// ExternalActInfo has a journal, followed by the given HTML.
        /// </summary>
        private string GetLegalActHtml(SolmerenLegalBasisAct ust, string ustHtml)
        {
            var backGroundColor = "#E0E0E0";
            switch (DevExpress.LookAndFeel.UserLookAndFeel.Default.ActiveSkinName)
            {
                case "Office 2019 Black":
                    backGroundColor = "#262626";
                    break;
                case "Office 2019 Dark":
                    backGroundColor = "#969696";
                    break;
                default:
                    backGroundColor = "#E0E0E0";
                    break;
            }
            string result = "<html lang=\"en\" xmlns=\"http://www.w3.org/1999/xhtml\">";
            result += "<head>";
            result += "  <meta charset=\"utf-8\" />";
            result += "  <title>" + ust.Type.GetDescription() + "</title>";
            result += "  <style>";
            result += "      body {font-family: Calibri, \"Courier New\", Courier, Monospace; background-color: " + backGroundColor + "; margin-top: 10px; margin-bottom: 10px;}";
            result += "      .content { margin: auto; max-width: 900px; background-color: #FFFFFF; border: solid 1px #CCCCCC; padding-left: 40px; padding-right: 40px; padding-top: 20px; padding-bottom: 10px; min-height: 96%;}";
            result += "      p {text-align: justify;}";
            result += " </style>";
            result += "</head>";
            result += "<body>";
            result += "<div class=\"content\">";
            result += "<div style=\"text-align: center;\"><p style=\"font-weight: bold; text-align: center;\">";
            result += ust.Type.GetDescription() + "</p>";
            if (ust.Date.HasValue)
            {
                result += "<p style=\"text-align: center;\">" + ust.Date.Value.GetDateName("z dnia") + "</p>";
            }
            result += "<p style=\"font-weight: bold; text-align: center;\">" + ust.ShortTitle + "</p></div>";
            if (ust.ExternalActInfo.IsNotNull() && ust.ExternalActInfo.Journal.IsNotNull())
            {
                result += "<p style=\"text-align: center;\">(<a href=\"" + ust.Link + "\">" + ust.ExternalActInfo.Journal.PublishNumber + "</a>)</p>";
            }
            result += "<br/>";
            result += ustHtml ;
            result += "</div>";
            result += "</body>";
            result += "</html>";
            return result;
        }


        /// <summary>
        /// Searches the assistant tree first and the additional-links tree second. It returns the
        /// first node tagged with a unit of that id, or null.
        /// </summary>
        private TreeListNode GetNodeByBeltetoSolmerenId(int id)
        {
            var found = legislatorAsistantTreeList.FindNode(node => 
                node.Tag is SolmerenLegalBasisUnit && (node.Tag as SolmerenLegalBasisUnit).SolmerenBeltetoId == id
            );

            if (found.IsNull() && additionalLinksTreeList.Nodes.Count > 0)
            {
                found = additionalLinksTreeList.FindNode(node =>
                    node.Tag is SolmerenLegalBasisUnit && (node.Tag as SolmerenLegalBasisUnit).SolmerenBeltetoId == id

                );
            }

            return found;
        }

        /// <summary>
        /// The form is returned unshown. The callers set its Tag to the unit's SolmerenBeltetoId before
        /// showing it.
        /// </summary>
        private Form CreateWebBrowserForm(string html, string caption, string beltetoUrl)
        {
            // LoadData receives the HTML, the caption and the link; showing the form is left to
            // the callers.
            BeltetoSolmerenUnitRibbonForm f = new BeltetoSolmerenUnitRibbonForm();
            f.LoadData(html, caption, beltetoUrl);
            return f;
        }
    }
}

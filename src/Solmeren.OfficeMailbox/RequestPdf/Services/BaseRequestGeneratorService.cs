/*
 * Builds a request letter as an Aspose.Words document and returns it as PDF bytes.
 * GenerateRequestPdf stores the model, sets the page layout and the Normal style, then calls the
 * write steps in a fixed order, so each block lands below the previous one in the body and the
 * footer text is written last. All steps share one DocumentBuilder whose cursor, font and
 * paragraph settings carry from step to step, so each step sets or resets the formatting it relies
 * on. Subclasses supply the request type, default title and default text, and can override the
 * text and attachment steps.
 */
using Solmeren.Common;
using Solmeren.Common.Enumerations;
using Solmeren.OfficeMailbox.Common;
using Solmeren.OfficeMailbox.RequestPdf.Model;
using Aspose.Words;
using Aspose.Words.Tables;

using CommonShared;

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Drawing;

namespace Solmeren.OfficeMailbox.RequestPdf.Services {
    internal abstract class BaseRequestGeneratorService : IRequestGeneratorService {
        /// <summary>
        /// Cached result of DefaultFontName; empty until the first read.
        /// </summary>
        private string defaultFontName;

        /// <summary>
        /// Created once in the constructor; every write step moves its cursor and changes its
        /// current font and paragraph format, and later steps inherit those settings.
        /// </summary>
        protected DocumentBuilder Builder { get; }
        protected Document Document { get => Builder.Document; }
        /// <summary>
        /// Set by GenerateRequestPdf before any step runs; the defaults, the legal basis and every
        /// write step read it, so it is null until then.
        /// </summary>
        protected DocumentModel Model { get; private set; }
        public const string NAME_SURENAME_FUNCTION = "Imię i nazwisko oraz pełniona funkcja osoby";
        public const string AUTHORIZED_TO_SIGN_PROPOSAL = "upoważnionej do podpisania wniosku";
        public const int DefaultFontSize = 12;
        /// <summary>
        /// Used only when the model's RequestText is empty and read at that point, so a subclass
        /// may compute it from Model.
        /// </summary>
        public abstract string DefaultText { get; }
        /// <summary>
        /// Used only when the model's DocumentTitle is empty; WriteTitle uppercases whatever it
        /// receives.
        /// </summary>
        public abstract string DefaultTitle { get; }
        public abstract RequestTypes RequestType { get; }
        /// <summary>
        /// On first read, picks the first of Segoe UI, Calibri and Times New Roman that
        /// Utils.FontInstalled reports, then caches it. The choice therefore depends on the machine
        /// running the generator and is checked once per instance.
        /// </summary>
        public string DefaultFontName {
            get {
                if (defaultFontName.IsNullOrEmpty()) {
                    if (Solmeren.Common.Utils.FontInstalled("Segoe UI")) {
                        defaultFontName = "Segoe UI";
                    } else if (Solmeren.Common.Utils.FontInstalled("Calibri")) {
                        defaultFontName = "Calibri";
                    } else {
                        defaultFontName = "Times New Roman";
                    }
                }

                return defaultFontName;
            }
        }

        public BaseRequestGeneratorService() {
            Builder = new DocumentBuilder();
        }
        protected string GetDefaultTitle() => RequestType.GetUppTitleValue();
        /// <summary>
        /// With withLegalBasis the legal basis sentence comes first, joined to the request type's
        /// text by a comma; otherwise the type's text is returned alone.
        /// </summary>
        protected string GetDefaultText( bool withLegalBasis = false ) => withLegalBasis ? $"{GetLegalBasisText()}, {RequestType.GetMineroRequestVariables().Text}" : $"{RequestType.GetMineroRequestVariables().Text}";
        /// <summary>
        /// Returns an empty string unless the model, its sender address and that address's district
        /// type are all set. It also returns empty for any receiver type not listed below. The
        /// district type's Id is cast directly to TerritorialDistrictType.
        /// </summary>
        protected string GetLegalBasisText() {
            string result = string.Empty;
            if (Model.IsNotNull() && Model.SenderAddress.IsNotNull() && Model.SenderAddress.DistrictType.IsNotNull()) {
                TerritorialDistrictType syt = (TerritorialDistrictType)Model.SenderAddress.DistrictType.Id;
                // Omws uses one opening wording and Rio and Inna share another; both choose the
                // cited article by district type, with miasto and gmina_miejska giving the same
                // sentence. Predefine uses one fixed sentence whatever the district.
                switch (Model.AdditionalReceiverType) {
                    case AdditionalReceiverType.Type.Omws:
                        switch (syt){
                            case TerritorialDistrictType.miasto: 
                                result = $"W związku z art. 81 ustawy z dnia 5 czerwca 1998 r. o samorządzie województwa (Dz. U. 2020 r. poz. 1668 z późn. zm.)";
                                break;
                            case TerritorialDistrictType.gmina_miejska: 
                                result = "W związku z art. 81 ustawy z dnia 5 czerwca 1998 r. o samorządzie województwa (Dz. U. 2020 r. poz. 1668 z późn. zm.)";
                                break;
                            case TerritorialDistrictType.gmina_wiejska:
                                result = $"W związku z art. 78 ustawy z dnia 5 czerwca 1998 r. o samorządzie powiatowym (Dz. U. z 2020 r. poz. 920 z późn. zm.) ";
                                break;
                            default:
                                result = $"W związku z art. 90 ustawy z dnia 8 marca 1990 r. o samorządzie gminnym (Dz. U. z 2020 r. poz. 713 z późn. zm.)";
                                break;
                        }
                        break;
                        
                    case AdditionalReceiverType.Type.Rio: 
                    case AdditionalReceiverType.Type.Inna:
                        switch (syt){
                            case TerritorialDistrictType.miasto: 
                                result = $"Zgodnie z art. 81 ustawy z dnia 5 czerwca 1998 r. o samorządzie województwa (Dz. U. 2020 r. poz. 1668 z późn. zm.)";
                                break;
                            case TerritorialDistrictType.gmina_miejska: 
                                result = "Zgodnie z art. 81 ustawy z dnia 5 czerwca 1998 r. o samorządzie województwa (Dz. U. 2020 r. poz. 1668 z późn. zm.)";
                                break;
                            case TerritorialDistrictType.gmina_wiejska:
                                result = $"Zgodnie z art. 78 ust. 1 ustawy z dnia 5 czerwca 1998 r. o samorządzie powiatowym (Dz. U. z 2020 r. poz. 920 z późn. zm.)";
                                break;
                            default:
                                result = $"Zgodnie z art. 90 ust. 2 ustawy z dnia 8 marca 1990 r. o samorządzie gminnym (Dz. U. z 2020 r. poz. 713 z późn. zm.)";
                                break;
                        }
                        break;
                    case AdditionalReceiverType.Type.Predefine:
                        result = $"Zgodnie z art. 15 ust. 1 w zw. z art. 13 ustawy z dnia 20 lipca 2000 r. o ogłaszaniu aktów normatywnych i niektórych innych aktów prawnych (Dz.U. z 2019 r. poz. 1461)";
                        break;
                }
            }

            return result;
        }

        /// <summary>
        /// Needs a non-null model. The model is stored in Model and is changed by the steps: empty
        /// RequestText and DocumentTitle are filled with the defaults.
        /// </summary>
        public virtual byte[] GenerateRequestPdf(DocumentModel model) {
            if (model.IsNull())
                throw new ArgumentNullException(nameof(model));

            Model = model;

            // Page setup and the Normal style come first so all later text takes the default font,
            // size and justification. The order of the write calls below is the top-to-bottom
            // order of blocks in the body.
            InitBuilder();
            WriteStatus();
            WriteRequestCityAndDate();
            WriteSender();
            WriteSignatureMark();
            WriteReceivers();
            WriteTitle();
            WriteText();
            WriteTechnicalProposal();
            WriteSignatures();
            WriteId();
            // Runs last because it moves the cursor into the footer and then back to the end of
            // the body.
            WriteDuplicateText();
                 
            // Save renders the whole document to PDF in memory, and the bytes are returned.
            using (MemoryStream stream = new MemoryStream()) {
                Builder.Document.Save(stream, SaveFormat.Pdf);
                return stream.ToArray();
            }
        }

        /// <summary>
        /// When the preview flag is set, writes a red 16 pt italic notice. It then resets the
        /// colour to black, the size to DefaultFontSize and italic off, so later text is
        /// unaffected.
        /// </summary>
        private void WriteStatus() {
            if (Model.ShowIsNotSendedLabel) {
                Builder.Italic = true;
                Builder.Font.Size = 16;
                Builder.Font.Color = Color.Red;
                Builder.Writeln("Podgląd wniosku przed wysłaniem");
                Builder.Font.Color = Color.Black;
                Builder.Font.Size = DefaultFontSize;
                Builder.Italic = false;
            }
        }

        /// <summary>
        /// Writes only an italic heading. The table itself comes from WriteAttachments, which
        /// switches to table form under the same flag.
        /// </summary>
        private void WriteTechnicalProposal() {
            if (Model.DrawTechnicalProposal) {
                Builder.Italic = true;
                Builder.Writeln("Uwagi Redakcji:");
                Builder.Italic = false;
            }
        }

        /// <summary>
        /// For duplicates, puts the generation time (yyyy-MM-dd and HH:mm from the local clock) and
        /// the request's xml identifier into the primary footer. The footer text repeats on every
        /// page that uses that footer.
        /// </summary>
        private void WriteDuplicateText() {
            if (Model.IsDuplicate) {
                var date = $"{DateTime.Now.ToString("yyyy-MM-dd")}";
                var time = $"{DateTime.Now.ToString("HH:mm")}";

                string headerFooterText = $"Dokument wygenerowany {date} g.{time} na podstawie wniosku xml: {Model.RequestXmlIssueID}";

                Builder.MoveToHeaderFooter(HeaderFooterType.FooterPrimary);
                Builder.Write(headerFooterText);
                // Returns the cursor to the body so the footer is not left as the insertion point.
                Builder.MoveToDocumentEnd();
            }
        }

        /// <summary>
        /// Clears the alignment, indent and spacing left by the centered signature block before
        /// writing the identifier lines.
        /// </summary>
        private void WriteId() {
            Builder.CurrentParagraph.ParagraphFormat.Alignment = ParagraphAlignment.Left;
            Builder.CurrentParagraph.ParagraphFormat.LeftIndent = 0;
            Builder.CurrentParagraph.ParagraphFormat.SpaceAfter = 0;
            Builder.CurrentParagraph.ParagraphFormat.SpaceBefore = 0;
            Builder.Italic = true;

            // The line referring to an earlier request is written only when ResponseToIssue has
            // text, and it is italic like the label below.
            if (Model.ResponseToIssue.IsNotNullOrEmpty()) {
                Builder.Writeln("Dotyczy wniosku o identyfikatorze xml: " + Model.ResponseToIssue);
            }

            Builder.Write("Identyfikator wniosku xml: ");
            Builder.Italic = false;
            Builder.Bold = true;
            Builder.Writeln(Model.RequestXmlIssueID);
            Builder.Bold = false;

            Builder.Writeln("a/a");
        }
        /// <summary>
        /// Writes nothing without an Employee. Otherwise the block is one paragraph, centered on a
        /// 10 cm left indent with 2 cm above and below. Its lines are split with line breaks so
        /// they all share that formatting.
        /// </summary>
        private void WriteSignatures() {
            if (Model.Employee.IsNotNull()) {
                Builder.CurrentParagraph.ParagraphFormat.FirstLineIndent = 0;
                Builder.CurrentParagraph.ParagraphFormat.Alignment = ParagraphAlignment.Center;
                Builder.CurrentParagraph.ParagraphFormat.LeftIndent = 10f.CentimetersToPoints();
                Builder.CurrentParagraph.ParagraphFormat.SpaceAfter = 2f.CentimetersToPoints();
                Builder.CurrentParagraph.ParagraphFormat.SpaceBefore = 2f.CentimetersToPoints();
                bool hideNameFn = Model.Employee.NotShowEmployeData;

                // The electronic-signature note is shown unless DocumentNotSigned is set.
                if (!Model.Employee.DocumentNotSigned) {
                    Builder.Italic = true;
                    Builder.Write("Dokument podpisany elektronicznie przez:");
                    Builder.Italic = false;
                    Builder.InsertBreak(BreakType.LineBreak);
                }

                // A dotted placeholder stands in when the name is empty or NotShowEmployeData
                // hides it; the function line below follows the same rule.
                if (Model.Employee.Name.IsNotNullOrEmpty() && !hideNameFn) {
                    Builder.Bold = true;
                    Builder.Write(Model.Employee.Name);
                    Builder.Bold = false;
                }
                else {
                    Builder.Write("..................... .....................");
                }

                Builder.InsertBreak(BreakType.LineBreak);
                    
                if (Model.Employee.Function.IsNotNullOrEmpty() && !hideNameFn) {
                    Builder.Bold = true;
                    Builder.Writeln(Model.Employee.Function);
                    Builder.Bold = false;
                }
                else {
                    Builder.Writeln("...........................................");
                }
            }
        }
        /// <summary>
        /// Zeroes spacing and indents first, because earlier steps leave them set on the current
        /// paragraph. It then writes the request text and the attachments, and, when Statement has
        /// text, a bold underlined heading followed by the statement.
        /// </summary>
        protected virtual void WriteText() {
            Builder.CurrentParagraph.ParagraphFormat.SpaceBefore = 0;
            Builder.CurrentParagraph.ParagraphFormat.SpaceAfter = 0;
            Builder.CurrentParagraph.ParagraphFormat.FirstLineIndent = 0;
            Builder.CurrentParagraph.ParagraphFormat.LeftIndent = 0;

            WriteRequestText();
            WriteAttachments();

            if (Model.Statement.IsNotNullOrEmpty()) {
                Builder.Bold = true;
                Builder.Underline = Underline.Single;
                Builder.CurrentParagraph.ParagraphFormat.Alignment = ParagraphAlignment.Justify;
                Builder.CurrentParagraph.ParagraphFormat.FirstLineIndent = 0;
                Builder.CurrentParagraph.ParagraphFormat.SpaceBefore = 10;
                Builder.Writeln("Informacje uzupełniające:");
                Builder.Bold = false;
                Builder.Underline = Underline.None;
                Builder.Writeln(Model.Statement);
                // After Writeln the cursor sits in the following paragraph, so this spacing
                // applies to that paragraph.
                Builder.CurrentParagraph.ParagraphFormat.SpaceAfter = 10;
            }
        }
        /// <summary>
        /// The text is justified with a 1 cm first-line indent. An empty RequestText is replaced
        /// with DefaultText on the model itself before it is written.
        /// </summary>
        protected virtual void WriteRequestText() {
            Builder.CurrentParagraph.ParagraphFormat.Alignment = ParagraphAlignment.Justify;
            Builder.CurrentParagraph.ParagraphFormat.FirstLineIndent = 1f.CentimetersToPoints();
            if ( Model.RequestText.IsNullOrEmpty()) {
                Model.RequestText = DefaultText;
            }
            Builder.Writeln(Model.RequestText);
        }
        /// <summary>
        /// Does nothing for a null or empty list. The font shrinks by 1 pt for the whole list or
        /// table and is restored afterwards. With DrawTechnicalProposal the attachments go into a
        /// table; otherwise they become list items with a 1 cm hanging indent, using dash bullets
        /// or default numbering.
        /// </summary>
        protected virtual void WriteAttachments(bool bullet = false) {
            if (Model.Attachments.IsNotNull() && Model.Attachments.Count > 0) {
                Builder.Font.Size -= 1;
                if (!Model.DrawTechnicalProposal) {
                    Builder.CurrentParagraph.ParagraphFormat.Alignment = ParagraphAlignment.Left;
                    Builder.CurrentParagraph.ParagraphFormat.FirstLineIndent = -1f.CentimetersToPoints();
                    if (bullet) {
                        Builder.ListFormat.ApplyBulletDefault();
                        Builder.ListFormat.List.ListLevels[0].NumberFormat = "-";
                    }
                    else {
                        Builder.ListFormat.ApplyNumberDefault();
                    }
                    WriteAttachments(Model.Attachments);
                    // Ends list formatting so the paragraphs written after the attachments are not
                    // list items.
                    Builder.ListFormat.RemoveNumbers();
                }else {
                    WriteTechnicalAttachments(Model.Attachments);
                }
                Builder.Font.Size += 1;
            }
        }
        /// <summary>
        /// The header row has seven cells: number, title and five headed columns. Each data row
        /// matches it with a running number ("1.", "2.", ...), the title when one is present, and
        /// five empty cells.
        /// </summary>
        protected virtual void WriteTechnicalAttachments( IEnumerable<AttachmentModel> attachments, bool writeName = false) {
            Builder.StartTable();
            // The font shrinks by 2 pt for the header row and a further 3 pt for the data rows,
            // and both are added back after the table ends.
            Builder.Font.Size -= 2;
            Builder.CurrentParagraph.ParagraphFormat.SpaceBefore = 0;
            Builder.CurrentParagraph.ParagraphFormat.SpaceAfter = 0;
            Builder.CurrentParagraph.ParagraphFormat.FirstLineIndent = 0;
            Builder.CurrentParagraph.ParagraphFormat.LeftIndent = 0;
            Builder.ParagraphFormat.Alignment = ParagraphAlignment.Left;
            Builder.ParagraphFormat.LeftIndent = 0;

            Builder.InsertCell();
            Builder.Font.Bold = true;
            Builder.CellFormat.PreferredWidth = PreferredWidth.FromPoints((double)35);
            Builder.CellFormat.SetPaddings(5.0, 5.0, 5.0, 5.0);
            Builder.CellFormat.VerticalAlignment = CellVerticalAlignment.Center;
            Builder.Write("L.P.");
            Builder.InsertCell();
            Builder.CellFormat.VerticalAlignment = CellVerticalAlignment.Center;
            Builder.CellFormat.PreferredWidth = PreferredWidth.FromPercent((double)50);
            Builder.CellFormat.SetPaddings(5.0, 5.0, 5.0, 5.0);
            Builder.Write("Tytuł aktu");
            Builder.InsertCell();
            Builder.CellFormat.VerticalAlignment = CellVerticalAlignment.Center;
            Builder.CellFormat.PreferredWidth = PreferredWidth.FromPoints((double)40);
            Builder.CellFormat.SetPaddings(5.0, 5.0, 5.0, 5.0);
            Builder.Write("N czy RIO");
            Builder.InsertCell();
            Builder.CellFormat.VerticalAlignment = CellVerticalAlignment.Center;
            Builder.CellFormat.PreferredWidth = PreferredWidth.FromPoints((double)40);
            Builder.CellFormat.SetPaddings(5.0, 5.0, 5.0, 5.0);
            Builder.Write("Uwagi Nadzoru");
            Builder.InsertCell();
            Builder.CellFormat.VerticalAlignment = CellVerticalAlignment.Center;
            Builder.CellFormat.PreferredWidth = PreferredWidth.FromPoints((double)40);
            Builder.CellFormat.SetPaddings(5.0, 5.0, 5.0, 5.0);
            Builder.Write("Podpis Nadzoru");
            Builder.InsertCell();
            Builder.CellFormat.VerticalAlignment = CellVerticalAlignment.Center;
            Builder.CellFormat.PreferredWidth = PreferredWidth.FromPoints((double)40);
            Builder.CellFormat.SetPaddings(5.0, 5.0, 5.0, 5.0);
            Builder.Write("Data zatwierdzenia");
            Builder.InsertCell();
            Builder.CellFormat.VerticalAlignment = CellVerticalAlignment.Center;
            Builder.CellFormat.PreferredWidth = PreferredWidth.FromPoints((double)40);
            Builder.CellFormat.SetPaddings(5.0, 5.0, 5.0, 5.0);
            Builder.Write("ogłoszony?");
            Builder.EndRow();
            Builder.Font.Bold = false;
            Builder.Font.Size -= 3;

            // Numbering starts at 1 and advances once per attachment.
            var row = 1;
            foreach (AttachmentModel attachment in attachments) {
                Builder.InsertCell();
                Builder.Write(string.Format("{0}.", row));
                Builder.InsertCell();
                Builder.CellFormat.VerticalAlignment = CellVerticalAlignment.Center;
                Builder.CellFormat.PreferredWidth = PreferredWidth.FromPercent((double)50);
                Builder.CellFormat.SetPaddings(5.0, 5.0, 5.0, 5.0);
                if (attachment.Title.IsNotNull()) {
                    Builder.Write(attachment.Title);
                }
                foreach (var count in Enumerable.Range(0, 5)) {
                    Builder.InsertCell();
                    Builder.CellFormat.PreferredWidth = PreferredWidth.FromPoints((double)45);
                    Builder.CellFormat.SetPaddings(5.0, 5.0, 5.0, 5.0);
                    Builder.Write("");
                }
                Builder.EndRow();
                ++row;
            }
            Builder.EndTable();
            Builder.Font.Size += 5;
        }
        /// <summary>
        /// Each attachment writes at most one line: Name when writeName is set, else the first
        /// non-null of Title, AttachmentTitle and Name. If all are null, no line is written.
        /// Children are written one list level deeper through a recursive call that passes no
        /// writeName, so here nested levels use the Title order.
        /// </summary>
        protected virtual void WriteAttachments( IEnumerable<AttachmentModel> attachments , bool writeName = false) {
            foreach (AttachmentModel a in attachments) {
                if (writeName) {
                    Builder.Writeln(a.Name);
                }else if (a.Title.IsNotNull()){
                    Builder.Writeln(a.Title);
                }else if (a.AttachmentTitle.IsNotNull()){
                    Builder.Writeln(a.AttachmentTitle);
                }
                else if (a.Name.IsNotNull()) {
                    Builder.Writeln(a.Name);
                }
                if (a.Attachments.IsNotNull() && a.Attachments.Count > 0) {
                    Builder.ListFormat.ListIndent();
                    WriteAttachments(a.Attachments);
                    Builder.ListFormat.ListOutdent();
                }
            }
        }
        /// <summary>
        /// Writes a blank line, the uppercased title centered in bold, and another blank line set
        /// to left alignment. An empty DocumentTitle is first set to DefaultTitle on the model.
        /// </summary>
        private void WriteTitle() {
            Builder.CurrentParagraph.ParagraphFormat.Alignment = ParagraphAlignment.Center;
            Builder.CurrentParagraph.ParagraphFormat.SpaceBefore = 0;
            Builder.CurrentParagraph.ParagraphFormat.SpaceAfter = 0;
            Builder.Bold = true;
            if(Model.DocumentTitle.IsNullOrEmpty()) {
                Model.DocumentTitle = DefaultTitle;
            }
            Builder.Writeln();
            Builder.Writeln(Model.DocumentTitle.ToUpper());
            Builder.Bold = false;
            Builder.CurrentParagraph.ParagraphFormat.Alignment = ParagraphAlignment.Left;
            Builder.Writeln();
        }
        /// <summary>
        /// A null list writes nothing. Each receiver address gets a 10 cm left indent, which places
        /// the block right of the page middle on A4 with 1.5 cm side margins. The indent is cleared
        /// afterwards.
        /// </summary>
        private void WriteReceivers() {
            if (Model.ReceiverAddress.IsNotNull()) {
                Builder.CurrentParagraph.ParagraphFormat.LeftIndent = 10f.CentimetersToPoints();
                foreach (AddressModel address in Model.ReceiverAddress)
                    WriteAddress(address);
                Builder.CurrentParagraph.ParagraphFormat.LeftIndent = 0;
            }
        }
        /// <summary>
        /// SpaceBefore of 8 separates the case-number line from the sender block above it.
        /// </summary>
        private void WriteSignatureMark() {
            Builder.Bold = true;
            Builder.CurrentParagraph.ParagraphFormat.SpaceBefore = 8;
            Builder.Writeln("Znak sprawy: " + Model.RequestNumber);
            Builder.Bold = false;
        }

        private void WriteSender() {
            WriteAddress(Model.SenderAddress);
        }
        /// <summary>
        /// Null addresses are skipped. The bold institution name and the street are followed by
        /// line breaks, and Writeln ends the paragraph after the zip code and city, so each address
        /// is one left-aligned paragraph. Null parts print as empty.
        /// </summary>
        private void WriteAddress(AddressModel address) {
            if (address.IsNotNull()) {
                Builder.CurrentParagraph.ParagraphFormat.Alignment = ParagraphAlignment.Left;
                Builder.Bold = true;
                Builder.Write(address.InstitutionName ?? "");
                Builder.InsertBreak(BreakType.LineBreak);
                Builder.Bold = false;
                Builder.Write(address.StreetWithBuilding ?? "");
                Builder.InsertBreak(BreakType.LineBreak);
                Builder.Writeln(address.GetSecendLineAddres_ZipCodeAndCity ?? "");
            }
        }
        /// <summary>
        /// Right-aligned place and date line; ToShortDateString formats the date with the thread's
        /// current culture.
        /// </summary>
        private void WriteRequestCityAndDate() {
            Builder.CurrentParagraph.ParagraphFormat.Alignment = ParagraphAlignment.Right;
            Builder.Writeln(Model.RequestCity + ", dnia " + Model.RequestCreateDate.ToShortDateString());
        }
        /// <summary>
        /// Sets A4 portrait with a 2.5 cm top margin and 1.5 cm on the other sides. Setting the
        /// Normal style, rather than the builder font, makes the default font, 12 pt size and
        /// justification apply to every paragraph that does not override them.
        /// </summary>
        private void InitBuilder() {
            Builder.PageSetup.PaperSize = PaperSize.A4;
            Builder.PageSetup.Orientation = Orientation.Portrait;
            Builder.PageSetup.TopMargin = 2.5f.CentimetersToPoints();
            Builder.PageSetup.LeftMargin = 1.5f.CentimetersToPoints();
            Builder.PageSetup.BottomMargin = 1.5f.CentimetersToPoints();
            Builder.PageSetup.RightMargin = 1.5f.CentimetersToPoints();
            Style style = Builder.Document.Styles[StyleIdentifier.Normal];
            if (style.IsNotNull()) {
                style.Font.Name = DefaultFontName;
                style.Font.Size = DefaultFontSize;
                style.ParagraphFormat.Alignment = ParagraphAlignment.Justify;
            }
        }
    }

}

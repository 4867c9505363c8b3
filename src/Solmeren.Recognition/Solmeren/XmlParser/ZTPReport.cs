/*
 * Builds a report, in PDF, HTML, DOCX or RTF, on how far the legal act held in an XML element
 * follows the rules of legislative technique, using Aspose.Words. CreateZTPReport loads the Aspose
 * license, reads the act's title and its list of XmlError items, then writes three parts in order
 * into one shared DocumentBuilder: the header, the error details and the closing scope notes. The
 * error details take one of two layouts. In the narrative layout each error gets a numbered block
 * with the unit's text, the kind of problem and the suggested fix. In the table layout errors are
 * grouped by type into bordered four-column tables. Every helper writes at the builder's current
 * position, so the order of calls sets the order of content in the saved file.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Solmeren.XmlParser.Parser;
using System.Xml.Linq;
using System.Drawing;
using Aspose.Words;
using Aspose.Words.Tables;
using System.IO;
using Solmeren.XmlParser.Properties;

namespace Solmeren.XmlParser
{
    /// <summary>
    /// Stateless apart from the shared newLine field; every member is static and takes the builder
    /// it writes to as a parameter.
    /// </summary>
    public static class ZTPReport
    {
        /// <summary>
        /// Single character made from code point 0x21B5. AddNodesText and AddRow put it in front of
        /// each vertical-tab line break found in a unit's text.
        /// </summary>
        static string newLine = Convert.ToChar(0x21B5).ToString();

        /// <summary>
        /// Output formats the caller may ask for; GetAsposeFormat maps each one to an Aspose
        /// SaveFormat.
        /// </summary>
        public enum ReportDocumentFormat { pdf, html, docx, rtf }

        /// <summary>
        /// Must run before any document is built or saved, so CreateZTPReport calls it first on
        /// every report.
        /// </summary>
        public static void GetAsposeLicenses()
        {
            Aspose.Words.License lic = new Aspose.Words.License();
            // The license is read from an in-memory stream over the byte array that GetAsposeTotal
            // returns, so no license file has to exist on disk.
            lic.SetLicense(new MemoryStream(Solmeren.XmlParser.ZTPReport.GetAsposeTotal()));
        }

        /// <summary>
        /// Returns the license bytes stored in the project's resources under Aspose_Total.
        /// </summary>
        public static byte[] GetAsposeTotal()
        {
            return Resources.Aspose_Total;
        }

        /// <summary>
        /// Generuje raport o błędach zgodności z ZTP
        /// </summary>
        /// <param name="root">Element XML z tekstem aktu prawnego</param>
        /// <param name="path">Ścieżka do pliku raportu</param>
        public static int CreateZTPReport(XElement root, string path, bool tableReport, ReportDocumentFormat format)
        {
            // Any exception from license loading, parsing, building or saving is rethrown as a
            // plain Exception. It keeps the original message and carries the original exception as
            // InnerException.
            try
            {
                GetAsposeLicenses();

                // The title goes into the header under the "ANALIZOWANY AKT" label.
                string title = Solmeren.XmlParser.Parser.Utils.GetTitleFromXmlElements(root);

                // One builder over a fresh empty document receives all the content. Its 15 mm left
                // margin and 11 pt default font apply to every text written through the builder
                // itself rather than through Runs with their own size.
                DocumentBuilder b = new DocumentBuilder(new Aspose.Words.Document());
                b.PageSetup.LeftMargin = Aspose.Words.ConvertUtil.MillimeterToPoint(15);
                b.Font.Size = 11;

                //get errors
                List<XmlError> errors = Solmeren.XmlParser.Parser.XmlParser.GetErrorsOfXml(root);

                // The header must come first. Its wording depends on whether the error list is
                // empty, and it adds the "WYNIKI ANALIZY" headings only when errors exist.
                CreateHeader(ref b, title, errors.Count > 0);

                // The narrative layout puts all errors in one numbered sequence. The table layout
                // splits them by ErrorType into separate tables, each numbered from 1.
                if (!tableReport)
                {
                    //create information about violations - pdf report
                    CreateErrorsInformation(ref b, errors);
                }
                else
                {
                    //create information about violations - table report
                    CreateTableWithErrorsInformation(ref b, errors);
                }

                // The closing notes are written in both layouts, even when no errors were found.
                CreateDescriptionAtTheEnd(ref b);

                // The file at path is written in the format that GetAsposeFormat chooses.
                b.Document.Save(path, GetAsposeFormat(format));

                // Returns the number of errors found, including those the table layout leaves out;
                // zero means the act passed the checks.
                return errors.Count;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
        }

        #region Errors info - pdf report

        /// <summary>
        /// Utworzenie informacji szczegółowej o wykrytych błędach
        /// </summary>
        private static void CreateErrorsInformation(ref DocumentBuilder b, List<XmlError> nodesWithErrors)
        {
            // Numbers errors from 1 in list order; the number is the prefix of each error's
            // heading.
            int i = 1;

            foreach (XmlError node in nodesWithErrors)
            {
                CreateErrorInformation(ref b, i, node);
                i++;
            }
        }

        /// <summary>
        /// Utworzenie informacji szczegółowej o błędzie 
        /// </summary>
        private static void CreateErrorInformation(ref DocumentBuilder b, int i, XmlError error)
        {
            // Heading line of one error block: bold "N. Dotyczy:" followed by a description of the
            // unit from Utils.GetUnitDescription, with its first letter raised.
            Paragraph p = b.InsertParagraph();
            p.ParagraphFormat.Alignment = ParagraphAlignment.Left;
            p.ParagraphFormat.LeftIndent = 0;
            p.ParagraphFormat.FirstLineIndent = 0;
            p.ParagraphFormat.SpaceBefore = 12;

            // Text goes into explicit Runs so each piece keeps its own bold or size, whatever the
            // builder's current font is.
            Run r = new Aspose.Words.Run(b.Document);
            r.Font.Bold = true;
            r.Font.Size = 11;

            string payloadText = Solmeren.XmlParser.Parser.Utils.GetUnitDescription(error.Element);
            payloadText = UppercaseFirst(payloadText);
            r.Text = i.ToString() + ". Dotyczy: " + payloadText;

            p.ParagraphFormat.SpaceAfter = 6; 
            p.ParagraphFormat.SpaceBefore = 0;
            p.AppendChild(r);

            // Collects the elements whose text is quoted under the heading, in display order: a
            // parent first if needed, then the faulty element itself.
            var nodes = new List<XElement>();

            // For structure errors the parent is shown first, so the reader sees the enumeration
            // or the division into paragraphs that the error is about.
            if (error.Type == ErrorType.structure || error.Type == ErrorType.structure_ParUstep)
            {
                if (error.Element.Parent != null)
                    nodes.Add(error.Element.Parent);
            }
            else if (error.Type == ErrorType.mergeWithUnit)
            {
                // For a paragraph merged with a unit, the parent is quoted as well, and " w
                // <parent description>" is added to the heading. For example, "1. Dotyczy: Akapit"
                // becomes "1. Dotyczy: Akapit w <parent>".
                if (error.Element.Parent != null)
                {
                    nodes.Add(error.Element.Parent);
                    r = new Run(b.Document);
                    r.Text = " w " + Solmeren.XmlParser.Parser.Utils.GetUnitDescription(error.Element.Parent);
                    p.AppendChild(r);
                }
            }

            // The faulty element is always added last. AddNodesText relies on this when it
            // underlines only the last entry of a list of several.
            nodes.Add(error.Element);

            // The three parts always come in this order: the quoted text, then the kind of error,
            // then the "Powinno być" suggestion that AddErrorInfo adds at its end.
            AddNodesText(ref b, nodes);

            AddErrorInfo(ref b, error);
        }

        /// <summary>
        /// Dodanie informacji o błędzie
        /// </summary>
        private static void AddErrorInfo(ref DocumentBuilder b, XmlError error)
        {
            //desrciption of error
            Paragraph p = b.InsertParagraph();
            // The label paragraph is indented 5 pt and the dash paragraph below it 15 pt, the same
            // as the "Powinno być" section that AddErrorSolutionInfo adds.
            p.ParagraphFormat.Alignment = ParagraphAlignment.Left;
            p.ParagraphFormat.LeftIndent = 5;
            p.ParagraphFormat.FirstLineIndent = 0;

            Run r = new Aspose.Words.Run(b.Document);
            r.Font.Size = 11;
            r.Font.Underline = Underline.Single;
            r.Text = "Rodzaj błędu/nieprawidłowości:";
            p.ParagraphFormat.SpaceAfter = 6;
            p.AppendChild(r);

            // A second paragraph opened with an en dash. The helper chosen by the switch appends
            // its text to this same paragraph, which is why p is passed by ref.
            p = b.InsertParagraph();
            p.ParagraphFormat.LeftIndent = 15;
            p.ParagraphFormat.Alignment = ParagraphAlignment.Left;
            p.ParagraphFormat.SpaceAfter = 6;

            r = new Aspose.Words.Run(b.Document);
            r.Font.Size = 11;
            r.Text = "– ";
            p.AppendChild(r);

            // An ErrorType not listed here leaves the dash paragraph with only the dash; the
            // solution section is still added after it.
            switch (error.Type)
            {
                case ErrorType.punctuation:
                    AddPunctuationErrorInfo(ref b, ref p, error);
                    break;

                case ErrorType.structure:
                    AddStructureErrorInfo(ref b, ref p, error);
                    break;

                case ErrorType.structure_ParUstep:
                    AddStructureErrorInfo(ref b, ref p, error);
                    break;

                case ErrorType.multiSpaces:
                    AddMultiSpacesErrorInfo(ref b, ref p, error);
                    break;

                case ErrorType.numbering:
                    AddNumberingErrorInfo(ref b, ref p, error);
                    break;

                case ErrorType.mergeWithUnit:
                    AddMergeWithUnitErrorInfo(ref b, ref p, error);
                    break;
            }

            // The suggestion is added after the description, so each error block ends with its
            // recommended fix.
            AddErrorSolutionInfo(ref b, error);
        }

        /// <summary>
        /// Dodanie informacji o błędzie scalenia akapitu z treścią jednostki
        /// </summary>
        private static void AddMergeWithUnitErrorInfo(ref DocumentBuilder b, ref Paragraph p, XmlError error)
        {
            // Bold label "błąd formatowania" and a plain sentence saying that the unit's content
            // should be written as one paragraph.
            Run r = new Aspose.Words.Run(b.Document);
            r.Font.Bold = true;
            r.Font.Size = 11;
            r.Text = "błąd formatowania";
            p.AppendChild(r);

            r = new Aspose.Words.Run(b.Document);
            r.Font.Bold = false;
            r.Font.Size = 11;
            r.Text = " - treść jednostki redakcyjnej powinna być zapisana w jednym akapicie";
            p.AppendChild(r);
        }

        /// <summary>
        /// Dodanie informacji o błędzie numerowania
        /// </summary>
        private static void AddNumberingErrorInfo(ref DocumentBuilder b, ref Paragraph p, XmlError error)
        {
            // Bold label "błąd numerowania" and a plain detail from GetNumberingErrorInfoText,
            // joined by " - ".
            Run r = new Aspose.Words.Run(b.Document);
            r.Font.Bold = true;
            r.Font.Size = 11;
            r.Text = "błąd numerowania";
            p.AppendChild(r);

            r = new Aspose.Words.Run(b.Document);
            r.Font.Bold = false;
            r.Font.Size = 11;
            r.Text = " - " + GetNumberingErrorInfoText(error);
            p.AppendChild(r);
        }

        /// <summary>
        /// Dodaje informacje o błędzie wielokrotnych spacji
        /// </summary>
        private static void AddMultiSpacesErrorInfo(ref DocumentBuilder b, ref Paragraph p, XmlError error)
        {
            // Uses the same bold label as the merge error. The longer plain sentence explains that
            // formatting should not be done with repeated spaces and soft line breaks.
            Run r = new Aspose.Words.Run(b.Document);
            r.Font.Bold = true;
            r.Font.Size = 11;
            r.Text = "błąd formatowania";
            p.AppendChild(r);

            r = new Aspose.Words.Run(b.Document);
            r.Font.Bold = false;
            r.Font.Size = 11;
            r.Text = " - w celu uzyskania oczekiwanego efektu formatowania nie należy tego czynić poprzez stawianie wielokrotnych spacji i znaków 'miękkiego entera' ponieważ w efekcie powoduje to nieprawidłowe formatowanie tekstu generowanego na podstawie XML (np. ogłaszanego w dzienniku urzędowym)";
            p.AppendChild(r);
        }

        /// <summary>
        /// Dodaje informacje o błędzie interpunkcji
        /// </summary>
        private static void AddPunctuationErrorInfo(ref DocumentBuilder b, ref Paragraph p, XmlError error)
        {
            // Bold label for a wrong punctuation mark and a plain suffix saying it is at the end
            // of the element.
            Run r = new Aspose.Words.Run(b.Document);
            r.Font.Bold = true;
            r.Font.Size = 11;
            r.Text = "nieprawidłowy znak interpunkcyjny";
            p.AppendChild(r);

            r = new Aspose.Words.Run(b.Document);
            r.Font.Bold = false;
            r.Font.Size = 11;
            r.Text = " na końcu elementu";
            p.AppendChild(r);
        }

        /// <summary>
        /// Dodaje informacje o błędzie stuktury
        /// </summary>
        private static void AddStructureErrorInfo(ref DocumentBuilder b, ref Paragraph p, XmlError error)
        {
            // Shared by structure and structure_ParUstep; GetStructureErrorInfo chooses the detail
            // text from the error type.
            Run r = new Aspose.Words.Run(b.Document);
            r.Font.Bold = true;
            r.Font.Size = 11;
            r.Text = "błąd budowy";
            p.AppendChild(r);

            r = new Aspose.Words.Run(b.Document);
            r.Font.Bold = false;
            r.Font.Size = 11;
            r.Text = " - " + GetStructureErrorInfo(error);
            p.AppendChild(r);
        }

        /// <returns>Zwraca opis nieprawidłowej numeracji</returns>
        private static string GetNumberingErrorInfoText(XmlError errNode)
        {
            // Picks the text by the element's local name and by whether the error is on the first
            // element of a numbered series.
            string t = "";

            string localName = errNode.Element.Name.LocalName;

            // Not the first element: a break in continuity, with the plural Polish noun for the
            // unit type appended. For example, "ustep" gives "brak zachowania ciągłości
            // numerowania ustępów". A name not listed adds nothing after the phrase.
            if (!errNode.FirstNumberingElement)
            {
                if (localName == "paragraf")
                    t = "paragrafów";
                else if (localName == "artykul")
                    t = "artykułów";
                else if (localName == "ustep")
                    t = "ustępów";
                else if (localName == "punkt")
                    t = "punktów";
                else if (localName == "litera")
                    t = "liter";

                t = "brak zachowania ciągłości numerowania " + t;
            }
            else
            {
                // First element: enumerations (punkt, litera) get the wording about the first item
                // of an enumeration; every other unit gets the wording about the first element of
                // a unit.
                if (localName == "punkt" || localName == "litera")
                    t = "nieprawidłowe oznaczenie pierwszego elementu wyliczenia";
                else
                    t = "nieprawidłowe oznaczenie pierwszego elementu jednostki";
            }

            return t;
        }


        /// <summary>
        /// Zwraca informacje o błędzie budowy
        /// </summary>
        private static string GetStructureErrorInfo(XmlError error)
        {
            string errInfo = "";

            // Each type not matched here gives an empty string.
            switch (error.Type)
            {
                case ErrorType.structure:
                    errInfo = "nieprawidłowy rodzaj wyliczenia";
                    break;

                case ErrorType.structure_ParUstep:
                    // Names the divided unit from the parent's local name: "paragraf" gives
                    // "paragrafu", and any other name gives "artykułu".
                    errInfo = "nieprawidłowy podział " + (error.Element.Parent.Name.LocalName == "paragraf" ? "paragrafu" : "artykułu") + " na ustępy";
                    break;
            }

            return errInfo;
        }

        /// <summary>
        /// Utworzenie informacji o sugerowanej poprawie
        /// </summary>
        private static void AddErrorSolutionInfo(ref DocumentBuilder b, XmlError error)
        {
            // Builds the "Powinno być" section with the same layout as the description section: an
            // underlined label indented 5 pt, then a dash paragraph indented 15 pt that a
            // type-specific helper fills.
            Paragraph p = b.InsertParagraph();
            p.ParagraphFormat.Alignment = ParagraphAlignment.Left;
            p.ParagraphFormat.LeftIndent = 5;

            Run r = new Aspose.Words.Run(b.Document);
            r.Font.Size = 11;
            r.Font.Underline = Underline.Single;
            r.Text = "Powinno być:";
            p.ParagraphFormat.SpaceAfter = 6;
            p.AppendChild(r);

            p = b.InsertParagraph();
            p.ParagraphFormat.LeftIndent = 15;
            p.ParagraphFormat.Alignment = ParagraphAlignment.Left;
            p.ParagraphFormat.SpaceAfter = 6;

            r = new Aspose.Words.Run(b.Document);
            r.Font.Size = 11;
            r.Text = "– ";
            p.AppendChild(r);

            // Sends each type to its own helper; structure and structure_ParUstep share one, and
            // GetStructureErrorSolutionInfo chooses the text inside it.
            switch (error.Type)
            {
                case ErrorType.punctuation:
                    AddPunctuationErrorSolutionInfo(ref b, ref p, error);
                    break;

                case ErrorType.multiSpaces:
                    AddMultiSpacesErrorSolutionInfo(ref b, ref p, error);
                    break;

                case ErrorType.structure:
                    AddStructureErrorSolutionInfo(ref b, ref p, error);
                    break;

                case ErrorType.structure_ParUstep:
                    AddStructureErrorSolutionInfo(ref b, ref p, error);
                    break;

                case ErrorType.numbering:
                    AddNumberingErrorSolutionInfo(ref b, ref p, error);
                    break;

                case ErrorType.mergeWithUnit:
                    AddMergeWithUnitErrorSolutionInfo(ref b, ref p, error);
                    break;
            }
        }

        /// <summary>
        /// Dodaje informacje o poprawie błędu scalenia elementu z treścią jednostki
        /// </summary>
        private static void AddMergeWithUnitErrorSolutionInfo(ref DocumentBuilder b, ref Paragraph p, XmlError error)
        {
            // This one fixed sentence is the only text added; error is not read.
            Run r = new Aspose.Words.Run(b.Document);
            r.Font.Size = 11;
            r.Text = "scal treść od nowego akapitu z treścią jednostki lub oznacz treść rozpoczynającą się od nowego akapitu jako osobną jednostkę (np. jako osobny ustęp / punkt / literę)";
            p.AppendChild(r);
        }

        /// <summary>
        /// Dodaje informacje o poprawie błędu numeracji
        /// </summary>
        private static void AddNumberingErrorSolutionInfo(ref DocumentBuilder b, ref Paragraph p, XmlError error)
        {
            Run r = new Aspose.Words.Run(b.Document);
            r.Font.Size = 11;
            r.Text = GetNumberingErrorSolutionInfoText(error);
            p.AppendChild(r);
        }

        /// <returns>Zwraca informacje o sugerowanej zmianie numeru</returns>
        private static string GetNumberingErrorSolutionInfoText(XmlError err)
        {
            // ErrorSolution is appended as it is, so for a numbering error it carries the expected
            // number or label of the element.
            return "prawidłowy numer elementu to: " + err.ErrorSolution;
        }

        /// <summary>
        /// Dodaje informacje o poprawie błędu budowy
        /// </summary>
        private static void AddStructureErrorSolutionInfo(ref DocumentBuilder b, ref Paragraph p, XmlError error)
        {
            Run r = new Aspose.Words.Run(b.Document);
            r.Font.Size = 11;
            r.Text = GetStructureErrorSolutionInfo(error);
            p.AppendChild(r);
        }

        /// <returns>Zwraca informacje o sugerowanej naprawie błędu budowy</returns>
        private static string GetStructureErrorSolutionInfo(XmlError error)
        {
            // Used by both the narrative and the table layouts; types not listed return an empty
            // string.
            string info = "";

            switch (error.Type)
            {
                case ErrorType.structure:
                    // ErrorSolution names the enumeration type that is expected: "punkt" gives
                    // "punktami", "litera" gives "literami", and any other value gives "tiretami".
                    info = "w analizowanym przypadku powinno być wyliczenie " + (error.ErrorSolution == "punkt" ? "punktami" : (error.ErrorSolution == "litera" ? "literami" : "tiretami"));
                    break;

                case ErrorType.structure_ParUstep:
                    // A fixed instruction that does not read ErrorSolution: the unit marked as
                    // paragraph 1 should become paragraph 2, and the element above it should be
                    // marked as paragraph 1.
                    info = "treść oznaczona jako „ust.1” powinna być oznaczona jako „ust.2”, natomiast element znajdujący się powyżej należy oznaczyć jako „ust. 1”";
                    break;
            }

            return info;
        }

        /// <summary>
        /// Dodaje informacje o poprawie błędu in interpunkcyjnego
        /// </summary>
        private static void AddPunctuationErrorSolutionInfo(ref DocumentBuilder b, ref Paragraph p, XmlError error)
        {
            Run r = new Aspose.Words.Run(b.Document);
            r.Font.Size = 11;
            r.Text = GetPunctuationErrorSolutionInfoText(error);
            p.AppendChild(r);
        }

        /// <returns>Zwraca informacje o sugerowanej zmianie znaku interpunkcyjnego</returns>
        private static string GetPunctuationErrorSolutionInfoText(XmlError err)
        {
            // ErrorSolution holds the expected final punctuation mark. Null or empty means the
            // text should end with no punctuation at all.
            string endSign = err.ErrorSolution;
            string info;

            // The mark is written as its Polish name, for example ";" gives "średnik". A mark that
            // GetEndCharDescription does not know leaves the sentence ending after the colon and
            // space.
            if (!string.IsNullOrEmpty(endSign))
                info = "na końcu tekstu powinien być znak: " + GetEndCharDescription(endSign);
            else
            {
                info = "na końcu tekstu nie powinno być żadnego znaku interpunkcyjnego";
            }

            string info2 = "";

            info += info2.Length == 0 ? "" : ((info.Length > 0 ? " oraz " : "") + info2);
            return info;
        }

        /// <summary>
        /// Maps a one-character mark to its Polish name: "." gives "kropka", ";" gives "średnik"
        /// and "," gives "przecinek".
        /// </summary>
        private static string GetEndCharDescription(string endChar)
        {
            if (endChar == ".")
                return "kropka";
            else if (endChar == ";")
                return "średnik";
            else if (endChar == ",")
                return "przecinek";

            // Any other string, including longer ones, gives an empty description.
            return "";
        }

        private static void AddMultiSpacesErrorSolutionInfo(ref DocumentBuilder b, ref Paragraph p, XmlError error)
        {
            // A fixed instruction to remove repeated spaces and soft line breaks and to use a
            // suitable function instead, for example a hard space. error is not read.
            Run r = new Aspose.Words.Run(b.Document);
            r.Font.Size = 11;
            r.Text = "należy usunąć wielokrotne spacje i znaki 'miękkiego entera' (wyszczególnione w treści jednostki żółtym kolorem) i zamiast tego, w zależności od potrzeb/występującego problemu z uzyskaniem właściwego efektu formatowania, zastosować odpowiednią funkcję – np. w celu usuwania „sierot i wdów” można zastosować 'twardą spację' (Ctrl+Shift+Enter)";
            p.AppendChild(r);
        }

        #endregion

        #region Errors info - tabelaryczny format raportu

        private static void CreateTableWithErrorsInformation(ref DocumentBuilder b, List<XmlError> nodesWithErrors)
        {
            // Four lists that set the four tables and their order in the document: structure,
            // numbering, punctuation, formatting.
            var structureErrors = new List<XmlError>();
            var punctErrors = new List<XmlError>();
            var multiSpacesErrors = new List<XmlError>();
            var numberErrors = new List<XmlError>();

            foreach (XmlError node in nodesWithErrors)
            {
                // Only these five types are sorted into lists. Any other type, structure_ParUstep
                // included, takes the default branch and gets no row in the table layout.
                switch (node.Type)
                {
                    // Paragraph-merge errors share the formatting table with multi-space errors;
                    // CreateTableRowsOfErrors tells them apart by node.Type.
                    case ErrorType.mergeWithUnit:
                        multiSpacesErrors.Add(node);
                        break;
                    case ErrorType.multiSpaces:
                        multiSpacesErrors.Add(node);
                        break;
                    case ErrorType.punctuation:
                        punctErrors.Add(node);
                        break;
                    case ErrorType.structure:
                        structureErrors.Add(node);
                        break;
                    case ErrorType.numbering:
                        numberErrors.Add(node);
                        break;
                    default:
                        break;
                }
            }

            // The type passed with each list chooses the table title and the description logic for
            // every row in it, not the type of each single error.
            AddTableOfErrors(ref b, structureErrors, ErrorType.structure);
            AddTableOfErrors(ref b, numberErrors, ErrorType.numbering);
            AddTableOfErrors(ref b, punctErrors, ErrorType.punctuation);
            AddTableOfErrors(ref b, multiSpacesErrors, ErrorType.multiSpaces);
        }

        // Dodaje tabelę błędów
        private static void AddTableOfErrors(ref DocumentBuilder b, List<XmlError> errors, ErrorType errType)
        {
            // An empty group writes nothing, not even its title, so a report has between zero and
            // four tables.
            if (errors.Count > 0)
            {
                string message = "";

                switch (errType)
                {
                    case ErrorType.punctuation:
                        message = "Błędy interpunkcji - nieprawidłowy znak interpunkcyjny na końcu jednostki";
                        break;

                    case ErrorType.structure:
                        message = "Błędy budowy";
                        break;

                    case ErrorType.numbering:
                        message = "Błędy numeracji";
                        break;

                    case ErrorType.multiSpaces:
                        message = "Błędy formatowania";
                        break;
                }

                // The call order is fixed: the title paragraph, then CreateTableColumns, which
                // starts the table and writes the heading row, then the error rows, then EndTable.
                // Cells inserted outside StartTable/EndTable would not belong to this table.
                AddTitleOfTable(ref b, message);
                CreateTableColumns(ref b);

                CreateTableRowsOfErrors(ref b, errors, errType);

                // The text wrapping is set on the finished table object that EndTable returns.
                Table table = b.EndTable();
                table.TextWrapping = Aspose.Words.Tables.TextWrapping.Around;
            }
        }

        private static void CreateTableRowsOfErrors(ref DocumentBuilder b, List<XmlError> errors, ErrorType errType)
        {
            // Row numbers start at 1 in each table and go in the list's order.
            int i = 1;
            foreach (XmlError node in errors)
            {
                string header = "";

                // A merged paragraph is named through its parent, for example "akapit w <parent
                // description>". Every other row names the element itself.
                if (node.Type == ErrorType.mergeWithUnit)
                    header = "akapit w " + Solmeren.XmlParser.Parser.Utils.GetUnitDescription(node.Element.Parent);
                else
                    header = Solmeren.XmlParser.Parser.Utils.GetUnitDescription(node.Element);

                #region Node text

                // Multi-space rows show the full text, so every extra space and line break can be
                // seen. All other rows show the shortened form from GetNodeShortText.
                string nodeText = node.Type != ErrorType.multiSpaces ? GetNodeShortText(node) : Utils.GetTextOfElement(node.Element);
                string errorDescription = "";
                // The switch uses the table's type. Rows for paragraph merges in the formatting
                // table therefore reach the multiSpaces branch, where node.Type picks their
                // wording.
                switch (errType)
                {
                    case ErrorType.punctuation:
                        errorDescription = UppercaseFirst(GetPunctuationErrorSolutionInfoText(node));
                        break;


                    case ErrorType.structure:
                        string errInfo = GetStructureErrorInfo(node);
                        errInfo = UppercaseFirst(errInfo);
                        errorDescription = errInfo;

                        errInfo = GetStructureErrorSolutionInfo(node);
                        errInfo = UppercaseFirst(errInfo);
                        // "\v" is a line break inside the cell's paragraph, so the problem and the
                        // fix appear on two lines of the same cell.
                        errorDescription += "\v" + errInfo;
                        break;


                    case ErrorType.numbering:
                        string errInfoHeader = GetNumberingErrorInfoText(node);
                        errInfoHeader = UppercaseFirst(errInfoHeader);
                        errorDescription = errInfoHeader;

                        errInfoHeader = GetNumberingErrorSolutionInfoText(node);
                        errInfoHeader = UppercaseFirst(errInfoHeader);
                        errorDescription += "\v" + errInfoHeader;
                        break;


                    // In the formatting table, multi-space rows and merged-paragraph rows each get
                    // their own fixed description.
                    case ErrorType.multiSpaces:
                        if (node.Type == ErrorType.multiSpaces)
                            errorDescription = "Nadmiarowe spacje i/lub 'miękkie entery";
                        else
                            errorDescription = "Treść jednostki redakcyjnej powinna być zapisana w jednym akapicie";

                        break;


                }

                #endregion

                // The node's own type is passed here, so AddRow's special text handling applies to
                // multi-space rows only and not to merged-paragraph rows in the same table.
                AddRow(ref b, header, nodeText, errorDescription, i, node.Type);
                i++;
            }
        }

        /// <summary>
        /// Zwraca skrócona wersję treści elementu w którym wystąpił błąd - składającą się z 7 
        /// pierwszych i 3 ostatnich słów
        /// </summary>
        private static  string GetNodeShortText(XmlError node)
        {
            // Carriage returns are removed before splitting. The returned text has none, both when
            // it is shortened and when it is short enough to be kept whole.
            string text = Utils.GetTextOfElement(node.Element);
            text = text.Replace("\r", "");

            // Splits on single spaces only, so two spaces in a row yield an empty word that still
            // counts toward the limits.
            string[] words = text.Split(' ');

            // Ten words or fewer are returned whole. With 12 words w1..w12 the result is "w1 w2 w3
            // w4 w5 w6 w7... w10 w11 w12".
            if (words.Count() <= 10)
                return text;

            int i = 1;
            string start = "";

            foreach (string s in words)
            {
                // Takes the first seven words, joined by single spaces.
                if (i > 7)
                    break;

                start += (start == "" ? "" : " ") + s;
                i++;
            }

            // The ellipsis goes right after the seventh word, with no space before it.
            start += "...";

            // j runs from Count-2 to Count and reads words[j-1], so it adds the last three words.
            // For 12 words it reads indexes 9, 10 and 11, each with a space before it.
            for (int j = words.Count() - 2; j <= words.Count(); j++)
                start += " " + words[j - 1];

            return start;
        }

        private static void AddRow(ref DocumentBuilder b, string element, string nodeText, string errorDescription, int lp, ErrorType errType)
        {
            // Clears the bold left by the heading row and sets 10 pt for the body cells that
            // b.Write fills.
            b.Bold = false;
            b.Font.Size = 10;

            // The cell widths of 10, 25, 80 and 85 mm, 200 mm in total, match the heading cells of
            // CreateTableColumns, so the columns line up.
            Cell cell = b.InsertCell();
            cell.CellFormat.Width = Aspose.Words.ConvertUtil.MillimeterToPoint(10);
            cell.FirstParagraph.ParagraphFormat.Alignment = ParagraphAlignment.Center;
            cell.CellFormat.Orientation = Aspose.Words.TextOrientation.Horizontal;
            b.Write(lp.ToString());

            cell = b.InsertCell();
            cell.CellFormat.Width = Aspose.Words.ConvertUtil.MillimeterToPoint(25);
            cell.FirstParagraph.ParagraphFormat.Alignment = ParagraphAlignment.Center;
            cell.CellFormat.Orientation = Aspose.Words.TextOrientation.Horizontal;
            b.Write(element);

            cell = b.InsertCell();
            cell.CellFormat.Width = Aspose.Words.ConvertUtil.MillimeterToPoint(80);
            cell.FirstParagraph.ParagraphFormat.Alignment = ParagraphAlignment.Left;
            cell.CellFormat.Orientation = Aspose.Words.TextOrientation.Horizontal;
            // Multi-space text is appended as its own Run to the current cell paragraph, after the
            // same edits of line breaks and leading space that AddNodesText makes.
            if (errType == ErrorType.multiSpaces)
            {
                Run r = new Aspose.Words.Run(b.Document);
                // Puts the newLine character before each vertical-tab line break in the text. The
                // break still happens, and the character is shown at the place of the break.
                nodeText = nodeText.Replace("\v", newLine + "\v");
                // A text that starts with a space gets one more space in front, so its leading
                // blank is doubled.
                if (nodeText.StartsWith(" "))
                    nodeText = " " + nodeText;
                r.Text = nodeText;
                b.CurrentParagraph.AppendChild(r);
            }
            else
                b.Write(nodeText);

            cell = b.InsertCell();
            cell.CellFormat.Width = Aspose.Words.ConvertUtil.MillimeterToPoint(85);
            cell.FirstParagraph.ParagraphFormat.Alignment = ParagraphAlignment.Left;
            cell.CellFormat.Orientation = Aspose.Words.TextOrientation.Horizontal;
            b.Write(errorDescription);

            // Ends the row. AddTableOfErrors closes the table only after the last row.
            b.EndRow();
        }


        private static void CreateTableColumns(ref DocumentBuilder b)
        {
            // Clears indents left by earlier narrative paragraphs before the empty paragraph that
            // holds the table.
            b.ParagraphFormat.LeftIndent = 0;
            b.ParagraphFormat.FirstLineIndent = 0;
            b.InsertParagraph();

            b.CellFormat.Orientation = Aspose.Words.TextOrientation.Horizontal;
            b.CellFormat.Borders.LineWidth = 1;
            b.Bold = true;
            b.Font.Size = 11;
            // Starts the table the later AddRow calls extend. The borders and bold set just before
            // apply to the heading cells.
            b.StartTable();
            Cell cell = b.InsertCell();
            cell.CellFormat.Width = Aspose.Words.ConvertUtil.MillimeterToPoint(10);
            cell.FirstParagraph.ParagraphFormat.Alignment = ParagraphAlignment.Center;
            cell.CellFormat.Orientation = Aspose.Words.TextOrientation.Horizontal;
            b.Write("Lp");

            cell = b.InsertCell();
            cell.CellFormat.Width = Aspose.Words.ConvertUtil.MillimeterToPoint(25);
            cell.FirstParagraph.ParagraphFormat.Alignment = ParagraphAlignment.Center;
            cell.CellFormat.Orientation = Aspose.Words.TextOrientation.Horizontal;
            b.Write("Jednostka redakcyjna");

            cell = b.InsertCell();
            cell.CellFormat.Width = Aspose.Words.ConvertUtil.MillimeterToPoint(80);
            cell.FirstParagraph.ParagraphFormat.Alignment = ParagraphAlignment.Center;
            cell.CellFormat.Orientation = Aspose.Words.TextOrientation.Horizontal;
            b.Write("Treść jednostki");

            cell = b.InsertCell();
            cell.CellFormat.Width = Aspose.Words.ConvertUtil.MillimeterToPoint(85);
            cell.FirstParagraph.ParagraphFormat.Alignment = ParagraphAlignment.Center;
            cell.CellFormat.Orientation = Aspose.Words.TextOrientation.Horizontal;
            b.Write("Opis błędu i zalecenia");

            // Ends the heading row, with bold still on; AddRow turns bold off for the body rows.
            b.EndRow();
        }

        private static void AddTitleOfTable(ref DocumentBuilder b, string titleOfTable)
        {
            // A bold 11 pt title paragraph at zero indent, placed just before the table's
            // paragraph.
            Paragraph p = b.InsertParagraph();
            p.ParagraphFormat.Alignment = ParagraphAlignment.Left;
            p.ParagraphFormat.LeftIndent = 0;
            p.ParagraphFormat.FirstLineIndent = 0;

            Run r = new Aspose.Words.Run(b.Document);
            r.Font.Size = 11;
            r.Font.Bold = true;
            r.Text = titleOfTable;
            p.AppendChild(r);
        }
        #endregion

        /// <summary>
        /// Dodaje treść jednostki w któej wystąpił błąd
        /// </summary>
        private static void AddNodesText(ref DocumentBuilder b, List<XElement> nodes)
        {
            // Writes an underlined label, then one paragraph for each element in the given order.
            // The spacing and underline choices rely on the faulty element being last.
            Paragraph p = b.InsertParagraph();
            p.ParagraphFormat.Alignment = ParagraphAlignment.Left;
            p.ParagraphFormat.LeftIndent = 5;

            Run r = new Aspose.Words.Run(b.Document);
            r.Font.Size = 11;
            r.Font.Underline = Underline.Single;
            r.Text = "Treść jednostki/elementu, w którym występuje błąd/nieprawidłowość:";
            p.ParagraphFormat.SpaceAfter = 6;
            p.AppendChild(r);

            // i counts from 1 so that i == nodes.Count marks the last element.
            int i = 1;
            foreach (XElement node in nodes)
            {
                string nodeText = Utils.GetTextOfElement(node);
                nodeText = nodeText.Replace("\r", "");
                // Carriage returns are removed, and each vertical-tab line break gets the newLine
                // character before it, the same as in the multi-space table cells.
                nodeText = nodeText.Replace("\v", newLine + "\v");
                if (nodeText.StartsWith(" "))
                    nodeText = " " + nodeText;

                p = b.InsertParagraph();
                p.ParagraphFormat.Alignment = ParagraphAlignment.Left;
                p.ParagraphFormat.LeftIndent = 15;
                p.ParagraphFormat.SpaceBefore = 0;
                // Entries before the last have 1 pt after them, so related units stay together;
                // the last has 8 pt, which separates it from the next section.
                bool isLast = i == nodes.Count;
                p.ParagraphFormat.SpaceAfter = isLast ?  8d : 1;

                //indent
                string elementName = node.Name.LocalName;
                // Indent by unit level. Articles, paragraphs and ustęp keep the 15 pt left indent
                // with an 11 pt first-line indent. Enumeration items move to 24 pt with a hanging
                // first line.
                if (elementName == "paragraf" || elementName == "artykul" || elementName == "ustep")
                    p.ParagraphFormat.FirstLineIndent = 11;
                else if (elementName == "punkt" || elementName == "litera" || elementName == "tiret")
                {
                    // A first-line indent of −9 starts the first line at 15 pt, the same as the
                    // upper units, so the marker hangs to the left of the wrapped lines.
                    p.ParagraphFormat.LeftIndent = 24;
                    p.ParagraphFormat.FirstLineIndent = -9;
                }

                r = new Aspose.Words.Run(b.Document);
                r.Font.Size = 11;
                r.Text = nodeText;
                // Underlined only when it is the last of two or more entries, which marks the
                // faulty element under its parent. A single entry is not underlined.
                r.Font.Underline = isLast ? (nodes.Count > 1 ? Underline.Single : Underline.None) : Underline.None;
                p.AppendChild(r);

                i++;
            }
        }


        /// <summary>
        /// Dodaje podstawę prawną i zakres przeprowadzonej analizy
        /// </summary>
        private static void CreateDescriptionAtTheEnd(ref DocumentBuilder b)
        {
            // Three empty paragraphs put space between the error section and the closing notes.
            b.InsertParagraph();
            b.InsertParagraph();
            b.InsertParagraph();

            Paragraph p = b.InsertParagraph();

            p.ParagraphFormat.LeftIndent = 30;
            p.ParagraphFormat.FirstLineIndent = -30;
            p.ParagraphFormat.Alignment = ParagraphAlignment.Left;
            Run r = new Aspose.Words.Run(b.Document);
            r.Font.Bold = true;
            r.Font.Size = 11;
            // A row of dashes sets the footnote apart. The note after it explains the asterisk
            // used in the header's title and assessment lines.
            r.Text = "----------------------";
            p.ParagraphFormat.SpaceAfter = 6;
            p.AppendChild(r);

            p = b.InsertParagraph();
            p.ParagraphFormat.SpaceAfter = 10;
            p.ParagraphFormat.LeftIndent = 30;
            p.ParagraphFormat.FirstLineIndent = -30;
            r = new Aspose.Words.Run(b.Document);
            r.Font.Size = 11;
            r.Font.Italic = true;
            r.Text = "*Podstawa prawna: rozporządzenie Prezesa Rady Ministrów z dnia 20 czerwca 2002 r. w sprawie „Zasad techniki prawodawczej” (Dz.U. Nr 100, poz. 908)";
            p.AppendChild(r);

            Paragraph p2 = b.InsertParagraph();
            p2.ParagraphFormat.SpaceAfter = 6;
            p2.ParagraphFormat.LeftIndent = 0;
            p2.ParagraphFormat.FirstLineIndent = 0;
            r = new Aspose.Words.Run(b.Document);
            r.Font.Underline = Underline.Single;
            r.Font.Size = 11;
            r.Font.Italic = true;
            r.Text = "Zakres analizy zgodności z ZTP:";
            p2.AppendChild(r);

            // Three bullet items list the areas checked: punctuation, structure of units and
            // numbering. Each has a bold title and plain detail.
            AddDescription(ref b, "prawidłowość stosowania znaków interpunkcyjnych", " dla elementów: artykuł, paragraf, ustęp, punkt, litera, tiret, wprowadzenie do wyliczenia, część wspólna do wyliczenia,");
            AddDescription(ref b, "prawidłowość budowy jednostek redakcyjnych:", " podział artykułu/paragrafu na ustępy, punkty, wyliczenia w obrębie punktów i liter,");
            AddDescription(ref b, "prawidłowość numeracji:", " zachowanie ciągłości numeracji jednostek redakcyjnych w obrębie całego aktu, prawidłowość numeracji dla wyliczeń – punktami oraz literami,");
        }

        private static void AddDescription(ref DocumentBuilder b, string title, string details)
        {
            // An italic line opened with an en dash. Its hanging indent, 10 pt left with −10 first
            // line, keeps wrapped lines clear of the dash.
            Paragraph p = b.InsertParagraph();
            p.ParagraphFormat.SpaceAfter = 6;
            p.ParagraphFormat.LeftIndent = 10;
            p.ParagraphFormat.FirstLineIndent = -10;
            Run r = new Aspose.Words.Run(b.Document);
            r.Font.Size = 11;
            r.Font.Italic = true;
            r.Text = "– ";
            p.AppendChild(r);

            r = new Aspose.Words.Run(b.Document);
            r.Font.Size = 11;
            r.Font.Italic = true;
            r.Font.Bold = true;
            r.Text = title;
            p.AppendChild(r);

            r = new Aspose.Words.Run(b.Document);
            r.Font.Size = 11;
            r.Font.Italic = true;
            r.Font.Bold = false;
            r.Text = details;
            p.AppendChild(r);
        }

        /// <summary>
        /// Dodaje informacje o przeprowadzonej analiz, ocenę zgodnośći z przepisami oraz informację o ewentualnie
        /// wykrytych błędach
        /// </summary>
        private static void CreateHeader(ref DocumentBuilder b, string titleOfAct, bool errorsExist)
        {
            // Writes the title block, the name of the analysed act, the assessment label and the
            // verdict. When errors exist it adds two centred headings that open the results
            // section.
            Paragraph p = b.InsertParagraph();
            p.ParagraphFormat.Alignment = ParagraphAlignment.Center;

            Run r = new Aspose.Words.Run(b.Document);
            r.Font.Bold = true;
            r.Font.Size = 14;
            r.Text = "RAPORT ZGODNOŚCI AKTU PRAWNEGO\vz zasadami techniki prawodawczej*";
            p.ParagraphFormat.SpaceAfter = 12;
            p.AppendChild(r);

            Paragraph p2 = b.InsertParagraph();
            p2.ParagraphFormat.Alignment = ParagraphAlignment.Left;
            p2.ParagraphFormat.SpaceAfter = 6;

            r = new Aspose.Words.Run(b.Document);
            r.Font.Size = 11;
            r.Font.Underline = Underline.Single;
            r.Text = "ANALIZOWANY AKT:";
            p2.AppendChild(r);

            Paragraph p4 = b.InsertParagraph();
            p4.ParagraphFormat.SpaceAfter = 12;
            r = new Aspose.Words.Run(b.Document);
            r.Font.Bold = true;
            r.Text = titleOfAct;
            p4.AppendChild(r);

            Paragraph p5 = b.InsertParagraph();
            p5.ParagraphFormat.SpaceAfter = 6;
            r = new Aspose.Words.Run(b.Document);
            r.Font.Underline = Underline.Single;
            r.Text = "Ocena zgodności z zasadami techniki prawodawczej*:";
            p5.AppendChild(r);

            Paragraph p6 = b.InsertParagraph();
            p6.ParagraphFormat.SpaceAfter = 18;
            r = new Aspose.Words.Run(b.Document);
            r.Font.Bold = true;
            r.Text = errorsExist ? "stwierdza się występowanie niezgodności z ZTP w zakresie objętym analizą" : "nie stwierdza się niezgodności z ZTP w zakresie objętym analizą";
            p6.AppendChild(r);

            // With no errors the results headings are left out; only the verdict and, later, the
            // closing notes follow it.
            if (errorsExist)
            {
                Paragraph p7 = b.InsertParagraph();
                p7.ParagraphFormat.SpaceAfter = 6;
                p7.ParagraphFormat.Alignment = ParagraphAlignment.Center;
                r = new Aspose.Words.Run(b.Document);
                r.Font.Bold = true;
                r.Text = "WYNIKI ANALIZY";
                p7.AppendChild(r);

                Paragraph p8 = b.InsertParagraph();
                p8.ParagraphFormat.SpaceAfter = 18;
                p8.ParagraphFormat.Alignment = ParagraphAlignment.Center;
                r = new Aspose.Words.Run(b.Document);
                r.Font.Bold = true;
                r.Text = "szczegółowa informacja o wykrytych niezgodnościach z ZTP";
                p8.AppendChild(r);
            }
        }

        /// <summary>
        /// Zwraca tekst z pierwszą literą dużą
        /// </summary>
        private static string UppercaseFirst(string s)
        {
            // Changes only the first character. For example "nieprawidłowy podział" becomes
            // "Nieprawidłowy podział".
            char[] a = s.ToCharArray();
            a[0] = char.ToUpper(a[0]);
            return new string(a);
        }

        private static SaveFormat GetAsposeFormat(ReportDocumentFormat format)
        {
            // Maps each report format to the Aspose SaveFormat of the same name.
            switch (format)
            {
                case ReportDocumentFormat.docx:
                    return SaveFormat.Docx;
                case ReportDocumentFormat.html:
                    return SaveFormat.Html;
                case ReportDocumentFormat.pdf:
                    return SaveFormat.Pdf;
                case ReportDocumentFormat.rtf:
                    return SaveFormat.Rtf;
                // Values outside the enum, which can be made with a cast, are saved as PDF.
                default:
                    return SaveFormat.Pdf;
            }
        }

    }
}

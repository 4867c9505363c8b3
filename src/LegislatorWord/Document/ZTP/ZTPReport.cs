/*
 * Builds a PDF report, in Polish, of how a legal act's document tree conforms to drafting rules,
 * and returns the path of the saved file. CreateZTPReport registers the Aspose.Words licence and
 * collects the tree nodes that carry errors in document order. It writes a header whose verdict
 * depends on whether any were found, then either a numbered per-node narrative or one table per
 * error category, and finally a fixed footnote and scope description. Every helper appends to the
 * same DocumentBuilder in sequence, so the order of calls is the order of content in the PDF.
 */
using Aspose.Words;
using Aspose.Words.Tables;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using LegislatorWord.DocTree;
using LegislatorWord.DocTree.Errors;
using LegislatorWord.DocTree.Logic;
using static XmlParser.AposeUtils.AsposeUtils;
using LegislatorWord.Document.Properties;
using AP = Aspose.Words.Paragraph;
using AR = Aspose.Words.Run;

namespace LegislatorWord.Document.ZTP
{
    public static class ZTPReport
    {
        /// <summary>
        /// Marker character, by code point, placed before each vertical tab in quoted unit text.
        /// The highlighting regexes in AddRow and AddNodesText match on it, so soft line breaks are
        /// found along with runs of whitespace.
        /// </summary>
        static string newLine = char.ConvertFromUtf32(8629);

        /// <summary>
        /// Runs on every report creation, before any Document is built. It feeds the embedded
        /// licence bytes from GetAsposeTotal to Aspose.Words through a MemoryStream.
        /// </summary>
        public static void GetAsposeLicenses()
        {
            var asposeLicense = new Aspose.Words.License();

            asposeLicense.SetLicense(new MemoryStream(GetAsposeTotal()));
        }

        /// <summary>
        /// Returns the raw licence bytes embedded in the project resources. They are not parsed
        /// here; SetLicense consumes them.
        /// </summary>
        public static byte[] GetAsposeTotal()
        {
            return Resources.Aspose_Total;
        }

        /// <summary>
        /// Entry point. The tableReport flag picks the layout of the results section; the header
        /// and closing description are the same in both layouts. Returns the full path of the PDF
        /// in the system temp folder.
        /// </summary>
        public static string CreateZTPReport(ITreeElem<IDocumentElement> tree, List<IDocGroupAttribute> attributes, string documentName, bool tableReport)
        {
            string temporaryFile;

            try
            {
                // The file name joins the document name with year, month, day, hour, minute and
                // second. These are appended as plain integers with no padding or separators. Two
                // reports for the same document within one second get the same name.
                temporaryFile = "raportZgodnoscizZTP_" + 
                    documentName + "_" +
                    DateTime.Now.Year.ToString() + 
                    DateTime.Now.Month.ToString() + 
                    DateTime.Now.Day.ToString() + 
                    DateTime.Now.Hour.ToString() +
                    DateTime.Now.Minute.ToString() +
                    DateTime.Now.Second.ToString();
      
                GetAsposeLicenses();
                var outputFileName = Path.Combine(Path.GetTempPath(), temporaryFile + ".pdf");
                var builder = new DocumentBuilder(new Aspose.Words.Document());
                // The left margin is given in millimetres and converted to points. Font size 11 is
                // the builder default for text written through b.Write.
                builder.PageSetup.LeftMargin = ConvertUtil.MillimeterToPoint(15);
                builder.Font.Size = 11;

                // Computed once. It drives both the header verdict, by whether the list is empty,
                // and the body content.
                var nodesWithErrors = GetNodesWithErrors(tree);
                CreateHeader(ref builder, GetTitleOfAct(attributes), nodesWithErrors.Count > 0);
                if (!tableReport)
                    CreateErrorsInformation(ref builder, nodesWithErrors);
                else
                    CreateTableWithErrorsInformation(ref builder, nodesWithErrors);
                
                // The closing footnote explains the asterisk used in the header texts, so it has
                // to come after the body in both layouts.
                CreateDescriptionAtTheEnd(ref builder);

                builder.Document.Save(outputFileName, SaveFormat.Pdf);

                return outputFileName;
            }
            catch (Exception ex)
            {
                // Any failure is rethrown as a plain Exception with the same message and the
                // original as its inner exception. No temp file path is returned in that case.
                throw new Exception(ex.Message, ex);
            }
        }

        /// <summary>
        /// Narrative layout: one numbered section per node with errors, not per error. A node with
        /// three errors is still a single item, and its errors are listed inside that item by
        /// AddNodeTypeInfo.
        /// </summary>
        private static void CreateErrorsInformation(ref DocumentBuilder builder, List<ITreeElem<IDocumentElement>> nodesWithErrors)
        {
            int errNumber = 1;
            foreach(var node in nodesWithErrors)
            {
                CreateErrorInformation(ref builder, errNumber, node);
                errNumber++;
            }
        }

        /// <summary>
        /// Writes one numbered item. It has a bold "Dotyczy:" heading with the node's description,
        /// the text of the node plus any context nodes its errors call for, then the kind and
        /// suggested correction for each error. The node itself is always added last to the context
        /// list, so it is the final quoted paragraph.
        /// </summary>
        private static void CreateErrorInformation(ref DocumentBuilder builder, int i, ITreeElem<IDocumentElement> node)
        {
            var p = builder.InsertParagraph();
            p.ParagraphFormat.Alignment = ParagraphAlignment.Left;
            p.ParagraphFormat.LeftIndent = 0;
            p.ParagraphFormat.FirstLineIndent = 0;
            p.ParagraphFormat.SpaceBefore = 12;
            var informationRun = new AR(builder.Document);
            informationRun.Font.Bold = true;
            informationRun.Font.Size = 11;
            // The node is asked to describe itself. The same method is called with node.Parent
            // below for merge errors, so the description depends on the argument, not only on the
            // receiver.
            var nodeDesc = node.GetError_ElementDescription(node);
            nodeDesc = UppercaseFirst(nodeDesc);
            informationRun.Text = i.ToString() + ". Dotyczy: " + nodeDesc;
            p.ParagraphFormat.SpaceAfter = 6;
            p.ParagraphFormat.SpaceBefore = 0;
            p.AppendChild(informationRun);
            List<IErrorObject> errors = node.GetAllErrors();
            List<ITreeElem<IDocumentElement>> nodes = new List<ITreeElem<IDocumentElement>>();
            // Gathers context nodes to quote before the faulty node. Numbering errors take the
            // previous sibling, or the parent when there is no previous one. Structure errors of
            // the parUstep or enumeration kind take the parent. Merge errors take the parent and
            // append " w <parent description>" to the heading line.
            foreach (var error in errors)
            {
                // Every numbering branch ends in break, which leaves the whole foreach. Errors
                // listed after the first numbering error add no context and no heading suffix,
                // though AddNodeTypeInfo still reports them.
                if(error.Type == ErrorType.numbering)
                {
                    if (node.Previous == null)
                    {
                        if (node.Parent == null)
                            break;
                        else
                        {
                            nodes.Add(node.Parent);
                            break;
                        }
                    }
                    else
                    {
                        nodes.Add(node.Previous);
                        break;
                    }
                    
                }
                if (error.Type == ErrorType.structure)
                {
                    if (error.ErrorKind == ErrorKind.structure_parUstep)
                    {
                        if(node.Parent != null)
                            nodes.Add(node.Parent);
                    }
                    else if (error.ErrorKind == ErrorKind.structure_enumaration && node.Parent != null)
                        nodes.Add(node.Parent);
                }
                else if(error.Type == ErrorType.mergeWithUnit)
                {
                    if (node.Parent != null)
                    {
                        nodes.Add(node.Parent);
                        // A new non-bold run is appended to the same heading paragraph. The result
                        // reads as "N. Dotyczy: <node> w <parent>".
                        informationRun = new AR(builder.Document);
                        informationRun.Text = " w " + node.GetError_ElementDescription(node.Parent);
                        p.AppendChild(informationRun);
                    }
                }
            }
            nodes.Add(node);
            // The context text is written before the error descriptions. AddNodesText underlines
            // the last entry only when there is more than one, which marks the faulty node among
            // its context.
            AddNodesText(ref builder, nodes);
            AddNodeTypeInfo(ref builder, node);
        }

        /// <summary>
        /// Writes the kind and solution for each error of the node, in GetAllErrors order. The
        /// counter inserts an empty paragraph between consecutive errors but not after the last:
        /// three errors give two separator paragraphs.
        /// </summary>
        private static void AddNodeTypeInfo(ref DocumentBuilder builder, ITreeElem<IDocumentElement> err)
        {
            List<IErrorObject> errors = err.GetAllErrors();
            int counter = 1;
            foreach (var error in errors)
            {
                AddErrorInfo(ref builder, err, error);
                if (counter < errors.Count)
                    builder.InsertParagraph();
                counter++;
            }
        }

        /// <summary>
        /// Two-part block per error: an underlined heading, then a paragraph indented 15 points
        /// that starts with a dash run. The type-specific helper appends its bold label and
        /// explanation to that same paragraph p. An error type not in the switch leaves only the
        /// dash, and the "Powinno być:" solution block still follows.
        /// </summary>
        private static void AddErrorInfo(ref DocumentBuilder builder, ITreeElem<IDocumentElement> errNode, IErrorObject error)
        {
            var p = builder.InsertParagraph();
            p.ParagraphFormat.Alignment = ParagraphAlignment.Left;
            p.ParagraphFormat.LeftIndent = 5;
            p.ParagraphFormat.FirstLineIndent = 0;
            var informationRun = new AR(builder.Document);
            informationRun.Font.Size = 11;
            informationRun.Font.Underline = Underline.Single;
            informationRun.Text = "Rodzaj błędu/nieprawidłowości:";
            p.ParagraphFormat.SpaceAfter = 6;
            p.AppendChild(informationRun);

            p = builder.InsertParagraph();
            p.ParagraphFormat.LeftIndent = 15;
            p.ParagraphFormat.Alignment = ParagraphAlignment.Left;
            p.ParagraphFormat.SpaceAfter = 6;
            informationRun = new AR(builder.Document);
            informationRun.Font.Size = 11;
            informationRun.Text = "– ";
            p.AppendChild(informationRun);

            switch (error.Type)
            {
                case ErrorType.punctuation:
                    AddPunctuationErrorInfo(ref builder, ref p, errNode, error);
                    break;
                case ErrorType.structure:
                    AddStructureErrorInfo(ref builder, ref p, errNode, error);
                    break;
                case ErrorType.multiSpaces:
                    AddMultiSpacesErrorInfo(ref builder, ref p, errNode, error);
                    break;
                case ErrorType.numbering:
                    AddNumberingErrorInfo(ref builder, ref p, errNode, error);
                    break;
                case ErrorType.mergeWithUnit:
                    AddMergeWithUnitErrorInfo(ref builder, ref p, errNode, error);
                    break;
            }

            AddErrorSolutionInfo(ref builder, errNode, error);
        }

        /// <summary>
        /// Bold label plus explanation for text that continues in a separate paragraph when it
        /// should belong to the unit. CreateErrorInformation has already quoted the parent unit.
        /// </summary>
        private static void AddMergeWithUnitErrorInfo(ref DocumentBuilder b, ref AP p, ITreeElem<IDocumentElement> errNode, IErrorObject error)
        {
            var informationRun = new AR(b.Document);
            informationRun.Font.Bold = true;
            informationRun.Font.Size = 11;
            informationRun.Text = "błąd formatowania";
            p.AppendChild(informationRun);

            informationRun = new AR(b.Document);
            informationRun.Font.Bold = false;
            informationRun.Font.Size = 11;
            informationRun.Text = " - treść jednostki redakcyjnej powinna być zapisana w jednym akapicie";
            p.AppendChild(informationRun);
        }

        /// <summary>
        /// Bold label followed by the wording chosen by GetNumberingErrorInfoText. The table layout
        /// reuses the same text, so the two layouts stay consistent.
        /// </summary>
        private static void AddNumberingErrorInfo(ref DocumentBuilder b, ref AP p, ITreeElem<IDocumentElement> errNode, IErrorObject error)
        {
            var informationRun = new AR(b.Document);
            informationRun.Font.Bold = true;
            informationRun.Font.Size = 11;
            informationRun.Text = "błąd numerowania";
            p.AppendChild(informationRun);

            informationRun = new AR(b.Document);
            informationRun.Font.Bold = false;
            informationRun.Font.Size = 11;
            informationRun.Text = " - " + GetNumberingErrorInfoText(errNode);
            p.AppendChild(informationRun);
        }

        /// <summary>
        /// Decides between a continuity break and a wrong first label. A node counts as first in
        /// its run when it has no previous sibling or the previous sibling has a different base
        /// symbol. Example: a "pkt" after another "pkt" gives "brak zachowania ciągłości
        /// numerowania punktów". A "lit" whose previous sibling is an "ust" counts as first and
        /// gets the enumeration wording.
        /// </summary>
        private static string GetNumberingErrorInfoText(ITreeElem<IDocumentElement> errNode)
        {
            var errorMsg = "";
            var nodeElement = errNode.Key.StructureElem.GetMainBaseElementSymbol();
            var firstInContinuity = errNode.Previous == null;
            if (!firstInContinuity)
            {
                if (errNode.Previous.Key.StructureElem.GetMainBaseElementSymbol() != nodeElement)
                    firstInContinuity = true;
            }
            if (!firstInContinuity)
            {
                // Maps the base symbol to a Polish genitive plural. A symbol not listed, such as
                // "tiret", leaves errorMsg empty, so the sentence ends with "numerowania " and no
                // noun.
                switch (nodeElement)
                {
                    case "par":
                        errorMsg = "paragrafów";
                        break;
                    case "art":
                        errorMsg = "artykułów";
                        break;
                    case "ustep_kropka":
                        errorMsg = "ustępów";
                        break;
                    case "pkt":
                        errorMsg = "punktów";
                        break;
                    case "lit":
                        errorMsg = "liter";
                        break;
                }
                errorMsg = "brak zachowania ciągłości numerowania " + errorMsg;
            }
            else
            {
                // Points and letters form enumerations, so they get "element wyliczenia". Every
                // other symbol is treated as a unit ("jednostki").
                if (nodeElement == "pkt" || nodeElement == "lit")
                    errorMsg = "nieprawidłowe oznaczenie pierwszego elementu wyliczenia";
                else
                    errorMsg = "nieprawidłowe oznaczenie pierwszego elementu jednostki";
            }
            return errorMsg;
        }

        /// <summary>
        /// Fixed bold label and explanation for repeated spaces and soft line breaks. It takes no
        /// detail from the node; the offending characters are shown by the highlighting in the
        /// quoted text.
        /// </summary>
        private static void AddMultiSpacesErrorInfo(ref DocumentBuilder b, ref AP p, ITreeElem<IDocumentElement> errNode, IErrorObject error)
        {
            var informationRun = new AR(b.Document);
            informationRun.Font.Bold = true;
            informationRun.Font.Size = 11;
            informationRun.Text = "błąd formatowania";
            p.AppendChild(informationRun);

            informationRun = new AR(b.Document);
            informationRun.Font.Bold = false;
            informationRun.Font.Size = 11;
            informationRun.Text = " - w celu uzyskania oczekiwanego efektu formatowania nie należy tego czynić poprzez stawianie wielokrotnych spacji i znaków 'miękkiego entera' ponieważ w efekcie powoduje to nieprawidłowe formatowanie tekstu generowanego na podstawie XML (np. ogłaszanego w dzienniku urzędowym)";
            p.AppendChild(informationRun);
        }

        /// <summary>
        /// Only states that the closing punctuation is wrong. The expected character is given
        /// afterwards by GetPunctuationErrorSolutionInfoText under "Powinno być:".
        /// </summary>
        private static void AddPunctuationErrorInfo(ref DocumentBuilder b, ref AP p, ITreeElem<IDocumentElement> errNode, IErrorObject error)
        {
            var informationRun = new AR(b.Document);
            informationRun.Font.Bold = true;
            informationRun.Font.Size = 11;
            informationRun.Text = "nieprawidłowy znak interpunkcyjny";
            p.AppendChild(informationRun);

            informationRun = new AR(b.Document);
            informationRun.Font.Bold = false;
            informationRun.Font.Size = 11;
            informationRun.Text = " na końcu elementu";
            p.AppendChild(informationRun);
        }

        /// <summary>
        /// Bold label followed by the kind-specific text from GetStructureErrorInfo. For error
        /// kinds outside that switch the text is just " - ".
        /// </summary>
        private static void AddStructureErrorInfo(ref DocumentBuilder b, ref AP p, ITreeElem<IDocumentElement> errNode, IErrorObject error)
        {
            var informationRun = new AR(b.Document);
            informationRun.Font.Bold = true;
            informationRun.Font.Size = 11;
            informationRun.Text = "błąd budowy";
            p.AppendChild(informationRun);
            
            informationRun = new AR(b.Document);
            informationRun.Font.Bold = false;
            informationRun.Font.Size = 11;
            informationRun.Text = " - " + GetStructureErrorInfo(error, errNode);
            p.AppendChild(informationRun);
        }

        /// <summary>
        /// Chooses a message by ErrorKind. For parUstep, the unit is named "paragrafu" when the
        /// node's base symbol is "par", and "artykułu" for any other symbol. An unlisted kind
        /// returns an empty string.
        /// </summary>
        private static string GetStructureErrorInfo(IErrorObject error, ITreeElem<IDocumentElement> errNode)
        {
            string msg = "";
            switch (error.ErrorKind)
            {
                case ErrorKind.structure_enumaration:
                    msg = "nieprawidłowy rodzaj wyliczenia";
                    break;
                case ErrorKind.structure_parUstep:
                    msg = "nieprawidłowy podział " + (errNode.Key.StructureElem.GetMainBaseElementSymbol() == "par" ? "paragrafu" : "artykułu") + " na ustępy";
                    break;
                case ErrorKind.structure_incorrectUnit:
                    msg = "nieprawidłowa jednostka";
                    break;
            }
            return msg;
        }

        /// <summary>
        /// Mirrors AddErrorInfo's layout: an underlined "Powinno być:" heading, then an indented
        /// dash paragraph that the type-specific helper fills. It always runs after AddErrorInfo,
        /// so the kind block and solution block of each error stay adjacent.
        /// </summary>
        private static void AddErrorSolutionInfo(ref DocumentBuilder b, ITreeElem<IDocumentElement> err, IErrorObject error)
        {
            var p = b.InsertParagraph();
            p.ParagraphFormat.Alignment = ParagraphAlignment.Left;
            p.ParagraphFormat.LeftIndent = 5;
            var informationRun = new AR(b.Document);
            informationRun.Font.Size = 11;
            informationRun.Font.Underline = Underline.Single;
            informationRun.Text = "Powinno być:";
            p.ParagraphFormat.SpaceAfter = 6;
            p.AppendChild(informationRun);

            p = b.InsertParagraph();
            p.ParagraphFormat.LeftIndent = 15;
            p.ParagraphFormat.Alignment = ParagraphAlignment.Left;
            p.ParagraphFormat.SpaceAfter = 6;
            informationRun = new AR(b.Document);
            informationRun.Font.Size = 11;
            informationRun.Text = "– ";
            p.AppendChild(informationRun);

            switch (error.Type)
            {
                case ErrorType.punctuation:
                    AddPunctuationErrorSolutionInfo(ref b, ref p, err, error);
                    break;
                case ErrorType.multiSpaces:
                    AddMultiSpacesErrorSolutionInfo(ref b, ref p, err, error);
                    break;
                case ErrorType.structure:
                    AddStructureErrorSolutionInfo(ref b, ref p, err, error);
                    break;
                case ErrorType.numbering:
                    AddNumberingErrorSolutionInfo(ref b, ref p, err, error);
                    break;
                case ErrorType.mergeWithUnit:
                    AddMergeWithUnitErrorSolutionInfo(ref b, ref p, err, error);
                    break;
            }
        }

        /// <summary>
        /// Fixed advice: either merge the separate paragraph into the unit or mark it as a unit of
        /// its own. The node and error are not inspected.
        /// </summary>
        private static void AddMergeWithUnitErrorSolutionInfo(ref DocumentBuilder b, ref AP p, ITreeElem<IDocumentElement> err, IErrorObject error)
        {
            var informationRun = new AR(b.Document);
            informationRun.Font.Size = 11;
            informationRun.Text = "scal treść od nowego akapitu z treścią jednostki lub oznacz treść rozpoczynającą się od nowego akapitu jako osobną jednostkę (np. jako osobny ustęp / punkt / literę)";
            p.AppendChild(informationRun);
        }

        private static void AddNumberingErrorSolutionInfo(ref DocumentBuilder b, ref AP p, ITreeElem<IDocumentElement> err, IErrorObject error)
        {
            var informationRun = new AR(b.Document);
            informationRun.Font.Size = 11;
            informationRun.Text = GetNumberingErrorSolutionInfoText(err);
            p.AppendChild(informationRun);
        }

        /// <summary>
        /// Takes the first entry of NumberingErrorPossibleValues as the correct number. When that
        /// list is empty it falls back to "1", which treats the node as the first in its sequence.
        /// </summary>
        private static string GetNumberingErrorSolutionInfoText(ITreeElem<IDocumentElement> err)
        {
            var errorMsg = "";
            if (err.Key.NumberingErrorPossibleValues.Count == 0)
            {
                errorMsg = "prawidłowy numer elementu to: 1";
            }
            else
                errorMsg = "prawidłowy numer elementu to: " + err.Key.NumberingErrorPossibleValues[0].Value;
            return errorMsg;
        }

        private static void AddStructureErrorSolutionInfo(ref DocumentBuilder b, ref AP p, ITreeElem<IDocumentElement> err, IErrorObject error)
        {
            var informationRun = new AR(b.Document);
            informationRun.Font.Size = 11;
            informationRun.Text = GetStructureErrorSolutionInfo(error);
            p.AppendChild(informationRun);
        }

        /// <summary>
        /// Solution text by ErrorKind. For enumeration errors the expected kind is taken from the
        /// error's Description. "na punkty" is checked first, so it wins when both phrases appear.
        /// With neither phrase the text says tirets. An unlisted kind yields an empty string.
        /// </summary>
        private static string GetStructureErrorSolutionInfo(IErrorObject error)
        {
            string msg = "";
            switch (error.ErrorKind)
            {
                case ErrorKind.structure_incorrectUnit:
                    msg = "zapoznaj się z Zasadami Techniki Prawodawczej";
                    break;
                case ErrorKind.structure_enumaration:
                    msg = "w analizowanym przypadku powinno być wyliczenie " + (error.Description.Contains("na punkty") ? "punktami" : (error.Description.Contains("na litery") ? "literami" : "tiretami"));
                    break;
                case ErrorKind.structure_parUstep:
                    msg = "treść oznaczona jako „ust.1” powinna być oznaczona jako „ust.2”, natomiast element znajdujący się powyżej należy oznaczyć jako „ust. 1”";
                    break;
            }
            return msg;
        }

        private static void AddPunctuationErrorSolutionInfo(ref DocumentBuilder b, ref AP p, ITreeElem<IDocumentElement> err, IErrorObject error)
        {
            var informationRun = new AR(b.Document);
            informationRun.Font.Size = 11;
            informationRun.Text = GetPunctuationErrorSolutionInfoText(err);
            p.AppendChild(informationRun);
        }

        /// <summary>
        /// Builds the expected ending in two parts: the character at the end of the unit's text,
        /// and, when Error_CorrectEndChar is set, the character after the end of a quotation. Both
        /// parts refer to characters by the names GetSignName gives them. The table layout also
        /// uses this text, uppercased, as its whole description.
        /// </summary>
        private static string GetPunctuationErrorSolutionInfoText(ITreeElem<IDocumentElement> err)
        {
            var endChar = "";
            var errorMsg = "";
            var node = err.Key;


            // Picks the expected end character. Errors flagged by regex use the EndChar of the
            // correct element, or the node's own structure EndChar when no correct element is set.
            // Other errors use GetEndChar() of the correct element. With neither source endChar
            // stays empty.
            if (node.SyntacticErrorFromRegEx)
            {
                if (node.SyntacticError_CorrectElement == null)
                    endChar = node.StructureElem.EndChar;
                else
                    endChar = node.SyntacticError_CorrectElement.EndChar;
            }
            else if(node.SyntacticError_CorrectElement != null)
            {
                endChar = node.SyntacticError_CorrectElement.GetEndChar();
            }

            // A non-empty endChar produces a "should be sign X" sentence. An empty one means the
            // text should end with no punctuation at all.
            if (!string.IsNullOrEmpty(endChar))
            {
                if(!string.IsNullOrEmpty(node.StructureElem.EndChar) && !node.SyntacticErrorFromRegEx )
                    errorMsg = "na końcu tekstu powinien byc znak: " + TreeElem<IDocumentElement>.GetSignName(endChar);
                else
                    errorMsg = "na końcu tekstu powinien być znak: " + TreeElem<IDocumentElement>.GetSignName(endChar);
            }
            else
                errorMsg = "na końcu tekstu nie powinno być żadnego znaku interpunkcyjnego";

            var endCharForEISQuote = "";
            var errorMsgForEISQuote = "";
            if(node.Error_CorrectEndChar != null)
            {
                // The quote-ending character is resolved for the node's DocumentGroup. When it
                // resolves to empty, the sentence states that nothing should follow the quotation.
                endCharForEISQuote = TreeElem<IDocumentElement>.GetEndChar(node.StructureElem.DocumentGroup, node.Error_CorrectEndChar.EndChar);
                if (string.IsNullOrEmpty(endCharForEISQuote))
                    errorMsgForEISQuote = "za końcem cytowania nie powinno być żadnego znaku interpunkcyjnego";
                else
                {
                    // Shows the sign's name followed by the literal character in square brackets,
                    // for example "<name> [;]".
                    endCharForEISQuote = TreeElem<IDocumentElement>.GetSignName(endCharForEISQuote) + " [" + endCharForEISQuote + "]";
                    errorMsgForEISQuote = "za końcem cytowania powinien być znak: " + endCharForEISQuote;
                }
            }

            // errorMsg is never empty at this point, since both branches above assign a sentence.
            // So whenever a quote sentence exists it is joined with " oraz ".
            errorMsg += errorMsgForEISQuote.Length > 0 ? (errorMsg.Length > 0 ? " oraz " : "") + errorMsgForEISQuote : "";


            return errorMsg;
        }

        /// <summary>
        /// Fixed advice to remove the highlighted spaces and soft line breaks and use formatting
        /// features instead, with the shortcut for a hard space as the example.
        /// </summary>
        private static void AddMultiSpacesErrorSolutionInfo(ref DocumentBuilder b, ref AP p, ITreeElem<IDocumentElement> err, IErrorObject error)
        {
            var informationRun = new AR(b.Document);
            informationRun.Font.Size = 11;
            informationRun.Text = "należy usunąć wielokrotne spacje i znaki 'miękkiego entera' (wyszczególnione w treści jednostki żółtym kolorem) i zamiast tego, w zależności od potrzeb/występującego problemu z uzyskaniem właściwego efektu formatowania, zastosować odpowiednią funkcję – np. w celu usuwania „sierot i wdów” można zastosować 'twardą spację' (Ctrl+Shift+Enter)";
            p.AppendChild(informationRun);
        }

        /// <summary>
        /// Table layout. Errors of all nodes are sorted into four lists, and merge errors share the
        /// list with multi-space errors. Types outside these five cases are dropped. Tables are
        /// written in the fixed order structure, numbering, punctuation, formatting, whatever order
        /// the errors had in the tree.
        /// </summary>
        private static void CreateTableWithErrorsInformation(ref DocumentBuilder b, List<ITreeElem<IDocumentElement>> nodesWithErrors)
        {
            List<IErrorObject> structureErrors = new List<IErrorObject>();
            List<IErrorObject> punctuationErrors = new List<IErrorObject>();
            List<IErrorObject> multipleSpacesErrors = new List<IErrorObject>();
            List<IErrorObject> numberingErrors = new List<IErrorObject>();

            foreach (var node in nodesWithErrors)
            {
                var errors = node.GetAllErrors();
                foreach (var error in errors)
                {
                    // Stores the owning node on each error object. Once errors are regrouped by
                    // type, CreateTableRowsOfErrors can only reach the node through this field.
                    error.Node = node;
                    switch (error.Type)
                    {
                        case ErrorType.mergeWithUnit:
                            multipleSpacesErrors.Add(error);
                            break;
                        case ErrorType.multiSpaces:
                            multipleSpacesErrors.Add(error);
                            break;
                        case ErrorType.punctuation:
                            punctuationErrors.Add(error);
                            break;
                        case ErrorType.structure:
                            structureErrors.Add(error);
                            break;
                        case ErrorType.numbering:
                            numberingErrors.Add(error);
                            break;
                    }
                }
            }
            AddTableOfErrors(ref b, structureErrors, ErrorType.structure);
            AddTableOfErrors(ref b, numberingErrors, ErrorType.numbering);
            AddTableOfErrors(ref b, punctuationErrors, ErrorType.punctuation);
            AddTableOfErrors(ref b, multipleSpacesErrors, ErrorType.multiSpaces);
        }

        /// <summary>
        /// An empty list writes nothing, not even the title. So the table layout for an error-free
        /// act has only the header and the closing description.
        /// </summary>
        private static void AddTableOfErrors(ref DocumentBuilder b, List<IErrorObject> errors, ErrorType errType)
        {
            if (errors.Count > 0)
            {
                string titleOfTable = "";
                switch (errType)
                {
                    case ErrorType.punctuation:
                        titleOfTable = "Błędy interpunkcji - nieprawidłowy znak interpunkcyjny na końcu jednostki";
                        break;
                    case ErrorType.structure:
                        titleOfTable = "Błędy budowy";
                        break;
                    case ErrorType.numbering:
                        titleOfTable = "Błędy numeracji";
                        break;
                    case ErrorType.multiSpaces:
                        titleOfTable = "Błędy formatowania";
                        break;
                }
                AddTitleOfTable(ref b, titleOfTable);

                CreateTableColumns(ref b);

                CreateTableRowsOfErrors(ref b, errors, errType);
                // EndTable returns the finished table; its text wrapping is set to Around.
                b.EndTable().TextWrapping = TextWrapping.Around;
            }
        }

        /// <summary>
        /// One row per error, numbered from 1 within each table. The errType argument selects the
        /// wording, and error.Type is still consulted because the formatting table holds both
        /// multi-space and merge errors.
        /// </summary>
        private static void CreateTableRowsOfErrors(ref DocumentBuilder b, List<IErrorObject> errors, ErrorType errType)
        {
            int index = 1;
            foreach (var error in errors)
            {
                string element = "";
                // A merge error concerns a stray paragraph inside a unit, so the row names the
                // parent unit with the prefix "akapit w".
                if (error.Type == ErrorType.mergeWithUnit)
                    element = "akapit w " + error.Node.GetError_ElementDescription(error.Node.Parent);
                else
                    element = error.Node.GetError_ElementDescription(error.Node);
                // Multi-space rows quote the full text with carriage returns removed, so that
                // AddRow can highlight every offending character. All other rows, merge errors
                // included, use the shortened text.
                string nodeText = error.Type != ErrorType.multiSpaces ? GetNodeShortText(error.Node) : error.Node.Key.ParagraphTextInWord.Text.Replace("\r", "");

                string errorDescription = "";
                switch (errType)
                {
                    case ErrorType.punctuation:
                        errorDescription = UppercaseFirst(GetPunctuationErrorSolutionInfoText(error.Node));
                        break;
                    case ErrorType.structure:
                        var errorDescStructurePart1 = GetStructureErrorInfo(error, error.Node);
                        errorDescStructurePart1 = UppercaseFirst(errorDescStructurePart1);
                        errorDescription = errorDescStructurePart1;
                        errorDescStructurePart1 = GetStructureErrorSolutionInfo(error);
                        errorDescStructurePart1 = UppercaseFirst(errorDescStructurePart1);
                        // The problem and the solution are joined by a vertical tab, which
                        // Aspose.Words writes as a line break, so both appear in one cell on
                        // separate lines.
                        errorDescription += '\v' + errorDescStructurePart1;
                        break;
                    case ErrorType.numbering:
                        var errorDescNumberingPart1 = GetNumberingErrorInfoText(error.Node);
                        errorDescNumberingPart1 = UppercaseFirst(errorDescNumberingPart1);
                        errorDescription = errorDescNumberingPart1;
                        errorDescNumberingPart1 = GetNumberingErrorSolutionInfoText(error.Node);
                        errorDescNumberingPart1 = UppercaseFirst(errorDescNumberingPart1);
                        errorDescription += '\v' + errorDescNumberingPart1;
                        break;
                    case ErrorType.multiSpaces:
                        // This case covers the merged formatting list. Merge errors reach the else
                        // branch and get the one-paragraph wording.
                        if (error.Type == ErrorType.multiSpaces)
                            errorDescription = "Nadmiarowe spacje i/lub 'miękkie entery";
                        else
                            errorDescription = "Treść jednostki redakcyjnej powinna być zapisana w jednym akapicie";
                        break;
                }

                AddRow(ref b, element, nodeText, errorDescription, index, error.Type);
                index++;
            }
        }

        /// <summary>
        /// Shortens long unit text for table cells. Text of at most 10 space-separated words is
        /// returned unchanged, still containing any carriage returns. Longer text keeps the first 7
        /// words, then "...", then the last three words. Example with 12 words: "w1 … w7... w10 w11
        /// w12". The loop with j from Count-2 to Count reads indexes Count-3 to Count-1.
        /// </summary>
        private static string GetNodeShortText(ITreeElem<IDocumentElement> node)
        {
            var textTable = node.Key.ParagraphTextInWord.Text.Replace("\r", "").Split(' ');
            if (textTable.Count() <= 10)
            {
                return node.Key.ParagraphTextInWord.Text;
            }

            int i = 1;
            var shortText = "";
            foreach (var str in textTable)
            {
                if (i > 7)
                    break;

                shortText = shortText + (shortText == "" ? "" : " ") + str;
                i++;
            }
            shortText += "...";

            for (int j = textTable.Count() - 2; j <= textTable.Count(); j++)
            {
                shortText += " " + textTable[j - 1];
            }

            return shortText;
        }

        /// <summary>
        /// Writes one data row. The column widths of 10, 25, 80 and 85 mm must match the header
        /// cells in CreateTableColumns. The bold and size settings reset what the header row left
        /// on the builder.
        /// </summary>
        private static void AddRow(ref DocumentBuilder b, string element, string nodeText, string errorDescription, int lp, ErrorType errType)
        {
            b.Bold = false;
            b.Font.Size = 10;

            Cell cell = b.InsertCell();
            cell.CellFormat.Width = ConvertUtil.MillimeterToPoint(10);
            cell.FirstParagraph.ParagraphFormat.Alignment = ParagraphAlignment.Center;
            cell.CellFormat.Orientation = TextOrientation.Horizontal;
            b.Write(lp.ToString());

            cell = b.InsertCell();
            cell.CellFormat.Width = ConvertUtil.MillimeterToPoint(25);
            cell.FirstParagraph.ParagraphFormat.Alignment = ParagraphAlignment.Center;
            cell.CellFormat.Orientation = TextOrientation.Horizontal;
            b.Write(element);

            cell = b.InsertCell();
            cell.CellFormat.Width = ConvertUtil.MillimeterToPoint(80);
            cell.FirstParagraph.ParagraphFormat.Alignment = ParagraphAlignment.Left;
            cell.CellFormat.Orientation = TextOrientation.Horizontal;
            // Formatting rows append a Run directly to the current paragraph instead of calling
            // b.Write. The Range.Replace call then works on that run's range only, and each regex
            // match is handed to ReplaceEvaluatorFindAndHighlight.
            if(errType == ErrorType.multiSpaces)
            {
                var informationRun = new AR(b.Document);
                // The marker character is inserted before each vertical tab so the regex
                // alternative on newLine can match where soft line breaks occur.
                nodeText = nodeText.Replace('\v'.ToString(), newLine + '\v');
                // The pattern needs two or more whitespace characters. Doubling a leading space
                // makes a single space at the start of the text match as well.
                if (nodeText.StartsWith(" "))
                    nodeText = " " + nodeText;
                informationRun.Text = nodeText;
                b.CurrentParagraph.AppendChild(informationRun);

                var regex = new Regex("(\\s\\s+)|" + newLine, RegexOptions.IgnoreCase);
                // An exception from the replace is swallowed. The row then keeps the unhighlighted
                // text and report generation continues.
                try {
                    informationRun.Range.Replace(regex, string.Empty,
                        new Aspose.Words.Replacing.FindReplaceOptions()
                        {
                            ReplacingCallback = new ReplaceEvaluatorFindAndHighlight()
                        });//wyróżnienie
                } catch {
                }
            }
            else
                b.Write(nodeText);

            cell = b.InsertCell();
            cell.CellFormat.Width = ConvertUtil.MillimeterToPoint(85);
            cell.FirstParagraph.ParagraphFormat.Alignment = ParagraphAlignment.Left;
            cell.CellFormat.Orientation = TextOrientation.Horizontal;
            b.Write(errorDescription);

            b.EndRow();
        }

        /// <summary>
        /// Starts a table and writes the bold header row. The paragraph inserted first separates
        /// the table from the title written by AddTitleOfTable. The builder's left and first-line
        /// indents are zeroed so cells do not inherit indentation from earlier paragraphs.
        /// </summary>
        private static void CreateTableColumns(ref DocumentBuilder b)
        {
            b.ParagraphFormat.LeftIndent = 0;
            b.ParagraphFormat.FirstLineIndent = 0;
            b.InsertParagraph();

            b.CellFormat.Orientation = TextOrientation.Horizontal;
            b.CellFormat.Borders.LineWidth = 1;
            b.Bold = true;
            b.Font.Size = 11;
            b.StartTable();

            Cell cell = b.InsertCell();
            cell.CellFormat.Width = ConvertUtil.MillimeterToPoint(10);
            cell.FirstParagraph.ParagraphFormat.Alignment = ParagraphAlignment.Center;
            cell.CellFormat.Orientation = TextOrientation.Horizontal;
            b.Write("Lp");

            cell = b.InsertCell();
            cell.CellFormat.Width = ConvertUtil.MillimeterToPoint(25);
            cell.FirstParagraph.ParagraphFormat.Alignment = ParagraphAlignment.Center;
            cell.CellFormat.Orientation = TextOrientation.Horizontal;
            b.Write("Jednostka redakcyjna");

            cell = b.InsertCell();
            cell.CellFormat.Width = ConvertUtil.MillimeterToPoint(80);
            cell.FirstParagraph.ParagraphFormat.Alignment = ParagraphAlignment.Center;
            cell.CellFormat.Orientation = TextOrientation.Horizontal;
            b.Write("Treść jednostki");

            cell = b.InsertCell();
            cell.CellFormat.Width = ConvertUtil.MillimeterToPoint(85);
            cell.FirstParagraph.ParagraphFormat.Alignment = ParagraphAlignment.Center;
            cell.CellFormat.Orientation = TextOrientation.Horizontal;
            b.Write("Opis błędu i zalecenia");

            b.EndRow();
        }

        /// <summary>
        /// Bold title paragraph placed above each category table, with indents zeroed.
        /// </summary>
        private static void AddTitleOfTable(ref DocumentBuilder b, string titleOfTable)
        {
            var p = b.InsertParagraph();
            p.ParagraphFormat.Alignment = ParagraphAlignment.Left;
            p.ParagraphFormat.LeftIndent = 0;
            p.ParagraphFormat.FirstLineIndent = 0;
            var informationRun = new AR(b.Document);
            informationRun.Font.Size = 11;
            informationRun.Font.Bold = true;
            informationRun.Text = titleOfTable;
            p.AppendChild(informationRun);
        }

        /// <summary>
        /// Writes the underlined caption, then one paragraph per node in list order. Indentation
        /// follows the unit type: articles, paragraphs and numbered sections get an 11-point
        /// first-line indent; points, letters and tirets get a hanging indent with left 24 and
        /// first line -9. Other symbols keep left indent 15.
        /// </summary>
        private static void AddNodesText(ref DocumentBuilder b, List<ITreeElem<IDocumentElement>> nodes)
        {
            var p = b.InsertParagraph();
            p.ParagraphFormat.Alignment = ParagraphAlignment.Left;
            p.ParagraphFormat.LeftIndent = 5;
            var informationRun = new AR(b.Document);
            informationRun.Font.Size = 11;
            informationRun.Font.Underline = Underline.Single;
            informationRun.Text = "Treść jednostki/elementu, w którym występuje błąd/nieprawidłowość:";
            p.ParagraphFormat.SpaceAfter = 6;
            p.AppendChild(informationRun);

            int index = 1;
            foreach (var node in nodes)
            {
                string nodeTxt = node.Key.ParagraphTextInWord.Text;
                nodeTxt = nodeTxt.Replace("\r", "");
                // Same marker insertion as in AddRow, so that soft line breaks inside the quoted
                // text are found by the highlighting regex.
                nodeTxt = nodeTxt.Replace('\v'.ToString(), newLine + '\v');
                if (nodeTxt.StartsWith(" "))
                    nodeTxt = " " + nodeTxt;

                p = b.InsertParagraph();
                p.ParagraphFormat.Alignment = ParagraphAlignment.Left;
                p.ParagraphFormat.LeftIndent = 15;
                p.ParagraphFormat.SpaceBefore = 0;
                bool lastElem = index == nodes.Count;
                // Spacing after the paragraph is 8 for the last entry and 1 between entries, so
                // the context lines sit together above the faulty node's text.
                p.ParagraphFormat.SpaceAfter = lastElem ? 8 : 1;

                string symbol = node.Key.StructureElem.GetMainBaseElementSymbol();
                if (symbol == "par" || symbol == "art" || symbol == "ustep_kropka")
                {
                    p.ParagraphFormat.FirstLineIndent = 11;
                }
                else if (symbol == "pkt" || symbol == "lit" || symbol == "tiret" || symbol == "tiret_podwojne")
                {
                    p.ParagraphFormat.LeftIndent = 24;
                    p.ParagraphFormat.FirstLineIndent = -9;
                }

                informationRun = new AR(b.Document);
                informationRun.Font.Size = 11;
                informationRun.Text = nodeTxt;
                // Only the last paragraph can be underlined, and only when context nodes precede
                // it. A node quoted alone stays plain.
                informationRun.Font.Underline = lastElem ? (nodes.Count > 1 ? Underline.Single : Underline.None) : Underline.None;
                p.AppendChild(informationRun);

                // Every quoted node is passed through the whitespace and line-break highlighter.
                // As in AddRow, a failure leaves the run unhighlighted.
                var regex = new Regex("(\\s\\s+)|" + newLine, RegexOptions.IgnoreCase);
                try
                {
                    informationRun.Range.Replace(regex, string.Empty,
                        new Aspose.Words.Replacing.FindReplaceOptions()
                        {
                            ReplacingCallback = new ReplaceEvaluatorFindAndHighlight()
                        });//wyróżnienie
                }
                catch { }

                index++;
            }
        }

        /// <summary>
        /// Closing section: three empty paragraphs as spacing, then a separator line, then the
        /// legal-basis footnote that the asterisks in the header point to, then the underlined
        /// "scope of analysis" caption followed by four bulleted items.
        /// </summary>
        private static void CreateDescriptionAtTheEnd(ref DocumentBuilder b)
        {
            b.InsertParagraph();
            b.InsertParagraph();
            b.InsertParagraph();

            var p = b.InsertParagraph();
            p.ParagraphFormat.LeftIndent = 30;
            p.ParagraphFormat.FirstLineIndent = -30;
            p.ParagraphFormat.Alignment = ParagraphAlignment.Left;
            var informationRun = new AR(b.Document);
            informationRun.Font.Bold = true;
            informationRun.Font.Size = 11;
            informationRun.Text = "----------------------";
            p.ParagraphFormat.SpaceAfter = 6;
            p.AppendChild(informationRun);

            p = b.InsertParagraph();
            p.ParagraphFormat.SpaceAfter = 10;
            p.ParagraphFormat.LeftIndent = 30;
            p.ParagraphFormat.FirstLineIndent = -30;
            informationRun = new AR(b.Document);
            informationRun.Font.Size = 11;
            informationRun.Font.Italic = true;
            informationRun.Text = "*Podstawa prawna: rozporządzenie Prezesa Rady Ministrów z dnia 20 czerwca 2002 r. w sprawie „Zasad techniki prawodawczej” (Dz.U. Nr 100, poz. 908)";
            p.AppendChild(informationRun);

            p = b.InsertParagraph();
            p.ParagraphFormat.SpaceAfter = 6;
            p.ParagraphFormat.LeftIndent = 0;
            p.ParagraphFormat.FirstLineIndent = 0;
            informationRun = new AR(b.Document);
            informationRun.Font.Underline = Underline.Single;
            informationRun.Font.Size = 11;
            informationRun.Font.Italic = true;
            informationRun.Text = "Zakres analizy zgodności z ZTP:";
            p.AppendChild(informationRun);

            AddDescription(ref b, "prawidłowość stosowania znaków interpunkcyjnych", " dla elementów: artykuł, paragraf, ustęp, punkt, litera, tiret, wprowadzenie do wyliczenia, część wspólna do wyliczenia,");
            AddDescription(ref b, "prawidłowość budowy jednostek redakcyjnych:", " podział artykułu/paragrafu na ustępy, punkty, wyliczenia w obrębie punktów i liter,");
            AddDescription(ref b, "prawidłowość numeracji:", " zachowanie ciągłości numeracji jednostek redakcyjnych w obrębie całego aktu, prawidłowość numeracji dla wyliczeń – punktami oraz literami,");
            AddDescription(ref b, "formatowanie/tekst jednostek redakcyjnych:", " formatowanie przy użyciu zbędnych spacji, wymuszanie nowej linii przy użyciu 'miękkiego znaku ENTER'.");
        }

        /// <summary>
        /// One bullet item, hanging-indented by 10 points: a dash, the bold italic title, then the
        /// plain italic details, all in one paragraph.
        /// </summary>
        private static void AddDescription(ref DocumentBuilder b, string title, string details)
        {
            var p = b.InsertParagraph();
            p.ParagraphFormat.SpaceAfter = 6;
            p.ParagraphFormat.LeftIndent = 10;
            p.ParagraphFormat.FirstLineIndent = -10;
            var informationRun = new AR(b.Document);
            informationRun.Font.Size = 11;
            informationRun.Font.Italic = true;
            informationRun.Text = "– ";
            p.AppendChild(informationRun);

            informationRun = new AR(b.Document);
            informationRun.Font.Size = 11;
            informationRun.Font.Italic = true;
            informationRun.Font.Bold = true;
            informationRun.Text = title;
            p.AppendChild(informationRun);

            informationRun = new AR(b.Document);
            informationRun.Font.Size = 11;
            informationRun.Font.Italic = true;
            informationRun.Font.Bold = false;
            informationRun.Text = details;
            p.AppendChild(informationRun);
        }

        /// <summary>
        /// The title uses a vertical tab to break its two lines inside one paragraph. The verdict
        /// sentence is chosen by errorsExist. The "WYNIKI ANALIZY" heading and its subtitle are
        /// written only when errors exist, so a clean report goes straight to the closing
        /// description.
        /// </summary>
        private static void CreateHeader(ref DocumentBuilder b, string titleOfAct, bool errorsExist)
        {
            var p = b.InsertParagraph();
            p.ParagraphFormat.Alignment = ParagraphAlignment.Center;
            var informationRun = new AR(b.Document);
            informationRun.Font.Bold = true;
            informationRun.Font.Size = 14;
            informationRun.Text = "RAPORT ZGODNOŚCI AKTU PRAWNEGO" + '\v' + "z zasadami techniki prawodawczej*";
            p.ParagraphFormat.SpaceAfter = 12;
            p.AppendChild(informationRun);

            p = b.InsertParagraph();
            p.ParagraphFormat.Alignment = ParagraphAlignment.Left;
            p.ParagraphFormat.SpaceAfter = 6;
            informationRun = new AR(b.Document);
            informationRun.Font.Size = 11;
            informationRun.Font.Underline = Underline.Single;
            informationRun.Text = "ANALIZOWANY AKT:";
            p.AppendChild(informationRun);

            p = b.InsertParagraph();
            p.ParagraphFormat.SpaceAfter = 12;
            informationRun = new AR(b.Document);
            informationRun.Font.Bold = true;
            informationRun.Text = titleOfAct;
            p.AppendChild(informationRun);

            p = b.InsertParagraph();
            p.ParagraphFormat.SpaceAfter = 6;
            informationRun = new AR(b.Document);
            informationRun.Font.Underline = Underline.Single;
            informationRun.Text = "Ocena zgodności z zasadami techniki prawodawczej*:";
            p.AppendChild(informationRun);

            p = b.InsertParagraph();
            p.ParagraphFormat.SpaceAfter = 18;
            informationRun = new AR(b.Document);
            informationRun.Font.Bold = true;
            informationRun.Text = errorsExist ? "stwierdza się występowanie niezgodności z ZTP w zakresie objętym analizą" : "nie stwierdza się niezgodności z ZTP w zakresie objętym analizą";
            p.AppendChild(informationRun);

            if (errorsExist)
            {
                p = b.InsertParagraph();
                p.ParagraphFormat.SpaceAfter = 6;
                p.ParagraphFormat.Alignment = ParagraphAlignment.Center;
                informationRun = new AR(b.Document);
                informationRun.Font.Bold = true;
                informationRun.Text = "WYNIKI ANALIZY";
                p.AppendChild(informationRun);

                p = b.InsertParagraph();
                p.ParagraphFormat.SpaceAfter = 18;
                p.ParagraphFormat.Alignment = ParagraphAlignment.Center;
                informationRun = new AR(b.Document);
                informationRun.Font.Bold = true;
                informationRun.Text = "szczegółowa informacja o wykrytych niezgodnościach z ZTP";
                p.AppendChild(informationRun);
            }
        }

        /// <summary>
        /// Assembles the act title from document attributes. An attribute is skipped when its value
        /// is null, or when the trimmed value matches its EmptyTextDescription, compared in lower
        /// case. Only the five listed symbols are used and the rest are ignored.
        /// </summary>
        private static string GetTitleOfAct(List<IDocGroupAttribute> attributes)
        {
            string nr = "", typDokumentu = "", organWydajacy = "", dataDokumentu = "", przedmiot = "";

            foreach (var atr in attributes)
            {
                if (atr.ValueInDocument != null)
                    if ((atr.EmptyTextDescription != null && atr.ValueInDocument.Trim().ToLower() != atr.EmptyTextDescription.ToLower()) || atr.EmptyTextDescription == null)
                    {
                        // The document type gets its first letter uppercased, and the date is
                        // lowercased and prefixed with "z dnia". A later attribute with the same
                        // symbol replaces an earlier value.
                        if (atr.Symbol == "typ_dokumentu")
                            typDokumentu = UppercaseFirst(atr.ValueInDocument);
                        if (atr.Symbol == "nr_dokumentu")
                            nr = "Nr " + atr.ValueInDocument;
                        if (atr.Symbol == "organ_wydajacy")
                        {
                            // Each space-separated word of the issuing body gets its first letter
                            // uppercased. Unlike the other fields this one appends, so a second
                            // organ attribute would add its words after the first.
                            var words = atr.ValueInDocument.Split(' ');
                            foreach (var w in words)
                                organWydajacy += (organWydajacy == "" ? "" : " ") + UppercaseFirst(w);
                        }
                        if (atr.Symbol == "data_dokumentu")
                            dataDokumentu = "z dnia " + atr.ValueInDocument.ToLower();
                        if (atr.Symbol == "przedmiot_regulacji")
                            przedmiot = atr.ValueInDocument;
                    }
            }

            // The five parts are always joined with single spaces, even when empty. With only a
            // type "Ustawa" and a subject "o X", the result is "Ustawa" followed by four spaces
            // and "o X".
            return (typDokumentu + " " +
                nr + " " +
                organWydajacy + " " +
                dataDokumentu + " " +
                przedmiot);
        }

        /// <summary>
        /// Pre-order walk over a first-child/next-sibling tree. It adds the node if it has errors,
        /// then everything under Child, then everything reached through Next, which gives document
        /// order. The siblings of the starting node are included too. Each sibling step adds a
        /// recursion level, so stack depth grows with the number of siblings as well as with
        /// nesting.
        /// </summary>
        private static List<ITreeElem<IDocumentElement>> GetNodesWithErrors(ITreeElem<IDocumentElement> node)
        {
            List<ITreeElem<IDocumentElement>> nodesWithErrors = new List<ITreeElem<IDocumentElement>>();
            if (node.GetAllErrors().Count > 0)
                nodesWithErrors.Add(node);
            if (node.Child != null)
            {
                nodesWithErrors = nodesWithErrors.Concat(GetNodesWithErrors(node.Child)).ToList();
            }
            if (node.Next != null)
            {
                nodesWithErrors = nodesWithErrors.Concat(GetNodesWithErrors(node.Next)).ToList();
            }
            return nodesWithErrors;
        }

        /// <summary>
        /// Uppercases only the first character, using the current culture, and leaves the rest as
        /// it is. Null and empty strings are returned unchanged.
        /// </summary>
        static string UppercaseFirst(string s)
        {
            if (string.IsNullOrEmpty(s))
                return s;
            char[] chars = s.ToCharArray();
            chars[0] = char.ToUpper(chars[0]);
            return new string(chars);
        }
    }
}

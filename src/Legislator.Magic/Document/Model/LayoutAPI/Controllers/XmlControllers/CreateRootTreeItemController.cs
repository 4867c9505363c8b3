/*
 * Builds a tree of the Word document's body: the WordprocessingML XML from
 * WordmlController.Execute(true) is read, and each direct child of its body element becomes a
 * TreeItem under one root item of type Root. In each unbroken run of quotation items, a numbered
 * marker item is added before the first item that begins a quotation and before the first that
 * ends one. An optional progress form is shown while the elements are processed and is closed in a
 * finally block, so it closes even when building throws. The root is returned with no children
 * when there is no XML or no body.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using Legislator.Magic.Document.Model.Controllers.WordmlElementControllers;
using Legislator.Magic.Document.Model.Forms;
using Legislator.Magic.Document.Model.Tree;
using Microsoft.Office.Interop.Word;

namespace Legislator.Magic.Document.Model.LayoutAPI.Controllers.XmlControllers
{
    /// <summary>
    /// Builds the root tree item from the body of the Word document and adds quotation-marker items
    /// around quoted passages.
    /// </summary>
    public class CreateRootTreeItemController : IDisposable
    {
        public CreateRootTreeItemController()
        {
        }

        public void Dispose()
        {
        }

        public TreeItem Execute(Microsoft.Office.Interop.Word.Document document, WordmlController wordmlController, IProgressForm progressForm)
        {
            // A WordmlController is created from the document when the caller passes none.
            if (wordmlController.IsNull())
                wordmlController = new WordmlController(document);
            TreeItem treeItem = null;
            try
            {
                if (progressForm != null)
                {
                    progressForm.SetText("Tworzenie struktury dokumentu");
                    progressForm.SetProgress(0);
                    progressForm.Show();
                }

                // The root is created before the XML is read, so a root item is returned even when
                // nothing can be added to it.
                treeItem = new TreeItem(wordmlController) { WordmlType = Legislator.Attributes.Enumerations.DocumentElementType.Root };

                var xmlWordml = wordmlController.Execute(true);

                if (xmlWordml.IsNotNull())
                {
                    var xmlBody = xmlWordml.Element(W("body"));
                    if (xmlBody.IsNotNull())
                    {
                        int it = 0;
                        // The count is used only inside the loop, so an empty body never reaches
                        // the division by zero.
                        int countAll = xmlBody.Elements().Count();

                        // These flags allow only one opening and one closing marker per run of
                        // quotation items; any non-quotation item resets them.
                        bool isOpeningQuotationFound = false;
                        // Neither index is reset by non-quotation items, so numbering runs over
                        // the whole body; for example, the third run of quotations gets opening
                        // marker 3.
                        int openingQuotationIndex = 0;

                        bool isClosingQuatationFound = false;
                        int closingQuatationIndex = 0;

                        foreach (var xmlWordmlElement in xmlBody.Elements())
                        {
                            TreeItem item = new TreeItem(xmlWordmlElement, wordmlController);
                            if (item.QuotationKind != Enumerations.QuotationKind.None)
                            {
                                if (!isOpeningQuotationFound && item.QuotationKind == Enumerations.QuotationKind.BeginingOfQuotation)
                                {
                                    // Indexes are incremented before use, so the first quotation
                                    // gets index 1.
                                    openingQuotationIndex++;
                                    isOpeningQuotationFound = true;
                                    // The marker is added before the item that starts or ends the
                                    // quotation.
                                    treeItem.Add(new TreeItem().GetQuotationElement(openingQuotationIndex, item, false));
                                }
                                else if (!isClosingQuatationFound && item.QuotationKind == Enumerations.QuotationKind.EndOfQuotation)
                                {
                                    closingQuatationIndex++;
                                    isClosingQuatationFound = true;
                                    // The third argument is true for a closing marker and false
                                    // for an opening one.
                                    treeItem.Add(new TreeItem().GetQuotationElement(closingQuatationIndex, item, true));
                                }
                            }
                            else
                            {
                                isOpeningQuotationFound = false;
                                isClosingQuatationFound = false;
                            }

                            // Every body element is added, whether or not it is part of a
                            // quotation.
                            treeItem.Add(item);

                            if (progressForm != null)
                            {
                                // Integer percentage of elements done before this one; for
                                // example, element 5 of 20 shows 25.
                                int progress = 100 * it / countAll;
                                progressForm.SetProgress(progress);
                                progressForm.UpdateForm();
                            }
                            // The counter advances after the progress is shown, so the last value
                            // shown for n elements is 100*(n-1)/n, not 100.
                            it++;
                        }
                    }
                }
            }
            finally
            {
                if (progressForm != null)
                {
                    // A failure while building still propagates after the form is closed.
                    progressForm.Close();
                }
            }
            
            return treeItem;
        }

        private XName W(string localName)
        {
            return OfficeConsts.W(localName);
        }
    }
}

/*
 * Deletes the XML-DSig Signature elements that carry an initials marker from a signed document
 * file, then writes the file back in place. GetSignatures gathers every Signature element in the
 * tree under the ds prefix. RemoveInitialsSignatures asks a fresh HasInitialsSignatureController
 * about each one, detaches matches from their parents, and saves only if at least one was removed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CommonShared;
using CommonShared.Enumerations;
using CommonShared.Events.Status;

namespace Solmeren.Security.SBXML.Signing
{
    public class RemoveInitialsSignaturesController : IRemoveInitialsSignaturesController, IDisposable
    {
        public void Dispose()
        {
        }

        #region IRemoveInitialsSignaturesController

        /// <returns>Wynik</returns>
        public bool RemoveInitialsSignatures(string filename)
        {
            // The signing library is set up lazily here, so callers need not initialise it first.
            if (!SigningController.Initialized) SigningController.Initialize();

            SBXMLCore.TElXMLDOMDocument document = SigningController.GetDocument(filename);
            if (document != null)
            {
                // The loop works on an array copy of the matches, so its positions come from that
                // copy rather than from the document being edited.
                SBXMLCore.TElXMLDOMNode[] signatures = GetSignatures(document);
                if (signatures.Length > 0)
                {
                    bool wasRemoveOperation = false;

                    for (int i = 0; i < signatures.Length; i++)
                    {
                        bool hasInitialsSignature = false;
                        // Each signature gets its own controller, which is disposed before the
                        // next one is checked.
                        using (HasInitialsSignatureController hasInitialsSignatureController = new HasInitialsSignatureController())
                        {
                            hasInitialsSignature = hasInitialsSignatureController.HasInitialsSignature(signatures[i]);
                        }

                        if (hasInitialsSignature)
                        {
                            SBXMLCore.TElXMLDOMNode parentNode = signatures[i].ParentNode;
                            // A Signature without a parent is skipped and leaves
                            // wasRemoveOperation unchanged.
                            if (parentNode.IsNotNull())
                            {
                                parentNode.RemoveChild(signatures[i]);
                                wasRemoveOperation = true;
                            }
                        }
                    }

                    // The file is written only after a removal. For example, two signatures with
                    // neither marked as initials give false and no write.
                    if (wasRemoveOperation)
                    {
                        document.SaveToFile(filename);
                        return true;
                    }
                }
            }

            // Reached for a null document, for a document with no signatures, or when nothing was
            // removed.
            return false;
        }

        private SBXMLCore.TElXMLDOMNode[] GetSignatures(SBXMLCore.TElXMLDOMDocument document)
        {
            List<SBXMLCore.TElXMLDOMNode> list = new List<SBXMLCore.TElXMLDOMNode>();

            SBXMLCore.TElXMLNamespaceMap namespaces = new SBXMLCore.TElXMLNamespaceMap();
            namespaces.AddNamespace("ds", "http://www.w3.org/2000/09/xmldsig#");

            // The // path, with the ds prefix bound in the map, matches Signature elements at any
            // depth below the root.
            SBXMLCore.TElXMLNodeSet nodeSet = document.DocumentElement.SelectNodes(@"//ds:Signature", namespaces);
            for (int i = 0; i < nodeSet.Count; i++)
            {
                list.Add(nodeSet.get_NodeDefault(i));
            }

            return list.ToArray();
        }
        #endregion
    }
}

/*
 * Saves the document element tree inside the Word document as a custom XML part and reads it back.
 * Saving converts the tree to an info object and serializes that to XML. It then removes an
 * existing part under the tree namespace and adds a new part that wraps the XML in a MagicTree
 * element. Loading takes the first part in that namespace, finds its TreeElemInfo child,
 * deserializes it and converts it back to a tree. Both methods report success as a bool and turn
 * any exception into false.
 */
using CommonShared.Extensions;
using LegislatorWord.Common.Xml;
using LegislatorWord.DocTree;
using LegislatorWord.DocTree.TreeElem;
using LegislatorWord.Xml;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.Word;
using System;
using System.Linq;
using System.Xml.Linq;

namespace LegislatorWord.Document.Main.Providers
{
    public class TreeSerializer : ITreeSerializer
    {
        /// <summary>
        /// Saving and loading both select parts by this namespace, so a part saved under a
        /// different value is not found.
        /// </summary>
        public const string NAMESPACE = @"http://schemas.microsoft.com/vsto/legislatorTree";

        public bool SerializeTree(Microsoft.Office.Interop.Word.Document doc, ITreeElem<IDocumentElement> tree)
        {
            try
            {
                using (TreeElemInfoHelper helper = new TreeElemInfoHelper())
                {
                    // A null conversion result skips serialization, and the method falls through
                    // to false.
                    ITreeElemInfo info = helper.Convert(tree);

                    if (info.IsNotNull())
                    {
                        XElement xEl = null;
                        
                        using (XSerializer xmlSerializer = new XSerializer())
                        {
                            if (xmlSerializer.Serialize(info) && xmlSerializer.SerializedObject.IsNotNull())
                            {
                                xEl = xmlSerializer.SerializedObject;

                                if (xEl != null)
                                {
                                    if (doc.IsNotNull() && doc.CustomXMLParts.IsNotNull())
                                    {
                                        // Only the first matching part is deleted before the new
                                        // one is added.
                                        var parts = doc.CustomXMLParts.SelectByNamespace(TreeSerializer.NAMESPACE).Cast<CustomXMLPart>();
                                        if (parts.IsNotNull() && parts.Count() > 0)
                                        {
                                            parts.First().Delete();
                                        }

                                        // Wraps the serialized element in a MagicTree root in the
                                        // namespace; loading looks for a TreeElemInfo child under
                                        // that root.
                                        XElement el = new XElement(XName.Get("MagicTree", NAMESPACE), xEl);

                                        doc.CustomXMLParts.Add(el.ToString(), System.Type.Missing);//xmlPart
                                    }
                                    // Returns true once XML has been produced, even if there was
                                    // no document or part collection to store it in.
                                    return true;
                                }
                            }
                        }
                    }
                }
                // Reached when conversion or serialization produced nothing.
                return false;
            }
            catch (Exception)
            {
                // COM and XML errors alike end as false, and the exception is not passed on.
                return false;
            }
        }
        
        /// <summary>
        /// The tree is passed by ref, so on success the caller's reference gets the deserialized tree.
        /// </summary>
        public bool DeserializeTree(Microsoft.Office.Interop.Word.Document doc, ref ITreeElem<IDocumentElement> tree)
        {
            try
            {
                using (TreeElemInfoHelper helper = new TreeElemInfoHelper())
                {
                    XElement xEl = null;
                    if (doc.IsNotNull() && doc.CustomXMLParts.IsNotNull())
                    {

                        // Reads only the first part in the namespace. With none present, the
                        // method returns false at once.
                        var parts = doc.CustomXMLParts.SelectByNamespace(TreeSerializer.NAMESPACE).Cast<CustomXMLPart>();
                        if (parts.IsNotNull() && parts.Count() > 0)
                        {
                            xEl = XElement.Parse(parts.First().XML);
                            if (xEl.IsNotNull())
                            {
                                // Element gives null when the root has no TreeElemInfo child, and
                                // the check below then leads to false.
                                xEl = xEl.Element("TreeElemInfo");
                            }
                        }
                        else
                        {
                            return false;
                        }
                    }
                    
                    // xEl stays null when the document or its part collection is missing, so the
                    // method ends with false.
                    if (xEl.IsNotNull())
                    {
                        using (XSerializer xmlSerializer = new XSerializer())
                        {
                            ITreeElemInfo info = new TreeElemInfo();
                            
                            // The info object is filled in place. Success is judged by the
                            // serializer's UnserilizedObject, not by a return value.
                            xmlSerializer.Deserialize(xEl, info);

                            if (xmlSerializer.UnserilizedObject.IsNotNull())
                            {
                                ITreeElem<IDocumentElement> unserializedTREe = helper.Convert(info);

                                if (unserializedTREe.IsNotNull())
                                {
                                    // The caller's tree is replaced only here, on full success; on
                                    // every failure path it keeps its previous value.
                                    tree = unserializedTREe;

                                    return true;
                                }
                            }
                        }
                    }
                }
                return false;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}

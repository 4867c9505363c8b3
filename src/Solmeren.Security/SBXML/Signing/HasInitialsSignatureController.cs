/*
 * Decides whether an XML signature is an initials signature by looking for an Identifier element,
 * at any depth, whose text equals the Initials identifier URI. Both overloads first strip nested
 * Signature elements, so a counter-signature carrying that identifier does not count. Any
 * exception during parsing or searching makes the answer false.
 */
using SBXML;
using SBXMLCore;
using System;
using System.Linq;
using System.Xml.Linq;

namespace Solmeren.Security.SBXML.Signing
{
    public class HasInitialsSignatureController : IHasInitialsSignatureController, IDisposable
    {
        #region IDisposable Members

        public void Dispose()
        {
        }

        #endregion IDisposable Members

        /// <summary>
        /// Sprawdza, czy podpis nie jest parafą
        /// </summary>
        /// <param name="signature">Podpis do sprawdzenia</param>
        /// <returns>True - podpis jest parafą, False - podpis nie jest parafą</returns>
        public bool HasInitialsSignature(TElXMLDOMNode signature)
        {
            if (signature.IsNotNull())
            {
                try
                {
                    // OuterXML is parsed again so that the LINQ to XML search can run; a parse
                    // failure lands in the empty catch and gives false.
                    XElement documentXml = XElement.Parse(signature.OuterXML);
                    documentXml = RemoveCounterSignatures(documentXml);
                    if (documentXml.Descendants()
                                    .Where(x => x.Name.LocalName == "Identifier" &&
                                                x.Value == "http://www.crd.gov.pl/xml/schematy/edap/2010/01/02#Initials").Count() > 0)
                    {
                        return true;
                    }
                }
                catch
                {
                }
            }

            return false;
        }

        /// <summary>
        /// Sprawdza, czy podpis nie jest parafą
        /// </summary>
        /// <param name="signature">Podpis do sprawdzenia</param>
        /// <returns>True - podpis jest parafą, False - podpis nie jest parafą</returns>
        public bool HasInitialsSignature(XElement signature)
        {
            XElement documentXml = signature.Clone();
            if (documentXml.IsNotNull())
            {
                try
                {
                    documentXml = RemoveCounterSignatures(documentXml);
                    // Matching uses the local name only, so an Identifier element in any namespace
                    // counts.
                    if (documentXml.Descendants().Where(x => x.Name.LocalName == "Identifier" && x.Value == "http://www.crd.gov.pl/xml/schematy/edap/2010/01/02#Initials").Count() > 0)
                    {
                        return true;
                    }
                }
                catch
                {
                }
            }

            return false;
        }

        /// <summary>
        /// Descendants excludes the element itself, so the outer Signature remains and only nested
        /// ones, matched by local name, are removed from the element passed in.
        /// </summary>
        private XElement RemoveCounterSignatures(XElement signatureXml)
        {
            signatureXml.Descendants().Where(x => x.Name.LocalName == "Signature").Remove();

            return signatureXml;
        }
    }
}

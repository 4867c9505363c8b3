/*
 * Loads an XML file and returns true as soon as any Signature element, at any depth, is judged an
 * initials signature by HasInitialsSignatureController. A fresh controller is used for each
 * signature.
 */
using System.Xml.Linq;
using System.Linq;
using SBXMLDefs;
using SBXMLCore;

namespace Solmeren.Security.SBXML.Signing
{
    public class HasInitialsSignaturesController : IHasInitialsSignaturesController, System.IDisposable
    {
        #region IDisposable Members

        public void Dispose()
        {
        }

        #endregion IDisposable Members


        public bool HasInitialsSignatures(string filename)
        {
            // XElement.Load throws for a missing or malformed file, and nothing here catches it.
            var xml = XElement.Load(filename);
            var signatures = xml.Descendants().Where(x => x.Name.LocalName == "Signature");
            foreach (var signature in signatures)
            {
                var hasInitialsSignature = false;
                using (var controller = new HasInitialsSignatureController())
                {
                    hasInitialsSignature = controller.HasInitialsSignature(signature);
                }
                if (hasInitialsSignature)
                {
                    return true;
                }
            }
            return false;
        }
    }
}

/*
 * Holds the references part of the verification result, which Validate always sets to an empty
 * ReferenceArray titled "-".
 */
using System.Collections.Generic;

namespace Solmeren.Security.SBBPDF.Verification
{
    public class VerificationReferencesJson
    {

        public List<VerificationReferenceArray> ReferenceArray { get; set; }

        public string ReferencesTitle { get; set; }


    }

    public class VerificationReferenceArray
    {

        public bool ReferencesValue { get; set; }

        public string ReferencesValueText { get; set; }

    }
}

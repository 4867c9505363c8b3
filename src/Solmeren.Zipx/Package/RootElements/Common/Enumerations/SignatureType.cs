/*
 * Signature kinds, each mapped to a Polish XML element name and label: signature,
 * countersignature, in consultation, and confirmation of conformity with the original.
 */
using CommonShared.Attributes;
using Newtonsoft.Json;
using System.ComponentModel;

namespace Solmeren.Zipx.Package.RootElements.Common.Enumerations
{
    public enum SignatureType
    {
        [ElementName("podpis"), Description("Podpis")]
        Signature,

        [ElementName("kontrasygnata"), Description("Kontrasygnata")]
        CounterSignature,
        
        [ElementName("w-porozumieniu"), Description("W porozumieniu")]
        InConsultation,

        [ElementName("zgodnosc-z-oryginalem"), Description("Za zgodność z oryginałem")]
        ProofOfApproval
    }
}

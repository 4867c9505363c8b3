/*
 * A mutable property bag for one signature entry: name parts, degree, function, authorization,
 * approval, alignment text and a SignatureType. It has no behavior or validation.
 */
using Solmeren.Zipx.Package.RootElements.Common.Enumerations;

namespace Solmeren.Zipx.Package.RootElements.XmlFiles
{
    public class SignatureData
    {
        public string FirstName { get; set; }
        public string Surname { get; set; }
        public string UniversityDegree { get; set; }
        public string Function { get; set; }
        public string AuthorizationType { get; set; }
        public string ApprovedBy { get; set; }
        public string Align { get; set; }
        public SignatureType Type { get; set; }
    }
}

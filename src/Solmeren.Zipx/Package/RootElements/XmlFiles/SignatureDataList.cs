/*
 * Groups signature entries with a date and a legislative body name.
 */
using System;

namespace Solmeren.Zipx.Package.RootElements.XmlFiles
{
    public class SignatureDataList
    {
        public DateTime Date { get; set; }
        public string LegislativeBodyName { get; set; }
        public SignatureData[] Signatures { get; set; }
    }
}

/*
 * Collects the inputs for signing a document in one mutable object: the Word document, XML file
 * path, attachment list, API controller, info and flags. Every reference property starts as null.
 */
using VELVENEX.Editor.Plugins.Core.API;
using LegislatorWord.Configuration;
using System.Collections.Generic;

namespace LegislatorWord.Document.Main.Attributes
{
    public class SignAttributes
    {
        public Microsoft.Office.Interop.Word.Document Document { get; set; } = null;
        public string XmlFilePath { get; set; } = null;
        public bool WithoutNrAndDate { get; set; } = false;
        public List<string> Attachments { get; set; }
        public bool XmlCreated { get; set; }
        public ILegislatorApiController Controller { get; set; } = null;
        public LegislatorInfo Info { get; set; } = null;
    }
}

/*
 * Describes one attribute on a document element: its group definition, its per-document-type
 * settings, the string Value, field-creation flags and an Nr.
 */
using System;
using System.Xml.Serialization;
using Microsoft.Office.Interop.Word;
using LegislatorWord.DocTree.Logic.Paragraph;

namespace LegislatorWord.DocTree.Logic
{
    public interface IDocAttribute
    {
        IDocGroupAttribute Attribute { get; set; }

        IDocTypeAttribute DocTypeAttribute { get; set; }

        string Value { get; set; }

        bool CreateField { get; set; }

        bool CreateAsUserField { get; set; }

        int Nr { get; set; }
    }
}

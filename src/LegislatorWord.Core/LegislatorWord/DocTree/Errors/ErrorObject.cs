/*
 * Describes one reported error as a serializable record: its ErrorType, kind, line number, element
 * text and description, whether a fix button shows and with what label, and links to tree nodes.
 * ErrorGroup is not stored but derived from Type on each read. The full constructor chains to the
 * parameterless one, so ErrorKind starts as none in every instance.
 */
using System;
using System.Xml.Serialization;

namespace LegislatorWord.DocTree.Errors
{
    [Serializable()]
    public class ErrorObject : IErrorObject
    {
        public ErrorType Type { get; set; }
        public ErrorKind ErrorKind { get; set; }
        public int LineNr { get; set; }

        public string Element { get; set; }
        public string Description { get; set; }
        public bool FixButtonVisible { get; set; }
        public ITreeElem<IDocumentElement> Node { get; set; }
        /// <summary>
        /// XmlSerializer skips TreeElem, while Node carries no such attribute.
        /// </summary>
        [XmlIgnore]
        public ITreeElem<IDocumentElement> TreeElem { get; set; }

        public string FixButtonDescription { get; set; }
        
        /// <summary>
        /// Worked out from Type on each read: only multiSpaces maps to formatting, and every other
        /// listed type, as well as any value outside the switch, gives none. Because it is
        /// get-only, XmlSerializer does not write it.
        /// </summary>
        public ErrorGroup ErrorGroup
        {
            get
            {
                switch (Type)
                {
                    case ErrorType.mergeWithUnit:
                        return ErrorGroup.none;
                    case ErrorType.multiSpaces:
                        return ErrorGroup.formatting;
                    case ErrorType.none:
                        return ErrorGroup.none;
                    case ErrorType.numbering:
                        return ErrorGroup.none;
                    case ErrorType.punctuation:
                        return ErrorGroup.none;
                    case ErrorType.structure:
                        return ErrorGroup.none;
                }
                return ErrorGroup.none;
            }
        } 

        public ErrorObject()
        {           
            ErrorKind = ErrorKind.none;
        }

        /// <summary>
        /// The tree element goes into TreeElem; Node and FixButtonDescription are not set here and
        /// stay null.
        /// </summary>
        public ErrorObject(ErrorType type, int lineNr, string element, string description, bool fixButtonVisible, ITreeElem<IDocumentElement> treeElem)
            : this()
        {
            Type = type;
            LineNr = lineNr;
            Element = element;
            Description = description;
            FixButtonVisible = fixButtonVisible;
            TreeElem = treeElem;
        }

    }

    
}

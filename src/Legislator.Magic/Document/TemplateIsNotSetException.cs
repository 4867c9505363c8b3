/*
 * Signals a document not linked to the legal-act template, always with one fixed Polish message.
 */
using System;

namespace Legislator.Magic.Document {
    public class TemplateIsNotSetException : Exception {
        public override string Message {
            get { return "Ten dokument nie jest powiązany z szablonem aktów prawnych!"; }
        }
    }
}

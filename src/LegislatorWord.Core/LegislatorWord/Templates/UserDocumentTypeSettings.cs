/*
 * Plain data holders for the settings read by SettingsFile: each document type symbol carries a
 * list of structure element symbol and value pairs.
 */
using System.Collections.Generic;

namespace LegislatorWord.Templates
{
    public class UserDocumentTypeSettings
    {
        private List<StructureElementValue> structureElementValues = new List<StructureElementValue>();

        public string DocumentTypeSymbol { get; set; }
        public List<StructureElementValue> StructureElementValues { get => structureElementValues; set => structureElementValues = value; }

        /// <summary>
        /// The field initializer already creates a list; the constructor replaces it with another
        /// empty one.
        /// </summary>
        public UserDocumentTypeSettings()
        {
            StructureElementValues = new List<StructureElementValue>();
        }

        public UserDocumentTypeSettings(string documentTypeSymbol) : this()
        {
            this.DocumentTypeSymbol = documentTypeSymbol;
        }

        /// <summary>
        /// Appends to the backing list without checking for duplicate symbols.
        /// </summary>
        public void AddStructureElemValue(StructureElementValue sV)
        {
            structureElementValues.Add(sV);
        }
    }

    public class StructureElementValue
    {
        public string StructureElementSymbol { get; set; }
        public string Value { get; set; }

        public StructureElementValue(string structElemSymbol, string value)
        {
            this.StructureElementSymbol = structElemSymbol;
            this.Value = value;
        }
    }
}

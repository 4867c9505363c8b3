/*
 * A node of the recognized element tree. It carries its type and GUID, and its children are in
 * RecognizedElements, which the constructor starts as an empty list so children can be added or
 * searched without a null check.
 */
using Solmeren.Recognition.Shared.Enumerations;
using System.Collections.Generic;

namespace Solmeren.Recognition.Shared.Models
{
    public class ElementRecognitionModel : RecognitionBaseModel
    {
        public string ElementGuid { get; set; }
        public LegalActElementType ElementType { get; set; }
        public List<ElementRecognitionModel> RecognizedElements { get; set; }

        public ElementRecognitionModel()
        {
            RecognizedElements = new List<ElementRecognitionModel>();
        }
    }
}

/*
 * Holds a recognized signer's forename, last name and position, plus the matched text and offsets
 * inherited from RecognitionBaseModel.
 */
using Solmeren.Recognition.Shared.Models;

namespace Solmeren.Recognition.Services.Models
{
    public class DocumentPublisher : RecognitionBaseModel
    {
        public string Forename { get; set; }
        public string Lastname { get; set; }
        public string Position { get; set; }
    }
}

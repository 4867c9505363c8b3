/*
 * Holds one document's recognition result: flags for the kind of document matched and the elements
 * found, in a list created empty so services can add to it directly.
 */
namespace Solmeren.Recognition.LegalAct.Models;

using Solmeren.Recognition.Shared.Models;

using System.Collections.Generic;

public class LegalActRecognitionModel
{
    private bool isRecognized;

    public LegalActRecognitionModel()
    {
        this.RecognizedElements = new List<ElementRecognitionModel>();
    }

    public bool IsLegalAct { get; set; }

    public bool IsLaw { get; set; }

    public bool IsAnnouncement { get; set; }

    public bool IsAttachment { get; set; }

    public bool IsAnnulLegalAct { get; set; }

    public bool IsJudgment { get; set; }

    /// <summary>
    /// True once any kind flag is set; the field caches that, so it stays true even if the flags
    /// are cleared later.
    /// </summary>
    public bool IsRecognized
    {
        get
        {
            if (this.IsAttachment || this.IsAnnouncement || this.IsLegalAct || this.IsLaw || this.IsAnnulLegalAct || this.IsJudgment)
            {
                this.isRecognized = true;
            }

            return this.isRecognized;
        }
    }

    public List<ElementRecognitionModel> RecognizedElements { get; set; }
}

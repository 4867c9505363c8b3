namespace Legislator.BackstageViewControls.ContentControls
{
    /// <summary>
    /// The request file that the start page writes for BELTETO.Meltaza.exe: the address of the
    /// document to open.
    /// </summary>
    public class BeltetoMeltazaPlOpenDocumentRequest
    {
        public BeltetoMeltazaPlOpenDocumentRequest()
        {
        }

        public BeltetoMeltazaPlOpenDocumentRequest(string url)
        {
            Url = url;
        }

        public string Url { get; set; }
    }
}

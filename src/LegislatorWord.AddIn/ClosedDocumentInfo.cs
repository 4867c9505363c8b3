namespace LegislatorWord.AddIn
{
    /// <summary>
    /// A document being closed, kept from Word's DocumentBeforeClose until its VSTO document shuts
    /// down, when the editor is told about the saved .zipx.
    /// </summary>
    public class ClosedDocumentInfo
    {
        public string FullName { get; set; }
        public LegislatorWord.Configuration.LegislatorInfo Info { get; set; }
        public Microsoft.Office.Tools.Word.Document ThisDocument { get; set; }
    }
}

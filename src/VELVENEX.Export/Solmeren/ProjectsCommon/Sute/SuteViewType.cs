namespace Solmeren.ProjectsCommon.Sute
{
    /// <summary>
    /// How an act is laid out when it is exported: Normal is the editor's own view, PdfLegislator the layout of the
    /// published act (the redaction export, with room left for the journal's header piece and page headers).
    /// </summary>
    public enum SuteViewType
    {
        Normal,
        PdfLegislator
    }
}

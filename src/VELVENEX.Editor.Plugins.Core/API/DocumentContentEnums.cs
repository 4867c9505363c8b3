namespace VELVENEX.Editor.Plugins.Core.API
{
    /// <summary>
    /// The form of content a plug-in appends to the document in the editor: HTML, or a fragment of the act's XML.
    /// </summary>
    public enum DocumentContentType
    {
        Html,
        Fragment
    }

    /// <summary>
    /// Where appended content goes.
    /// </summary>
    public enum DocumentPositionType
    {
        DocumentEnd
    }

    /// <summary>
    /// A break appended to the document: a section that starts on the next page, or a plain page break.
    /// </summary>
    public enum DocumentBreakType
    {
        NextPage,
        NewPage
    }

    /// <summary>
    /// The paper of the pages after a break.
    /// </summary>
    public enum DocumentPageKindType
    {
        A4,
        A3
    }
}

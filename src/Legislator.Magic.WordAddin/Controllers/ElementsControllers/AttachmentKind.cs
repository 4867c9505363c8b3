namespace Legislator.Magic.WordAddin.Controllers.ElementsControllers
{
    /// <summary>
    /// Represents the kind of an attachment.
    /// </summary>
    public enum AttachmentKind
    {
        /// <summary>
        /// Represents a normal attachment carrying proposal's regulations.
        /// </summary>
        Normal,

        /// <summary>
        /// Represents an attachment carrying justification.
        /// </summary>
        Justification,

        /// <summary>
        /// Represents an attachment carrying OSR.
        /// </summary>
        Osr
    }
}

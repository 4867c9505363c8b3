namespace Solmeren.Common.Attributes
{
    /// <summary>
    /// Each category carries a symbol; Other has an empty one, so code matching by symbol must not
    /// treat empty as a real category.
    /// </summary>
    public enum BaseRequestTypes
    {
        [Symbol("RDU")]
        RDU, 
        [Symbol("NADZOR")]
        e_Nadzor,
        [Symbol("RIO" )]
        RIO,
        [Symbol("" )]
        Other,
        // A free-form letter with no category of its own (the request wizard's eNadzór letter, 020).
        [Symbol("")]
        Free,
    }
}

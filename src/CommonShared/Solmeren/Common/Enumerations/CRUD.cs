namespace Solmeren.Common.Enumerations
{
    /// <summary>
    /// Member order sets the values 0 to 3, so reordering changes stored or compared numbers.
    /// </summary>
    public enum CRUD
    {
        Create, // CREATE
        Read, // READ        
        Update, // UPDATE
        Delete, // DELETE       
    }
}

namespace Solmeren.Domain.LegalActs.Model
{
    /// <summary>
    /// Legislative bodies in Poland are bodies that enact the primary legislation of a state 
    /// which is then implemented by the government and local government.
    /// </summary>
    public interface ILegislativeBody
    {
        /// <summary>
        /// Name is nominative; NameInGenetive is the form matched against parsed titles.
        /// </summary>
        int? Id {get;set;}
        string Name { get; set; }
        string NameInGenetive { get; set; }
    }
}

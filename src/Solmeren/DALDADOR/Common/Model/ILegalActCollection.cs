/*
 * Collection identity with a name, custom name and display name.
 */
namespace DALDADOR.Common.Model
{
    public interface ILegalActCollection
    {
        int Id { get; }
        string Name { get; }
        string CustomName { get; }
        string DisplayName { get; }
    }
}

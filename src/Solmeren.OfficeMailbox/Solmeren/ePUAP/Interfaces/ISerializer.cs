/*
 * Contract for turning an object into a string, with a format flag defaulting to false.
 */
namespace Solmeren.ePUAP.Interfaces
{
    public interface ISerializer
    {
        string Serialize(bool format = false);
    }
}

/*
 * Minimal contract for any builder that produces a T through Build.
 */
namespace Solmeren.ePUAP.Interfaces
{
    public interface IBuilder<T>
    {
        T Build();
    }
}

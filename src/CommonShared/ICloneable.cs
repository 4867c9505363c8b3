/*
 * Typed clone contract built on System.ICloneable. Both Clone methods take no arguments, so an
 * implementer must write one of them as an explicit interface implementation.
 */
namespace CommonShared
{
    public interface ICloneable<T> : System.ICloneable
    {
        T Clone();
    }
}

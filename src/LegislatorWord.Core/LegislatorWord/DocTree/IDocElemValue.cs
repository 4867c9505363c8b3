/*
 * Contract for an element value: a Value string plus a Prim string, both read-write.
 */
namespace LegislatorWord.DocTree
{
    public interface IDocElemValue
    {
        string Value { get; set; }
        string Prim { get; set; }
    }
}

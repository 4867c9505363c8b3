/*
 * Declares an attribute whose single string argument the constructor discards.
 */
using System;

namespace Solmeren.Licensing
{
    internal class AssemblyInfoAttribute : Attribute
    {
        public AssemblyInfoAttribute(string str)
        {
        }
    }
}

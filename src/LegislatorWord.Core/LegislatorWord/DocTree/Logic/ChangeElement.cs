/*
 * Serializable pair of structure element symbols, a current one and a new one, plus a flag. The
 * three-argument constructor reuses the two-argument one and then sets the flag; otherwise the
 * flag stays false.
 */
using System;

namespace LegislatorWord.DocTree.Logic
{
    [Serializable]
    public class ChangeElement : IChangeElement
    {
        public string CurrentStructureElementSymbol { get; set; }
        public string NewStructureElementSymbol { get; set; }
        public bool GetBaseStructureElementSymbol { get; set; }

        public ChangeElement(string currentStructureElementSymbol, string newStructureElementSymbol)
        {
            this.CurrentStructureElementSymbol = currentStructureElementSymbol;
            this.NewStructureElementSymbol = newStructureElementSymbol;
        }

        /// <summary>
        /// Chains to the two-symbol constructor first, so both symbols are set before the flag.
        /// </summary>
        public ChangeElement(string currentStructureElementSymbol, string newStructureElementSymbol, bool getBaseStructureElementSymbol) : this(currentStructureElementSymbol, newStructureElementSymbol)
        {
            this.GetBaseStructureElementSymbol = getBaseStructureElementSymbol;
        }
    }
}

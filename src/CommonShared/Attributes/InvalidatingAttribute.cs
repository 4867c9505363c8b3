using System;

namespace CommonShared.Attributes
{
    /// <summary>
    /// Atrybut jest używany do markowania pól, które wymagają zrobienia operacji wstawienia deklaracji
    /// lub podpisu lub załacznika.
    /// </summary>
    [AttributeUsage(AttributeTargets.All)]
    public class InvalidatingAttribute : Attribute
    {
        /// <summary>
        /// A marker only; its presence alone carries the meaning.
        /// </summary>
        public InvalidatingAttribute()
        {
        }
    }
}

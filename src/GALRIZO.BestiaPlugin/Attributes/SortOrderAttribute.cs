namespace GALRIZO.BestiaPlugin.Attributes
{
    using System;

    /// <summary>
    /// Implementacja dla atrybutu - kolejności w relacji 1 do 1
    /// </summary>
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
    public class SortOrderAttribute : Attribute
    {
        /// <summary>
        /// Kolejność
        /// </summary>
        public int Sort { get; set; }

        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="sort"></param>
        public SortOrderAttribute(int sort)
        {
            Sort = sort;
        }
    }
}

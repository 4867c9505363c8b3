using GALRIZO.BestiaPlugin.Enums;
using System;

namespace GALRIZO.BestiaPlugin.Model.UnifiedBudged
{
    /// <summary>
    /// Rodzaj pozycji
    /// </summary>
    public class KindElement : StringElement
    {
        /// <summary>
        /// Odczytana typ pozycji
        /// </summary>
        [System.Xml.Serialization.XmlIgnore()]
        public TaskKind Kind
        {
            get
            {
                // An empty or missing value reads as Wlasne. That differs from a missing element
                // on a position, which reads as Brak.
                TaskKind taskData = TaskKind.Wlasne;
                // When parsing fails, TryParse leaves the default value in taskData, so unknown
                // text yields the enum's zero value rather than Wlasne.
                if(!string.IsNullOrEmpty(Value))
                    System.Enum.TryParse(Value, out taskData);
                return taskData;
            }
        }

        /// <summary>
        /// Tworzy obiekt KindElement
        /// </summary>
        public KindElement() : base() { }
        /// <summary>
        /// Tworzy obiekt KindElement
        /// </summary>
        /// <param name="kind">Typ pozycji budżetu</param>
        public KindElement(TaskKind kind) : this()
        {
            // The enum member name is stored, so the value read back through Kind parses to the
            // same member.
            Value = kind.ToString();
        }

    }
}

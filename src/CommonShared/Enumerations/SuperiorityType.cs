using CommonShared.Attributes;

namespace CommonShared.Enumerations
{
    /// <summary>
    /// Wskazuje na zależności pomiędzy wersjami stron zwiąnych ze sobą
    /// </summary>
    public enum SuperiorityType
    {
        /// <summary>
        /// Strona główna
        /// </summary>
        [ElementName("master", TextAlignment.Default)]
        Master = 0,

        /// <summary>
        /// Podległa stronie głównej
        /// </summary>
        [ElementName("slave", TextAlignment.Default)]
        Slave = 1,
        /// <summary>
        /// A relation made by the program itself, not by the user (zipx internal relations).
        /// </summary>
        [ElementName("system", TextAlignment.Default)]
        System = 2
    }
}

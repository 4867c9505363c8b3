namespace System
{
    /// <summary>
    /// Sprawdzenia obiektów używane w całym pakiecie (IsNull/IsNotNull).
    /// </summary>
    public static class CommonSharedTypeExtensions
    {
        /// <summary>
        /// Sprawdza czy obiekt jest nullem
        /// </summary>
        public static bool IsNull(this object o)
        {
            return o == null;
        }

        /// <summary>
        /// Sprawdza czy obiekt nie jest nullem
        /// </summary>
        public static bool IsNotNull(this object o)
        {
            return o != null;
        }

        /// <summary>
        /// Tekst obiektu; null daje pusty tekst.
        /// </summary>
        public static string AsString(this object o)
        {
            return o == null ? string.Empty : o.ToString();
        }
    }
}

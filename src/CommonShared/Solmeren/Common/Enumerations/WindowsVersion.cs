using System.ComponentModel;

namespace Solmeren.Common.Enumerations
{
    /// <summary>
    ///     Wersje systemu Windows
    /// </summary>
    public enum WindowsVersion
    {
        /// <summary>
        ///     Windows 3.11
        /// </summary>
        [Description("Windows 3.11")]
        Win311 = 0,

        /// <summary>
        ///     Windows 95
        /// </summary>
        [Description("Windows 95")]
        Win95 = 1,

        /// <summary>
        ///     Windows 98
        /// </summary>
        [Description("Windows 98")]
        Win98 = 2,

        /// <summary>
        ///     Windows ME
        /// </summary>
        [Description("Windows ME")]
        WinME = 3,

        /// <summary>
        ///     Windows 2000
        /// </summary>
        [Description("Windows 2000")]
        Win2000 = 4,

        /// <summary>
        ///     Windows XP
        /// </summary>
        [Description("Windows XP")]
        WinXP = 5,

        /// <summary>
        ///     Windows Vista
        /// </summary>
        [Description("Windows Vista")]
        WinVista = 6,

        /// <summary>
        ///     Windows 7
        /// </summary>
        [Description("Windows 7")]
        Win7 = 7,

        /// <summary>
        ///     Windows 8
        /// </summary>
        [Description("Windows 8")]
        Win8 = 8,

        /// <summary>
        ///     Windows 8.1
        /// </summary>
        [Description("Windows 8.1")]
        Win81 = 9,

        /// <summary>
        ///     Windows 10
        /// </summary>
        [Description("Windows 10")]
        Win10 = 10,

        /// <summary>
        ///     Windows 10 under the name the backstage's browser setup (047) uses.
        /// </summary>
        [Description("Windows 10")]
        Windows10 = Win10,

        /// <summary>
        ///     Windows NT 3.1
        /// </summary>
        [Description("Windows NT 3.1")]
        WinNT31 = 031,

        /// <summary>
        ///     Windows NT 4.0
        /// </summary>
        [Description("Windows NT 4.0")]
        WInNT40 = 040,

        /// <summary>
        ///     Windows CE
        /// </summary>
        [Description("Windows CE")]
        WinCE = 200,

        /// <summary>
        ///     Windows Server
        /// </summary>
        [Description("Windows Server")]
        WindowsServer = 400,

        /// <summary>
        ///     Nieznana wersja
        /// </summary>
        [Description("Nieznany")]
        Unknown = -1
    }
}

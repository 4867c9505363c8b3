using System.ComponentModel;

namespace Legislator.Magic.WordAddin.Controllers
{
    /// <summary>
    /// Describes Microsoft's operating systems.
    /// </summary>
    public enum WindowsVersion
    {
        /// <summary>
        /// Microsoft Windows 3.11.
        /// </summary>
        [Description("Windows 3.11")]
        Win311 = 0,

        /// <summary>
        /// Microsoft Windows 95.
        /// </summary>
        [Description("Windows 95")]
        Win95 = 1,

        /// <summary>
        /// Microsoft Windows 98.
        /// </summary>
        [Description("Windows 98")]
        Win98 = 2,

        /// <summary>
        /// Microsoft Windows Millennium.
        /// </summary>
        [Description("Windows ME")]
        WinME = 3,

        /// <summary>
        /// Microsoft Windows 2000.
        /// </summary>
        [Description("Windows 2000")]
        Win2000 = 4,

        /// <summary>
        /// Microsoft Windows XP.
        /// </summary>
        [Description("Windows XP")]
        WinXP = 5,

        /// <summary>
        /// Microsoft Windows Vista.
        /// </summary>
        [Description("Windows Vista")]
        WinVista = 6,

        /// <summary>
        /// Microsoft Windows 7.
        /// </summary>
        [Description("Windows 7")]
        Win7 = 7,

        /// <summary>
        /// Microsoft Windows 8.
        /// </summary>
        [Description("Windows 8")]
        Win8 = 8,

        /// <summary>
        /// Microsoft Windows 8.1.
        /// </summary>
        [Description("Windows 8.1")]
        Win81 = 9,

        /// <summary>
        /// Microsoft Windows 10.
        /// </summary>
        [Description("Windows 10")]
        Win10 = 0xA,

        /// <summary>
        /// Microsoft Windows NT 3.1.
        /// </summary>
        [Description("Windows NT 3.1")]
        WinNT31 = 31,

        /// <summary>
        /// Microsoft Windows NT 4.0.
        /// </summary>
        [Description("Windows NT 4.0")]
        WInNT40 = 40,

        /// <summary>
        /// Microsoft Windows CE.
        /// </summary>
        [Description("Windows CE")]
        WinCE = 200,

        /// <summary>
        /// Microsoft Windows Server.
        /// </summary>
        [Description("Windows Server")]
        WindowsServer = 400,

        /// <summary>
        /// Unknown Windows version.
        /// </summary>
        [Description("Nieznany")]
        Unknown = -1
    }
}

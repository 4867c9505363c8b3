/*
 * Declares the COM interfaces, structures and native calls used to list the Printers folder with
 * its icons. GetDesktopFolder gets the shell's root folder and turns a failing HRESULT into an
 * exception; the other calls return HRESULTs or handles as they are. The caller must free returned
 * PIDLs with ILFree and icons with DestroyIcon.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace Legislator.Structures
{
    /// <summary>
    /// The Windows shell calls that list the Printers folder with its icons (print page).
    /// </summary>
    public static class Shell32
    {
        /// <summary>
        /// Same IID as the Guid attribute on IShellFolder below, for calls that take an interface
        /// ID by ref Guid.
        /// </summary>
        public static readonly Guid IID_IShellFolder = new Guid("000214E6-0000-0000-C000-000000000046");

        public static Type ShellFolderType => typeof(IShellFolder);
        public static Type EnumIDListType => typeof(IEnumIDList);

        public enum CSIDL
        {
            CSIDL_PRINTERS = 0x0004
        }

        [Flags]
        public enum ESHCONTF
        {
            SHCONTF_NONFOLDERS = 0x0040
        }

        [Flags]
        public enum ESHGDN
        {
            SHGDN_NORMAL = 0x0000
        }

        [Flags]
        public enum SHGFI : uint
        {
            Icon = 0x000000100,
            DisplayName = 0x000000200,
            PIDL = 0x000000008,
            AddOverlays = 0x000000020
        }

        /// <summary>
        /// The size is fixed at 272 bytes so GetDisplayNameOf can write its whole union, including
        /// the inline character buffer, past the declared fields; pOleStr overlays the start of
        /// that union.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Size = 272)]
        public struct STRRET
        {
            public uint uType;
            public IntPtr pOleStr;
            /// <summary>
            /// Reads the low 32 bits of the same union slot, for the offset form of STRRET.
            /// </summary>
            public uint uOffset => unchecked((uint)pOleStr.ToInt64());
        }

        /// <summary>
        /// Unicode with fixed 260- and 80-character strings matches the native wide layout;
        /// cbFileInfo must carry this struct's marshalled size.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct SHFILEINFO
        {
            public IntPtr hIcon;
            public int iIcon;
            public uint dwAttributes;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)] public string szDisplayName;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 80)] public string szTypeName;
        }

        [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("000214E6-0000-0000-C000-000000000046")]
        public interface IShellFolder
        {
            /// <summary>
            /// PreserveSig returns each HRESULT as an int instead of throwing. Methods stay in
            /// vtable order, which COM calls depend on.
            /// </summary>
            [PreserveSig] int ParseDisplayName(IntPtr hwnd, IntPtr pbc, [MarshalAs(UnmanagedType.LPWStr)] string pszDisplayName, ref uint pchEaten, out IntPtr ppidl, ref uint pdwAttributes);
            [PreserveSig] int EnumObjects(IntPtr hwnd, ESHCONTF grfFlags, out IntPtr ppenumIDList);
            [PreserveSig] int BindToObject(IntPtr pidl, IntPtr pbc, ref Guid riid, out IntPtr ppv);
            [PreserveSig] int BindToStorage(IntPtr pidl, IntPtr pbc, ref Guid riid, out IntPtr ppv);
            [PreserveSig] int CompareIDs(IntPtr lParam, IntPtr pidl1, IntPtr pidl2);
            [PreserveSig] int CreateViewObject(IntPtr hwndOwner, ref Guid riid, out IntPtr ppv);
            [PreserveSig] int GetAttributesOf(uint cidl, [MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 0)] IntPtr[] apidl, ref uint rgfInOut);
            [PreserveSig] int GetUIObjectOf(IntPtr hwndOwner, uint cidl, [MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 1)] IntPtr[] apidl, ref Guid riid, IntPtr rgfReserved, out IntPtr ppv);
            [PreserveSig] int GetDisplayNameOf(IntPtr pidl, ESHGDN uFlags, out STRRET pName);
            [PreserveSig] int SetNameOf(IntPtr hwnd, IntPtr pidl, [MarshalAs(UnmanagedType.LPWStr)] string pszName, ESHGDN uFlags, out IntPtr ppidlOut);
        }

        [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("000214F2-0000-0000-C000-000000000046")]
        public interface IEnumIDList
        {
            /// <summary>
            /// Fills up to celt PIDLs and reports how many in pceltFetched; a non-zero return marks
            /// the end of the enumeration.
            /// </summary>
            [PreserveSig] int Next(int celt, [Out, MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 0)] IntPtr[] rgelt, out int pceltFetched);
            [PreserveSig] int Skip(int celt);
            [PreserveSig] int Reset();
            [PreserveSig] int Clone(out IEnumIDList ppenum);
        }

        [DllImport("shell32.dll")]
        private static extern int SHGetDesktopFolder(out IShellFolder ppshf);

        public static IShellFolder GetDesktopFolder()
        {
            // Throws on a failing HRESULT, so a returned folder comes from a successful call.
            Marshal.ThrowExceptionForHR(SHGetDesktopFolder(out IShellFolder folder));
            return folder;
        }

        /// <summary>
        /// Returns the folder's absolute PIDL in ppidl, to be freed with ILFree; the HRESULT is
        /// returned, not thrown.
        /// </summary>
        [DllImport("shell32.dll")]
        public static extern int SHGetFolderLocation(IntPtr hwndOwner, int nFolder, IntPtr hToken, uint dwReserved, out IntPtr ppidl);

        [DllImport("shlwapi.dll", CharSet = CharSet.Unicode)]
        public static extern int StrRetToBuf(ref STRRET pstr, IntPtr pidl, StringBuilder pszBuf, uint cchBuf);

        /// <summary>
        /// Joins a parent PIDL and a relative child PIDL into a new PIDL, which must also be freed
        /// with ILFree.
        /// </summary>
        [DllImport("shell32.dll")]
        public static extern IntPtr ILCombine(IntPtr pidl1, IntPtr pidl2);

        [DllImport("shell32.dll")]
        public static extern void ILFree(IntPtr pidl);

        /// <summary>
        /// With the PIDL flag the first argument is read as a PIDL rather than a path; with Icon,
        /// the hIcon returned must be released with DestroyIcon.
        /// </summary>
        [DllImport("shell32.dll", CharSet = CharSet.Unicode)]
        public static extern IntPtr SHGetFileInfo(IntPtr pidl, uint dwFileAttributes, out SHFILEINFO psfi, uint cbFileInfo, SHGFI uFlags);

        [DllImport("user32.dll")]
        public static extern bool DestroyIcon(IntPtr hIcon);
    }
}

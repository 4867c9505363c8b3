/*
 * Finds the icon Windows associates with a file's extension. The first instance builds a static
 * table from HKEY_CLASSES_ROOT that maps each lowercase extension to its file type's DefaultIcon
 * value, and later instances reuse that table. The public constructor looks up the extension,
 * splits the stored value into a file and an index, and extracts a large icon through
 * ExtractIconEx. The .pdf extension is the exception and uses a built-in resource instead. When no
 * entry or icon is found, Icon stays null.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Linq;
using Microsoft.Win32;

namespace System.Drawing
{
    public sealed class FileAssociatedIcon
    {
        public Icon Icon { get; private set; }

        /// <summary>
        /// Every public construction passes through here, so the table is filled before any lookup.
        /// </summary>
        FileAssociatedIcon() { initializeFileTypeAndIconTable(); }

        public FileAssociatedIcon(string fileName)
            : this()
        {
            string ext = Path.GetExtension(fileName);

            // ToLower makes the check case-insensitive, so report.PDF also gets the resource icon;
            // a name with no extension gives an empty key that matches no entry.
            if (ext.ToLower() == ".pdf")
                Icon = Solmeren.WindowsForms.ControlLibrary.Properties.Resources.PDFFileIcon;
            else
            {
                if (FileTypeAndIconTable.Count > 0)
                {
                    string key = ext.ToLower();
                    // Hashtable returns null for a missing key, which becomes an empty string and
                    // leaves Icon null rather than throwing.
                    string fileAndParam = (FileTypeAndIconTable[key] != null) ? FileTypeAndIconTable[key].ToString() : string.Empty;
                    if (!string.IsNullOrEmpty(fileAndParam))
                        Icon = ExtractIconFromFile(fileAndParam, true);
                }
            }
        }

        /// <summary>
        /// Shared by all instances and filled once; keys look like .txt and values are DefaultIcon
        /// strings with quotes removed.
        /// </summary>
        static Hashtable FileTypeAndIconTable;

        void initializeFileTypeAndIconTable()
        {
            if (FileTypeAndIconTable == null)
            {
                try
                {
                    RegistryKey hkClassesRoot = Registry.ClassesRoot;
                    string[] classesRootSubKeyNames =
                       hkClassesRoot.GetSubKeyNames().OrderBy(x => x).ToArray();

                    Hashtable fileTypeAndIconTable = new Hashtable();
                    foreach (string name in classesRootSubKeyNames)
                    {
                        if (!string.IsNullOrEmpty(name))
                        {
                            // Only names that start with a dot are extensions; file type names and
                            // other keys are skipped.
                            int idx = name.IndexOf(".");
                            if (idx == 0)
                            {
                                Microsoft.Win32.RegistryKey keyStartWithDot = hkClassesRoot.OpenSubKey(name);
                                if (keyStartWithDot != null)
                                {
                                    // The extension key's default value names the file type, whose
                                    // DefaultIcon subkey holds the icon location; an extension
                                    // missing either step gets no entry.
                                    object oTarget = keyStartWithDot.GetValue("");
                                    if (oTarget != null)
                                    {
                                        string targetName = oTarget.ToString() + "\\DefaultIcon";
                                        Microsoft.Win32.RegistryKey iconKey = hkClassesRoot.OpenSubKey(targetName);

                                        if (iconKey != null)
                                        {
                                            object oIcon = iconKey.GetValue("");
                                            if (oIcon != null)
                                            {
                                                // Quotes are stripped so that a quoted path followed
                                                // by a comma and an index splits cleanly at that
                                                // comma later.
                                                string iconString = oIcon.ToString().Replace("\"", "");

                                                fileTypeAndIconTable.Add(name.Trim().ToLower(), iconString);
                                            }
                                            iconKey.Close();
                                        }
                                        keyStartWithDot.Close();
                                    }
                                }
                            }
                        }
                    }

                    hkClassesRoot.Close();
                    // The table is published only after the whole scan, so a failure part-way
                    // leaves the field null and the next construction scans again.
                    FileTypeAndIconTable = fileTypeAndIconTable;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }

        Icon ExtractIconFromFile(string fileAndParam)
        {
            try
            {
                EmbeddedIconInfo embeddedIconInfo = getEmbeddedIconInfo(fileAndParam);
                // Uses the ANSI ExtractIcon with no instance handle and wraps the returned handle
                // without copying or destroying it.
                IntPtr iconPtr = ExtractIcon(0, embeddedIconInfo.FileName, embeddedIconInfo.IconIndex);

                return Icon.FromHandle(iconPtr);

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 读取嵌入图标
        /// </summary>
        /// <param name="fileAndParam">图标名[,序号]格式</param>
        /// <param name="isLarge">是否为大图标(否则小图标)</param>
        /// <returns></returns>
        Icon ExtractIconFromFile(string fileAndParam, bool isLarge)
        {
            uint readIconCount = 0; //读取
            IntPtr[] hDummy = new IntPtr[1] { IntPtr.Zero };
            IntPtr[] hIconEx = new IntPtr[1] { IntPtr.Zero };

            try
            {
                EmbeddedIconInfo embeddedIconInfo = getEmbeddedIconInfo(fileAndParam);
                // isLarge chooses which array receives the wanted icon; the other size goes to
                // hDummy, because one call fills both arrays.
                if (isLarge)
                    readIconCount = ExtractIconEx(embeddedIconInfo.FileName, embeddedIconInfo.IconIndex, hIconEx, hDummy, 1);
                else
                    readIconCount = ExtractIconEx(embeddedIconInfo.FileName, embeddedIconInfo.IconIndex, hDummy, hIconEx, 1);

                // The returned icon is a clone, so the finally block can destroy both native
                // handles while the caller keeps a usable Icon.
                if (readIconCount > 0 && hIconEx[0] != IntPtr.Zero)
                {
                    // get icon, (this will not be the simple Icon.FromHandle)
                    Icon extractedIcon = (Icon)Icon.FromHandle(hIconEx[0]).Clone();

                    return extractedIcon;
                }
                else //not found
                    return null;

            }
            catch (Exception ex)
            {
                // Any failure, including a non-numeric index such as app.dll,x that int.Parse
                // rejects, surfaces as ApplicationException with the original as its inner
                // exception.
                throw new ApplicationException("Could not extract icon", ex);
            }
            finally
            {
                // release resources
                foreach (IntPtr ptr in hIconEx)
                    if (ptr != IntPtr.Zero) DestroyIcon(ptr);

                // Runs after a success, a null result or an error alike, so the native handles
                // from ExtractIconEx do not outlive this call.
                foreach (IntPtr ptr in hDummy)
                    if (ptr != IntPtr.Zero) DestroyIcon(ptr);
            }
        }
        /// <summary>
        /// Splits "file,index" at the first comma. "app.exe,2" gives FileName "app.exe" and
        /// IconIndex 2. "app.dll,-5" gives index -5, which ExtractIconEx takes as the resource
        /// identifier 5. "app.dll" alone gives index 0. Empty input leaves FileName null.
        /// </summary>
        EmbeddedIconInfo getEmbeddedIconInfo(string fileAndParam)
        {
            EmbeddedIconInfo embeddedIconInfo;
            embeddedIconInfo = new EmbeddedIconInfo();

            if (string.IsNullOrEmpty(fileAndParam))
                return embeddedIconInfo;

            int idx;
            string resPath = string.Empty;
            int resIdx = 0;
            string resIdxString = string.Empty;
            idx = fileAndParam.IndexOf(",");
            // A comma at position 0 does not split, so ,3 becomes the whole path with index 0; a
            // trailing comma, as in app.dll, also gives index 0.
            if (idx > 0)
            {
                resPath = fileAndParam.Substring(0, idx);
                resIdxString = fileAndParam.Substring(idx + 1);
            }
            else //图标资源只给出了DLL名
            {
                resPath = fileAndParam;
            }

            if (!string.IsNullOrEmpty(resIdxString))
            {
                resIdx = int.Parse(resIdxString);
            }

            embeddedIconInfo.FileName = resPath;
            embeddedIconInfo.IconIndex = resIdx;

            return embeddedIconInfo;
        }


        /// <summary>
        /// ANSI entry point, used only by the one-argument ExtractIconFromFile.
        /// </summary>
        [DllImport("shell32.dll", EntryPoint = "ExtractIconA", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern IntPtr ExtractIcon(int hInst, string lpszExeFileName, int nIconIndex);

        #region Nested type: EmbeddedIconInfo

        [StructLayout(LayoutKind.Sequential)]
        struct EmbeddedIconInfo
        {
            public string FileName;
            public int IconIndex;
        }

        #endregion

        #region Imports

        /// <summary>
        /// Returns the number of icons extracted; zero makes the caller return null.
        /// </summary>
        [DllImport("Shell32.dll", CharSet = CharSet.Auto)]
        static extern UInt32 ExtractIconEx(
             string szFileName,
             int nIconIndex,
             IntPtr[] phiconLarge,
             IntPtr[] phiconSmall,
             UInt32 nIcons);

        [DllImport("User32.dll", SetLastError = true)]
        static extern int DestroyIcon(IntPtr hIcon);

        #endregion

    }
}

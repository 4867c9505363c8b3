/*
 * Static helpers for a desktop program, grouped around the entry assembly's product name.
 * IsProgram reads the AssemblyProductAttribute of the entry assembly, and the wrappers built on it
 * pick folder and file names under %LOCALAPPDATA%. GetConfig, GetLegislatorConfig, GetLogFilePath
 * and GetConfigFilePath turn those names into configuration and log paths. WriteException and
 * WriteLogEntry append to the chosen log. Other helpers find interface implementations by
 * reflection, check installed fonts against a lazily filled static cache, call static methods in
 * external DLLs, look up a local IPv4 address and classify the Windows version.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Management;
using System.Runtime.InteropServices;
using System.Text;
using System.Xml.Linq;
using Solmeren.Common.Extensions;
using Solmeren.Common.Enumerations;
using System.Data;
using System;
using System.IO;
using System.Xml.Serialization;
using System.Collections;
using System.Linq;
using System.Drawing;
using System.Drawing.Text;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime;
using System.Security.Cryptography;

namespace Solmeren.Common {
    /// <summary>
    /// Utility class for various commonly used operations
    /// </summary>
    public static class Utils {

        #region global Private variables

        /// <summary>
        /// Font cache shared by every call to FontInstalled. It is filled once, on the first call,
        /// and then reused for the life of the process.
        /// </summary>
        private static InstalledFontCollection fontsCollection;
        /// <summary>
        /// Family names copied out of fontsCollection. FontInstalled compares against this list
        /// rather than querying the collection again.
        /// </summary>
        private static System.Collections.Generic.List<string> fonts;

        #endregion

        #region global variables

        public const string NA_PODSTAWIE = "Na podstawie ";

        #endregion

        /// <summary>
        /// P/Invoke binding to the Win32 working-set call. The first argument is a process handle
        /// and the two sizes are in bytes.
        /// </summary>
        [DllImport("KERNEL32.DLL", EntryPoint = "SetProcessWorkingSetSize", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        internal static extern bool SetProcessWorkingSetSize(IntPtr pProcess, int dwMinimumWorkingSetSize, int dwMaximumWorkingSetSize);

        /// <summary>
        /// This routine returns the collection of types in the current application domain, that
        /// match the given interface.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <returns></returns>
        public static IEnumerable<Type> GetAllTypesThatImplementInterface<T>() {
            // A non-interface T yields an empty array at once. Otherwise the query is lazy:
            // GetAssemblies runs now, but the types are only listed and filtered when the caller
            // enumerates the result.
            Type interfacez = typeof(T);

            if (!interfacez.IsInterface) {
                return new Type[] { };
            }

            return AppDomain.CurrentDomain.GetAssemblies()
                                            .SelectMany(assembly => assembly.GetTypes())
                                            .Where(type => !type.IsInterface && !type.IsAbstract && type.GetInterfaces().Contains(interfacez));
        }


        /// <summary>
        /// Spraawdza czy czcionki zostały zainstalowane w systemie
        /// </summary>
        /// <returns></returns>
        public static bool FontInstalled(string fontName) {
            // Runs only while the cache is empty, so installed fonts are read from the system once
            // per process.
            if (fontsCollection.IsNull()) {
                //wczytywanie fontów zainstalowanych do systemu
                fontsCollection = new InstalledFontCollection();
                FontFamily[] installedFontFamilies = fontsCollection.Families;

                fonts = new List<string>();
                foreach (var item in installedFontFamilies) {
                    fonts.Add(item.Name);
                }
            }

            // The match ignores case and surrounding spaces, so " arial " finds a family named
            // "Arial".
            return (fonts.Where(x => x.ToLower().Trim() == fontName.ToLower().Trim()).Count() > 0);
        }

        /// <summary>
        /// Metoda zwraca true, jeśli jest uruchomiony program "Legislator" lub "Legislator Lite"
        /// inaczej false
        /// </summary>
        /// <returns></returns>
        public static bool IsLegislator() {
            return IsProgram("Legislator");
        }

	    /// <summary>
	    /// Metoda zwraca true, jeśli jest uruchomiona aplikacja "SOLMEREN PRO CRM" lub "SOLMEREN PRO CRM Lite"
	    /// inaczej false
	    /// </summary>
	    /// <returns></returns>
	    private static bool IsSolmerenCrm() {
		    return IsProgram("SOLMEREN PRO CRM");
	    }

	    private static bool IsSolmerenLegislator() {
		    return IsProgram("SOLMEREN PRO Legislator");
	    }

        /// <summary>
        /// Metoda zwraca true, jeśli jest uruchomiony program o nazwie Product przekazanej jako parametr
        /// inaczej false
        /// </summary>
        /// <param name="programsNames"></param>
        /// <returns></returns>
        public static bool IsProgram(params string[] programsNames) {
	        // There is no entry assembly when the process was started by unmanaged code. In that
	        // case, and when the assembly has no product attribute, the method returns false.
	        var assembly = Assembly.GetEntryAssembly();
	        if (assembly != null) {
				var assemblyTitleAttributes = assembly.GetCustomAttributes(typeof(AssemblyProductAttribute), false);
				if (assemblyTitleAttributes.Length > 0) {
					var product = ((AssemblyProductAttribute)assemblyTitleAttributes[0]).Product;
					foreach (var programName in programsNames) {
						// This is a case-sensitive substring test, so "Legislator" also matches a
						// product such as "SOLMEREN PRO Legislator" or "Legislator Lite".
						if (product.Contains(programName)) {
							return true;
						}
					}
				}
	        }
            return false;
        }

        /// <summary>
        /// Metoda zwraca nazwe programu
        /// </summary>
        /// <returns></returns>
        public static string GetProgramName() {
            // Unlike IsProgram, this does not check for a missing entry assembly before reading
            // its attributes.
            object[] assemblyTitleAttributes = Assembly.GetEntryAssembly().GetCustomAttributes(typeof(AssemblyProductAttribute), false);
            if (assemblyTitleAttributes.Length > 0)
            {
                return ((AssemblyProductAttribute)assemblyTitleAttributes[0]).Product;
            }
            return string.Empty;
        }

	    public static string GetProgramVersion() {
		    // Returns the AssemblyFileVersion string of the entry assembly, or an empty string
		    // when that attribute is absent.
		    object[] assemblyTitleAttributes = Assembly.GetEntryAssembly().GetCustomAttributes(typeof(AssemblyFileVersionAttribute), false);
		    if (assemblyTitleAttributes.Length > 0)
		    {
			    return ((AssemblyFileVersionAttribute)assemblyTitleAttributes[0]).Version;
		    }
		    return string.Empty;
	    } 

	    public static XElement GetVelvenexConfig() {
		    return GetConfig("VELVENEX");
	    }

	    public static XElement GetLegislatorConfig() {
		    var folder = "Legislator";
		    // Looks for a redirect file in the program's local data folder. Its root element's
		    // text is treated as the full path of another configuration file.
		    var localPath = Path.Combine(
			    Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
				    folder), "ChooseConfigurationFile.xml");
		    // The redirect is used only when its file is non-empty and the path it names exists.
		    // Otherwise control falls through to the default .Data.conf in the same folder, which
		    // may also be null.
		    if (localPath.FileExistsAndIsNotEmpty()) {
			    var alterationConfigPath = XElement.Load(localPath).Value;
			    if (alterationConfigPath.FileExists()) {
				    return XElement.Load(alterationConfigPath);
			    }
		    }
		    return GetConfig(folder);
	    }

	    /// <summary>
	    /// Metoda zwraca element conf z pliku konfiguracyjnego dostepnego z poziomu uruchomionego programu
	    /// </summary>
	    /// <returns></returns>
	    public static XElement GetConfig(string folder) {
	        // For folder "VELVENEX" this gives %LOCALAPPDATA%\VELVENEX\VELVENEX.Data.conf. A missing file gives
	        // null; a malformed file makes XElement.Load throw.
	        string adPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
	            folder + "\\" + folder + ".Data.conf");

	        if (File.Exists(adPath)) {
                return XElement.Load(adPath);
            }
            return null;
	    }

	    public static XElement GetConfig() {
	        // Only this one product check produces a configuration here; every other program gets
	        // null.
	        if (Utils.IsLegislator()) {
	            return GetLegislatorConfig();
	        }
	        return null;
	    }

	    public static XElement GetConfigDocumentOptionsData() {
		    var config = GetConfig();
		    if (config.IsNotNull()) {
			    // Reached only when a configuration was loaded, so a missing config file yields
			    // null rather than an exception.
			    return config.GetChildElement("DocumentOptionsData");
		    }
		    return null;
	    }

	    /// <summary>
        /// Zapisuje wyjątek w pliku dziennika
        /// </summary>
        /// <param name="ex"></param>
        /// <returns></returns>
        public static bool WriteException(Exception ex)
        {
            return WriteException(ex,null);
        }

        /// <summary>
        /// Zapisuje wyjątek w pliku dziennika
        /// </summary>
        /// <param name="ex"></param>
        /// <returns></returns>
        public static bool WriteException(Exception ex,string logPath)
        {
            // Stays false unless the entry was written in full. Any exception from creating,
            // opening or writing the file is swallowed, so callers only learn of failure through
            // the return value.
            bool noerror=false;
            try
            {
                // With no path given, the default log is resolved and created if needed. A given
                // path that does not exist is created as an empty UTF-8 file, so the append below
                // always has a target.
                if(logPath.IsNullOrEmpty())
                    logPath = GetLogFilePath(true);
                else if(!logPath.FileExists())
                    File.WriteAllText(logPath, string.Empty, Encoding.UTF8);

                if(logPath.IsNotNullOrEmpty() && logPath.FileExists())
                {
                    using (StreamWriter w = File.AppendText(logPath))
                    {
                        w.WriteLine();
                        w.WriteLine($"{DateTime.Now.ToShortDateStringPL()} {DateTime.Now.ToShortTimeString()}");
                        w.WriteLine(ex.Message);
                        // WriteLine of a null inner exception writes an empty line, so every entry
                        // keeps the same five-line shape.
                        w.WriteLine(ex.InnerException);
                        w.WriteLine(ex.StackTrace);
                        w.Close();
                        noerror=true;
                    }
                }
            }
            catch { }
            return noerror;
        }
        public static bool WriteLogEntry(string message)
        {
            return WriteLogEntry(message, null);
        }
        public static bool WriteLogEntry(string message, string logPath)
        {
            bool ok = false;
            // Resolves the target the same way as WriteException. This method has no catch, so I/O
            // errors here reach the caller.
            if(logPath.IsNullOrEmpty())
                logPath = GetLogFilePath(true);
            else if(!logPath.FileExists())
                File.WriteAllText(logPath, string.Empty, Encoding.UTF8);
                
            if(logPath.IsNotNullOrEmpty() && logPath.FileExists())
            {
                using (var w = File.AppendText(logPath))
                {                    
                    w.WriteLine();
                    w.WriteLine($"{DateTime.Now.ToShortDateStringPL()} {DateTime.Now.ToShortTimeString()}");
                    w.WriteLine(message);
                    w.Close();
                    ok = true;
                }
            }
            return ok;
        }
        /// <summary>
        /// Zwraca ścieżkę pliku dziennika uruchomionego programu
        /// </summary>
        /// <returns></returns>
        public static string GetLogFilePath() {
            return GetLogFilePath(false);
        }

        /// <summary>
        /// Zwraca ścieżkę pliku dziennika uruchomionego programu
        /// </summary>
        /// <returns></returns>
        public static string GetLogFilePath(bool createIfNotExists) {
            return GetLogFilePath(createIfNotExists, null, null);
        }
        public static string GetLogFilePath(bool createIfNotExists, string folderName, string programName) {
            string folder = string.Empty;
            string filename = string.Empty;
            // Caller-supplied names are used only when both are non-empty. If either is missing,
            // both are derived from the running program.
            if (programName.IsNullOrEmpty() || folderName.IsNullOrEmpty())
            {
                // The product checks are substring tests run in this order, so the first one that
                // matches picks the folder and file names.
                if (Utils.IsLegislator())
                {
                    folder = "Legislator";
                    filename = "Legislator";
                }
                else if (Utils.IsSolmerenCrm())
                {
                    folder = "SOLMEREN PRO CRM";
                    filename = "Solmeren.Crm.UI";
                }
	            else if (Utils.IsSolmerenLegislator()) {
		            folder = "Solmeren.Magic";
		            filename = "Solmeren.Magic.UI";
	            }
                else
                {
                    try
                    {
                        // Any program not matched above logs under its own entry assembly name,
                        // except one assembly name that is mapped to a fixed folder and file. If
                        // this throws, folder stays empty and the method returns null.
                        string applicationName = Assembly.GetEntryAssembly().GetName().Name.Remove(".exe", ".dll");
                        if (applicationName.Equals("VELVENEX.IntegrationLibrary.Beck.UI")) {
                            folder = "VELVENEX";
                            filename = "Beck";
                        }
                        else {
                            folder = applicationName;
                            filename = applicationName;
                        }
                    }
                    catch { }
                }
            }
            else
            {
                folder = folderName;
                filename = programName;
            }

            if (!String.IsNullOrEmpty(folder))
            {
                string adPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), folder);
                // The folder is created only on request. Without createIfNotExists, a missing
                // folder or file leads to null below.
                if (!adPath.DirectoryExists() & createIfNotExists)
                    adPath.DirectoryCreate();

                // For CRM this gives %LOCALAPPDATA%\SOLMEREN PRO CRM\Solmeren.Crm.UI.log.
                string logPath = Path.Combine(adPath, filename + ".log");
                if (createIfNotExists && !File.Exists(logPath))
                    File.WriteAllText(logPath, string.Empty, Encoding.UTF8);

                // Only a path to a file that exists is returned. A caller therefore receives
                // either a usable log path or null.
                if (File.Exists(logPath))
                    return logPath;
            }
            return null;
        }

        /// <summary>
        /// Zwraca plik dziennika programu Legislaotor
        /// </summary>
        /// <returns></returns>
        public static string GetLegislatorLogFilePath() {
            return GetLogFilePath(true, "Legislator", "Legislator");
        }

        /// <summary>
        /// Metoda zwraca ścieżkę folderu konfiguracji programu
        /// </summary>
        /// <returns></returns>
        public static string GetConfigPath() {
            // Only one product gets a configuration folder. For any other program, or when the
            // folder is absent, the result is null.
            string folder = string.Empty;

            if (Utils.IsLegislator()) {
                folder = "Legislator";
            }

            if (!String.IsNullOrEmpty(folder)) {
                string adPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
                    folder);
                if (Directory.Exists(adPath)) {
                    return adPath;
                }
            }
            return null;
        }


        /// <summary>
        /// Zwraca konfigurację programu Legislator
        /// </summary>
        /// <returns></returns>
        public static XElement GetLegislatorDataConf() {
            return GetLegislatorConfig();
        }
        /// <summary>
        /// Metoda zwraca ścieżkę pliku konfiguracyjnego programu
        /// </summary>
        /// <returns></returns>
        public static string GetConfigFilePath() {
            // Builds the same .Data.conf path that GetConfig loads, but returns the path itself.
            // It returns null when the product does not match or the file is missing.
            string folder = string.Empty;

            if (Utils.IsLegislator()) {
                folder = "Legislator";
            }

            if (!String.IsNullOrEmpty(folder)) {
                string adPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
                    folder + "\\" + folder + ".Data.conf");
                if (File.Exists(adPath)) {
                    return adPath;
                }
            }
            return null;
        }

        /// <summary>
        /// Uruchamia procedurę z podanego pliku DLL (Pozwala na uruchomienie pewnej DLLki wewnątrz innej DLLki)
        /// Odpowiednik Run w VB
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="dllPath"></param>
        /// <param name="className"></param>
        /// <param name="methodName"></param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        public static T InvokeStaticMethod<T>(string dllPath, string className, string methodName, params object[] parameters) where T : class {
            // A missing DLL file returns null without an exception. The assembly is loaded from
            // the exact path given.
            if (File.Exists(dllPath)) {
                Assembly assembly = Assembly.LoadFile(dllPath);
                Module[] modules = assembly.GetModules();
                foreach (Module module in modules) {
                    // Only the module whose name equals the DLL's file name is searched. Types are
                    // then matched by simple name without namespace, so the first type in module
                    // order with that name wins.
                    if (module.Name == Path.GetFileName(dllPath)) {
                        Type[] types = module.GetTypes();
                        foreach (Type type in types) {
                            if (type.Name == className) {
                                MethodInfo[] methodInfo = type.GetMethods(BindingFlags.Static | BindingFlags.Public);
                                foreach (MethodInfo method in methodInfo) {
                                    // Every public static overload with this name is tried in
                                    // turn, and Invoke throws if the arguments do not fit one of
                                    // them. A null result moves on to the next candidate. A
                                    // non-null result that is not a T is returned as null.
                                    if (method.Name == methodName) {
                                        object notInstantized = null; //ze względув na to, że operujemy na static, to nie ma sensu instanizować klasy
                                        object result = method.Invoke(notInstantized, parameters);
                                        if (result != null)
                                            return result as T;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return default(T);
        }
        /// <summary>
        /// Returns local ip address or null if we find none.
        /// </summary>
        /// <returns></returns>
        public static IPAddress LocalIPAddress()
        {
            try
            {
                // Returns null when no network is up, when the host has no IPv4 address, or when
                // the DNS lookup throws.
                if (!NetworkInterface.GetIsNetworkAvailable())
                {
                    return null;
                }

                IPHostEntry host = Dns.GetHostEntry(Dns.GetHostName());
                // Only the first InterNetwork (IPv4) entry is taken, so IPv6 addresses are
                // skipped.
                return host
                    .AddressList
                    .FirstOrDefault(ip => ip.AddressFamily == AddressFamily.InterNetwork);
            }
            catch { }
            return null;
        }

		public static WindowsVersion GetOSVersion() {
			var osVersion = string.Empty;
			try {
				// The WMI caption is the first source. A query failure is swallowed and leaves
				// osVersion empty, which triggers the runtime description fallback below.
				var osCaption = new ManagementObjectSearcher("SELECT * FROM Win32_OperatingSystem")
					.Get()
					.OfType<ManagementObject>()
					.Select(x => x.GetPropertyValue("Caption"))
					.FirstOrDefault();
				if (osCaption.IsNotNull()) {
					osVersion = osCaption.ToString();
				}
			}
			catch {}

			if (osVersion.IsNullOrEmpty()) {
				// The fallback text carries a version number rather than a name. For example,
				// "Microsoft Windows 6.1.7601" is classified as Win7 by the "Windows 6.1" test.
				osVersion = RuntimeInformation.OSDescription;
			}
			if (osVersion.IsNotNullOrEmpty()) {
				// These are substring tests, so the order matters. "Windows 8.1" must be tested
				// before "Windows 8", because "Windows 8" is contained in "Windows 8.1". A caption
				// such as "Microsoft Windows 10 Pro" stops at the first test.
				if (osVersion.Contains("Windows 10")) {
					return WindowsVersion.Win10;
				}
				if (osVersion.Contains("Windows 8.1")
				    || osVersion.Contains("Windows 6.3")) {
					return WindowsVersion.Win81;
				}
				if (osVersion.Contains("Windows 8")
				    || osVersion.Contains("Windows 6.2")) {
					return WindowsVersion.Win8;
				}
				if (osVersion.Contains("Windows 7")
				    || osVersion.Contains("Windows 6.1")) {
					return WindowsVersion.Win7;
				}
				if (osVersion.Contains("Windows Vista")
				    || osVersion.Contains("Windows 6.0")) {
					return WindowsVersion.WinVista;
				}
				if (osVersion.Contains("Windows XP")
				    || osVersion.Contains("Windows 5.")) {
					return WindowsVersion.WinXP;
				}
				if (osVersion.Contains("Windows Server")) {
					return WindowsVersion.WindowsServer;
				}
			}
			return WindowsVersion.Unknown;
		}
    }
}

using Solmeren.Common.Logger;
using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Xml.Linq;

namespace Solmeren.CommonClasses.OneClickApp
{
    public class ApplicationFileManager
    {
        private const string ASSEMBLY_IDENTITY_ELEMENT_NAME = "assemblyIdentity";
        private const string DEPLOYMENT_ELEMENT_NAME = "deployment";
        private const string DEPLOYMENT_PROVIDER_ELEMENT_NAME = "deploymentProvider";
        private const string DEPENDENCY_ELEMENT_NAME = "dependency";
        private const string DEPENDENCY_ASSEMBLY_ELEMENT_NAME = "dependentAssembly";
        private const string CODEBASE_ATTRIBUTE_NAME = "codebase";
        private const string VERSION_ATTRIBUTE_NAME = "version";
        private const string APPLICATION_FILE_EXTENSION = ".application";

        private DirectoryInfo directoryInfo;
        private FileInfo fileInfo;
        private string versionDirectory;
        /// <summary>
        /// Every query and edit works on this tree, and edits reach disk only through the Save call
        /// in EditApplicationFile.
        /// </summary>
        private readonly XElement xml;

        public Version Version
        {
            get
            {
                // Recomputed on each read, and it throws if the version text is not a valid
                // Version string.
                return GetVersion();
            }
        }

        public string VersionDirectory
        {
            get
            {
                // Only a non-empty result is cached, so a manifest without a usable codebase
                // throws again on every access, not just the first.
                if (string.IsNullOrEmpty(versionDirectory))
                {
                    versionDirectory = GetVersionDirectory();

                    if (string.IsNullOrEmpty(versionDirectory))
                    {
                        throw new Exception("Plik manifestu jest nieprawidłowy!");
                    }
                }
                return versionDirectory;
            }
        }

        public ApplicationFileManager(DirectoryInfo directoryInfo)
        {
            if (directoryInfo == null || !directoryInfo.Exists)
            {
                throw new Exception("Ścieżka do pliku jest nieprawidłowa!");
            }

            this.directoryInfo = directoryInfo;
            // Must run before GetXml, which reads fileInfo; fileInfo stays null when no file has
            // the .application extension, and the next check turns that into an exception.
            SetFileInfo(directoryInfo);
            if (this.fileInfo == null || !this.fileInfo.Exists)
            {
                throw new Exception("Brak pliku .application w podanym folderze!");
            }

            xml = GetXml();
        }

        public bool ModifyDeploymentProvider(string deploymentProviderDirectory)
        {
            try
            {
                EditApplicationFile(deploymentProviderDirectory);

                return true;
            }
            catch (Exception ex)
            {
                // Any failure inside the edit, such as a deploymentProvider with no codebase
                // attribute, is logged and reported as false instead of being thrown.
                SolmerenLogger.Log(ErrorLevels.Error, ex);
                return false;
            }
        }

        public DirectoryInfo GetVersionDirectoryInfo()
        {
            // VersionDirectory ends with a backslash, so the directory part of the combined path
            // is the version folder itself, e.g. C:\app plus Application Files\App_1_0\ gives
            // C:\app\Application Files\App_1_0; an exception from VersionDirectory is not caught
            // here.
            string versionPath = Path.Combine(directoryInfo.FullName, VersionDirectory);
            FileInfo versionFileInfo = new FileInfo(versionPath);
            var versionDirectoryInfo = new DirectoryInfo(versionFileInfo.DirectoryName);
            if (versionDirectoryInfo.Exists)
            {
                return versionDirectoryInfo;
            }

            return null;            
        }

        public bool Sign(FileInfo signToolInfo, FileInfo certFileInfo, string password)
        {
            try
            {
                // These validation exceptions are thrown inside the try, so a bad path is logged
                // and returned as false like any other failure.
                if (signToolInfo == null || !signToolInfo.Exists)
                {
                    throw new Exception("Niepoprawna ścieżka do aplikacji podpisującej!");
                }

                if (certFileInfo == null || !certFileInfo.Exists)
                {
                    throw new Exception("Niepoprawna ścieżka do certyfikatu!");
                }

                // Only the password goes through EscapeArgument; both paths are simply wrapped in
                // double quotes.
                string arguments = string.Format ("-Sign \"{0}\" -CertFile \"{1}\" -Password \"{2}\"", fileInfo.FullName, certFileInfo.FullName, EscapeArgument(password));
                Process process = Process.Start(signToolInfo.FullName, arguments);
                process.WaitForExit();
                // Reached as soon as the tool exits, whatever its exit code.
                return true;
            }
            catch (Exception ex)
            {
                SolmerenLogger.Log(ErrorLevels.Error, ex);
            }
            return false;
        }

        /// <summary>
        /// Escapes a value for a double-quoted Windows command-line argument: backslashes before a
        /// quote are doubled plus one, and trailing backslashes are doubled so that the closing
        /// quote added in Sign still ends the argument. For example, a\"b becomes a\\\"b and x\
        /// becomes x\\, while null or empty input is returned unchanged.
        /// </summary>
        private static string EscapeArgument(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return value;
            }

            var sb = new StringBuilder();
            int backslashes = 0;
            foreach (char c in value)
            {
                if (c == '\\')
                {
                    backslashes++;
                    continue;
                }

                sb.Append('\\', c == '"' ? backslashes * 2 + 1 : backslashes);
                backslashes = 0;
                sb.Append(c);
            }
            sb.Append('\\', backslashes * 2);
            return sb.ToString();
        }

        /// <summary>
        /// Scans the top-level children for the first dependency element that holds a
        /// dependentAssembly, and returns that codebase up to and including its last backslash;
        /// e.g. Application Files\App_1_0\App.exe.manifest gives Application Files\App_1_0\. An
        /// empty codebase, or one without a backslash, yields an empty string, which
        /// VersionDirectory turns into an exception.
        /// </summary>
        private string GetVersionDirectory()
        {
            foreach (var xElement in xml.Elements())
            {
                if (xElement.Name.LocalName == DEPENDENCY_ELEMENT_NAME)
                {
                    var assemblyElements = xElement.Elements();
                    foreach (var assemblyElement in assemblyElements)
                    {
                        if (assemblyElement.Name.LocalName == DEPENDENCY_ASSEMBLY_ELEMENT_NAME)
                        {
                            Console.WriteLine(assemblyElement);
                            var codebaseAttribute = assemblyElement.Attribute(CODEBASE_ATTRIBUTE_NAME);
                            string codebaseValue = codebaseAttribute.Value;
                            if (!string.IsNullOrEmpty(codebaseValue))
                            {
                                string[] path = codebaseValue.Split('\\');
                                return codebaseValue.Remove(codebaseValue.Length - path[path.Length - 1].Length);
                            }

                            return string.Empty;
                        }
                    }
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Every deploymentProvider under every top-level deployment element is rewritten, and the
        /// whole tree is saved after each one without indentation.
        /// </summary>
        private void EditApplicationFile(string deploymentProviderDirectory)
        {
            foreach (var xElement in xml.Elements())
            {
                if (xElement.Name.LocalName == DEPLOYMENT_ELEMENT_NAME)
                {
                    var deploymentProviderElements = xElement.Elements();
                    foreach (var deploymentProviderElement in deploymentProviderElements)
                    {
                        if (deploymentProviderElement.Name.LocalName == DEPLOYMENT_PROVIDER_ELEMENT_NAME)
                        {
                            var codebaseAttribute = deploymentProviderElement.Attribute(CODEBASE_ATTRIBUTE_NAME);
                            string codebaseValue = codebaseAttribute.Value;
                            string[] path = codebaseValue.Split('/');
                            string providerFileName = path[path.Length - 1];
                            string providerPath = Path.Combine(deploymentProviderDirectory, providerFileName);
                            codebaseAttribute.Value = "file://" + providerPath.Replace('\\', '/');
                            xml.Save(fileInfo.FullName, SaveOptions.DisableFormatting);
                        }
                    }
                }
            }
        }

        private XElement GetXml()
        {
            try
            {
                string xmlString = ReadFile(fileInfo);
                return XElement.Parse(xmlString);
            }
            catch (Exception ex)
            {
                // Any read or parse failure is wrapped in an exception naming the file, with the
                // original kept as the inner exception; it propagates out of the constructor.
                throw new Exception(string.Format("Bład odczytu pliku {0}!", fileInfo.FullName), ex);
            }
        }

        private void SetFileInfo(DirectoryInfo directoryInfo)
        {
            // Takes the first file whose extension equals .application exactly; the comparison is
            // case-sensitive, and when several files match, the one chosen depends on the order
            // GetFiles returns them.
            foreach (var item in directoryInfo.GetFiles())
            {
                if (item.Extension == APPLICATION_FILE_EXTENSION)
                {
                    this.fileInfo = item;
                    break;
                }
            }
        }

        private Version GetVersion()
        {
            foreach (var xElement in xml.Elements())
            {
                // Only the first top-level assemblyIdentity is examined; a missing or empty
                // version attribute falls through to 0.0.0.0.
                if (xElement.Name.LocalName == ASSEMBLY_IDENTITY_ELEMENT_NAME)
                {
                    XAttribute versionAttribute = xElement.Attribute(VERSION_ATTRIBUTE_NAME);
                    if (versionAttribute == null || string.IsNullOrEmpty(versionAttribute.Value))
                    {
                        break;
                    }
                    return new Version(versionAttribute.Value);
                }
            }
            return new Version(0, 0, 0, 0);
        }

        private string ReadFile(FileInfo appFileInfo)
        {
            var sb = new StringBuilder();
            using (StreamReader sr = File.OpenText(appFileInfo.FullName))
            {
                string line = null;
                // Lines are joined with no separator and the result is trimmed, so line breaks are
                // lost and any file later saved from this tree is written without them.
                while ((line = sr.ReadLine()) != null)
                {
                    sb.Append(line);
                }
            }
            string xmlString = sb.ToString().Trim();
            return xmlString;
        }
    }
}

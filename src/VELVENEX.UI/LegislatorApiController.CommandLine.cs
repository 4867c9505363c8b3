using System.IO;
using VELVENEX.UI.CommandLine;

namespace VELVENEX.UI
{
    /// <summary>
    /// The command-line instruction files (112) through which Word and other programs hand documents to the editor.
    /// </summary>
    public partial class LegislatorApiController
    {
        private static string EditorDirectory => Path.GetDirectoryName(typeof(LegislatorApiController).Assembly.Location);

        /// <summary>
        /// Where the instruction file asks the document to be saved.
        /// </summary>
        public string GetCommandLinePrefferedFilePath(string commandLineFilePath)
        {
            using (var controller = new CommandLineFileController(EditorDirectory))
            {
                return controller.GetCommandLineFile(commandLineFilePath)?.PrefferedFilePath;
            }
        }

        /// <summary>
        /// Records in the instruction file where the document was saved; once the document is closed the file is closed
        /// too.
        /// </summary>
        public void SaveCommandLineFilePath(string commandLineFilePath, string zipxFilePath, bool documentClosed)
        {
            using (var controller = new CommandLineFileController(EditorDirectory))
            {
                var file = controller.GetCommandLineFile(commandLineFilePath);
                file.PrefferedFilePath = zipxFilePath;
                controller.SaveCommandLineFile(file, commandLineFilePath, documentClosed);
            }
        }
    }
}

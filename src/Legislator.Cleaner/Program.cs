/*
 * Deletes a temporary folder and everything in it, retrying while the folder survives. Main picks
 * the folder, then _DeleteTempFiles deletes its files one by one, removes each subfolder
 * recursively and finally removes the emptied folder itself. The extension methods wrap System.IO
 * calls. The two delete helpers return false instead of throwing, so one locked file does not stop
 * the pass.
 */
using System.IO;
using System.Linq;

namespace Legislator.Cleaner
{
    class Program
    {
        static void Main(string[] args)
        {
            string temp_dir = Path.Combine(Path.GetTempPath(), "Legislator");

            // A first argument replaces the default only if it names an existing directory.
            if (args.IsNotNull() && args.Length > 0 && args[0].DirectoryExists())
            {
                temp_dir = args[0];
            }

            _DeleteTempFiles(temp_dir);
        }

        static void _DeleteTempFiles(string dir)
        {
            // Both retry paths below share this count, so there are at most eleven passes. Each
            // retry waits about a second.
            int retriesLeft = 10;

        _t_DeleteTemp:

            try
            {
                if (dir.DirectoryExists())
                {

                    var files = dir.DirectoryGetFiles();

                    if (files.IsNotNull())
                    {
                        foreach (var f in files)
                        {
                            f.FileDelete();
                        }
                    }

                    DirectoryInfo directory = new DirectoryInfo(dir);

                    foreach (var d in directory.GetDirectories())
                    {
                        try
                        {
                            d.Delete(true);
                        }
                        catch { }
                    }

                    // This delete is not recursive, so it fails and returns false while anything
                    // above could not be removed. The check below then starts another pass.
                    dir.DirectoryDelete();

                    System.Threading.Thread.Sleep(1000);
                }

                if (dir.DirectoryExists() && retriesLeft > 0)
                {
                    retriesLeft--;
                    System.Threading.Thread.Sleep(1000);
                    goto _t_DeleteTemp;
                }
            }
            catch
            {
                // An exception, such as the file listing failing, gets the same retry as a folder
                // that still exists.
                if (dir.DirectoryExists() && retriesLeft > 0)
                {
                    retriesLeft--;
                    System.Threading.Thread.Sleep(1000);
                    goto _t_DeleteTemp;
                }
            }
        }
    }
    static class Extensions
    {
        public static bool DirectoryExists(this string dir)
        {
            return Directory.Exists(dir);
        }

        public static System.Collections.Generic.List<string> DirectoryGetFiles(this string dir)
        {
            return Directory.GetFiles(dir).ToList();
        }

        public static bool IsNotNull(this object o)
        {
            return (o != null);
        }

        public static bool FileDelete(this string fileName)
        {
            try
            {
                File.Delete(fileName);
            }
            catch
            {   
                return false;
            }
            return true;
        }

        public static bool DirectoryDelete(this string dir)
        {
            try
            {
                Directory.Delete(dir);
            }
            catch
            {
                return false;
            }
            return true;
        }
    }
}

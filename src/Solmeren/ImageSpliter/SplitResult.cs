/*
 * Carries the cutter's output, meaning the parts list, an orientation flag and the no-split and
 * cancel flags, and can delete the part files from disk.
 */
using System.Collections.Generic;
using System.IO;

namespace Solmeren.ImageSpliter
{
    public class SplitResult
    {
        List<ImagePart> parts = new List<ImagePart>();
        public bool IsLandscapeOrientation { get; set; }
        public bool IsNoNeedToSplit { get; set; }
        public List<ImagePart> Parts { get { return parts; } set { parts = value; } }

        public void DeletePartsFromDisk()
        {
            if (parts.Count == 0) return;
            System.Console.WriteLine("Usuwanie plików z tempa");
            foreach (var file in parts)
            {
                // A failed delete is ignored for that file so the remaining files are still tried;
                // this includes the thumbnail when it is in the list.
                try
                {
                    File.Delete(file.Path);
                }
                catch
                {   
                }
            }
        }

        public bool IsUserCanceledAction { get; set; }
    }
}

/*
 * Keeps the recently opened files as a JSON array in Legislator\Recent.json under the user's local
 * application data. Save overwrites that file with the whole list, and Load rebuilds the list from
 * it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Newtonsoft.Json;

namespace Legislator.Magic.Document.Model.Recent
{
    public class RecentZipxFileList : List<RecentZipxFile>
    {
        private static string FilePath => Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Legislator\\Recent.json");

        public void Save()
        {
            string output = JsonConvert.SerializeObject(this, new JsonSerializerSettings
            {
                DateParseHandling = DateParseHandling.None
            });

            // The Legislator folder is not created here, so File.WriteAllText throws
            // DirectoryNotFoundException when the folder does not exist yet.
            File.WriteAllText(FilePath, output, Encoding.UTF8);
        }

        public static RecentZipxFileList Load()
        {
            if (FilePath.FileExists())
            {
                return JsonConvert.DeserializeObject<RecentZipxFileList>(File.ReadAllText(FilePath, Encoding.UTF8),
                    new JsonSerializerSettings
                    {
                        DateParseHandling = DateParseHandling.None
                    });
            }
            else
            {
                // A missing file gives an empty list rather than null.
                return new RecentZipxFileList();
            }
        }
    }
}

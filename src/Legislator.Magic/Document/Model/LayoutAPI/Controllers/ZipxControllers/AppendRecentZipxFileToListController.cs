/*
 * Keeps one recent-files entry per zipx path. Execute removes any existing entry with the same
 * path, adds a new one stamped with the current time, signing flag and template, and saves the
 * list. A null list is returned without changes.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Legislator.Magic.Document.Model.LayoutAPI.Controllers.ZipxControllers {
    public class AppendRecentZipxFileToListController :IDisposable {
        public void Dispose() {
            
        }

        public Recent.RecentZipxFileList Execute(Recent.RecentZipxFileList list, string zipxFilePath, bool isSigned, Enumerations.LegalActTemplateType template) {
            if (list.IsNotNull()) {
                var item = list.Where(x => x.ZipxFilePath == zipxFilePath).FirstOrDefault();
                if (item.IsNotNull()) {
                    list.Remove(item);
                }

                list.Add(new Recent.RecentZipxFile() { ZipxFilePath = zipxFilePath, Date = DateTime.Now, IsSigned = isSigned, Template = template });

                list.Save();
                return list;
            }
            return list;
        }
    }
}

using VELVENEX.Editor.BrowserPlugin.API.Model;
using VELVENEX.Editor.Plugins.Core.API.Models;
using System;
using System.Collections.Generic;

namespace VELVENEX.Editor.BrowserPlugin.API.Interfaces
{
    /// <summary>
    /// Editor operations reachable from the browser; disposable because it owns editor resources.
    /// </summary>
    public interface IController : IDisposable
    {

        //Метод, позволяющий получить список типов приказов настроенных в базе данных
        List<string> GetDocumentTypes();

        //Метод, позволяющий получить список государственных органов настроенных в базе данных
        List<LegislativeBodyInfo> GetLegislativeBodies();

        //Метод, позволяющий создать новый документ
        void CreateNewEmptyDocument(
            ISaveFileInfo saveFileInfo);

        //Метод, позволяющий создать документ с частично заполненными полями
        void CreateNewDocument(
            IDocumentMetadata metadata,
            ISaveFileInfo saveFileInfo);

        /// <summary>
        /// Overload for requests from the ezd system, which send their own model instead of
        /// metadata and save info.
        /// </summary>
        void CreateNewDocument(EzdModelWithTokenName model);

        //метод, для открытия документа в редакторе
        void OpenDocument(EzdModelWithTokenName model);

        //метод, для открытия документа из системы Legislator в редакторе
        void OpenDocument(ISaveFileInfo saveFileInfo);

        //метод, для открытия документа из системы Legislator в редакторе, с заполненными полями
        void OpenDocument(
            ISaveFileInfo saveFileInfo,
            IDocumentBasicMetadata documentBasicMetadata);

        //метод, для открытия документа из системы Legislator, с заполненными полями
        void OpenDocument(
            IOpenFileInfo openFileInfo,
            ISaveFileInfo saveFileInfo,
            IDocumentBasicMetadata documentBasicMetadata);

        //метод для подписания и сохранения документа из редактора в Legislator
        void SignDocument(ISaveFileInfo saveFileInfo);

        //метод, для открытия документа из системы Legislator в редакторе и его дальнейшегосохранения в ЛА
        void OpenDocumentWithSigning(EzdModelWithTokenName model);

        //метод для подписания и сохранения документа из редактора в Legislator, с заполненными полями
        void SignDocument(
            ISaveFileInfo saveFileInfo,
            IDocumentBasicMetadata documentBasicMetadata);

        //метод для верификации, подписания и сохранения документа из системы Legislator в Legislator, с заполненными полями
        void SignDocument(
            IOpenFileInfo openFileInfo,
            ISaveFileInfo saveFileInfo,
            IDocumentBasicMetadata documentBasicMetadata);

        //метод, позволяющий проверить подписи внутри документов, поместить их в журнал, убрать пометку о неактуальности, подписать его и сохранить на сервере настроенном в системе
        void PublishDocumentsInJournal(
            ICollection<IFilePathInfo> files, ISaveFileInfo saveFileInfo);

        //метод, позволяющий проверить подписи внутри документов, поместить их в журнал, убрать пометку о неактуальности, подписать его и сохранить на сервере настроенном в системе.
        void PublishDocumentsInJournal(
            ICollection<IOpenFileInfo> files, ISaveFileInfo saveFileInfo);

        //метод, позволяющий пометить документ опубликованным
        void PublishInActsDatabase(ISaveFileInfo saveFileInfo);

        //метод, позволяющий проверить подписи внутри документа, поместить его в журнал, убрать пометку о неактуальности, подписать его и сохранить на сервере настроенном в системе.
        void PublishInActsDatabase(IOpenFileInfo openFileInfo, ISaveFileInfo saveFileInfo);
    }
}

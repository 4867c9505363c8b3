/*
 * Declares what an editor form offers the rest of the program: change and load events, read-only
 * file, configuration and edition state, and calls for saving, sharing, signing and previewing.
 * XML and export work goes through the XmlTabHelper and ExportFileHelper objects the form exposes.
 * XmlChanged here has the same argument types as IXmlTabHelper.XmlChanged.
 */
using System;
using System.Windows.Forms;
using Solmeren.Common.Interfeces;
using Solmeren.Common.LegalActXml.Enumerations;
using Solmeren.Zipx;
using Solmeren.Zipx.Package.Properties;
using Solmeren.Zipx.Package.Properties.NotesElements;

namespace Solmeren.Core.UI.Views
{
    public interface IEditForm
    {
        event EventHandler<EventArgs<System.Xml.Linq.XElement, bool>> XmlChanged;
        event EventHandler<EventArgs<IZipxFileController>> ZipxLoaded;

        string FileName { get; }
        IZipxConfiguration ZipxConf { get; }
        BooleanValues IsProcessVersion { get;}
        BooleanValues IsPremiumVersion { get;}
        BooleanValues IsFreeVersion { get; }
        /// <summary>
        /// When zipx is left out it is null.
        /// </summary>
        void SaveToZipx(Control e, IZipxFileController zipx = null);
        
        void ShareInSollalor();
        void ShareInJournal();
        IXmlTabHelper XmlTabHelper { get; }
        IExportFileHelper ExportFileHelper { get; }
        string Text { get; set; }
        /// <summary>
        /// Only paragraphIndex is required; attachmentId and editor default to null.
        /// </summary>
        UnitRtfInfo GetArticleOrParagraphUnitRtfInfo(int paragraphIndex, string attachmentId = null, Control editor = null);
        void VerifySignatures();
        bool Sign(bool counterSign, bool initialsSign = false);
        void ShowSignatures();
        void AppendDateAndNumber();
        bool BlockDocument();
        void RemoveSignatures();
        void CreateSignatureInfoPdf();
        bool RemoveInitials(bool showExceptions = true, bool signAfterReload = false, bool counterSignAfterReload = false);
        void ApplyMarkChanges();
    }
}

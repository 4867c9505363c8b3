/*
 * Lists file formats, each tagged with its extension twice: with the leading dot in Description
 * and bare in Category. Most members also carry a ContentType attribute with a MIME type; Zip and
 * Any carry a Filter attribute with a file-dialog filter string instead, and Lapx carries neither.
 * None has empty texts and no content type. Members get implicit numbers from 0 in declaration
 * order, so inserting or reordering members changes the values of those after them.
 */
using System.ComponentModel;

namespace Solmeren.Common.Enumerations
{
    public enum FileFormats
    {
        /// <summary>
        /// None is 0, the enum's default, and carries empty Description and Category texts.
        /// </summary>
        [Description("")]
        [Category("")]
        None,
        [Solmeren.Common.Attributes.ContentType("text/xml")]
        [Description(".xml")]
        [Category("xml")]
        Xml,
        [Solmeren.Common.Attributes.ContentType("application/zipx")]
        [Description(".zipx")]
        [Category("zipx")]
        Zipx,
        [Description(".lapx")]
        [Category("lapx")]
        Lapx,
        [Solmeren.Common.Attributes.ContentType("application/pdf")]
        [Description(".pdf")]
        [Category("pdf")]
        Pdf,
        /// <summary>
        /// Doc, Docx, Dot, Dotx and Docm share one content type, and so do Xml and Config, Jpg and
        /// Jpeg, and Xls and Xlsx, so a MIME type cannot pick out a single member.
        /// </summary>
        [Solmeren.Common.Attributes.ContentType("application/msWord")]
        [Description(".doc")]
        [Category("doc")]
        Doc,
        [Solmeren.Common.Attributes.ContentType("application/msWord")]
        [Description(".docx")]
        [Category("docx")]
        Docx,
        [Solmeren.Common.Attributes.ContentType("text/html")]
        [Description(".html")]
        [Category("html")]
        Html,
        /// <summary>
        /// The filter string has a display part and a pattern part, split by the bar.
        /// </summary>
        [Solmeren.Common.Attributes.Filter("Pliki Archiwum (*.zip)|*.zip")]
        [Description(".zip")]
        [Category("zip")]
        Zip,
        [Solmeren.Common.Attributes.ContentType("image/jpeg")]
        [Description(".jpg")]
        [Category("jpg")]
        Jpg,
        [Solmeren.Common.Attributes.ContentType("image/jpeg")]
        [Description(".jpeg")]
        [Category("jpeg")]
        Jpeg,
        [Solmeren.Common.Attributes.ContentType("image/png")]
        [Description(".png")]
        [Category("png")]
        Png,
        [Solmeren.Common.Attributes.ContentType("image/bmp")]
        [Description(".bmp")]
        [Category("bmp")]
        Bmp,
        [Solmeren.Common.Attributes.ContentType("text/plain")]
        [Description(".txt")]
        [Category("txt")]
        Txt,
        [Solmeren.Common.Attributes.ContentType("text/richtext")]
        [Description(".rtf")]
        [Category("rtf")]
        Rtf,
        [Solmeren.Common.Attributes.ContentType("application/vnd.excel")]
        [Description(".xls")]
        [Category("xls")]
        Xls,
        [Solmeren.Common.Attributes.ContentType("application/vnd.excel")]
        [Description(".xlsx")]
        [Category("xlsx")]
        Xlsx,
        /// <summary>
        /// Jar carries the application/zip content type, while Zip itself has none.
        /// </summary>
        [Solmeren.Common.Attributes.ContentType("application/zip")]
        [Description(".jar")]
        [Category("jar")]
        Jar,
        [Solmeren.Common.Attributes.ContentType("application/bak")]
        [Description(".bak")]
        [Category("bak")]
        Bak,
        [Solmeren.Common.Attributes.ContentType("text/xml")]
        [Description(".config")]
        [Category("config")]
        Config,
        [Solmeren.Common.Attributes.ContentType("application/msWord")]
        [Description(".dot")]
        [Category("dot")]
        Dot,
        [Solmeren.Common.Attributes.ContentType("application/msWord")]
        [Description(".dotx")]
        [Category("dotx")]
        Dotx,
        [Solmeren.Common.Attributes.ContentType("application/msWord")]
        [Description(".docm")]
        [Category("docm")]
        Docm,
        [Solmeren.Common.Attributes.ContentType("application/vnd.oasis.opendocument.text")]
        [Description(".odt")]
        [Category("odt")]
        Odt,
        /// <summary>
        /// Any uses the wildcard as its extension, so joining Description to a name gives a pattern
        /// such as "*.*".
        /// </summary>
        [Solmeren.Common.Attributes.Filter("All files (*.*)|*.*")]
        [Description(".*")]
        [Category("*")]
        Any,
        /// <summary>
        /// Gif is last, so appending formats here leaves every earlier number unchanged.
        /// </summary>
        [Solmeren.Common.Attributes.ContentType("image/gif")]
        [Description(".gif")]
        [Category("gif")]
        Gif
    }
}

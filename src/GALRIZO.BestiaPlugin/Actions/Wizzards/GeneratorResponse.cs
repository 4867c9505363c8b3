/*
 * Carries the result of a generator: an XML element plus a list of Excel files to attach, each
 * described by path, number, name, title, relation type and two drawing flags.
 */
using System.Collections.Generic;
using System.Xml.Linq;

namespace GALRIZO.BestiaPlugin.Actions.Wizzards
{
    public class GeneratorResponse
    {
        public XElement Xml
        {
            get;
            set;
        }

        public List<ExcelResponseModel> FilesExcel
        {
            get;
            set;            
        }

        public GeneratorResponse()
        {
            // The list starts empty so callers can add files without a null check.
            FilesExcel = new List<ExcelResponseModel>();
        }
    }

    public class ExcelResponseModel
    {
        public string FilePath
        {
            get;
            set;
        }

        public string Number
        {
            get;
            set;
        }

        public string FileName
        {
            get;
            set;
        }

        public string Title
        {
            get;
            set;
        }

        public string RelationType
        {
            get;
            set;
        }

        public bool DrawBinaryHeader
        {
            get;
            set;
        }

        public bool DrawBinaryTitle
        {
            get;
            set;
        }

        public ExcelResponseModel()
        {
            // Each new Excel entry defaults to the AttachmentBinary relation with both the binary
            // header and title drawn.
            RelationType = "AttachmentBinary";
            DrawBinaryHeader = true;
            DrawBinaryTitle = true;
        }
    }
}

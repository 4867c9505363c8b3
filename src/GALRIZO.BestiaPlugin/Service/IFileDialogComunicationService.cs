/*
 * Opens an XML file dialog and returns a string; the second overload adds a title.
 */
namespace GALRIZO.BestiaPlugin.Service
{
    public interface IFileDialogComunicationService
    {
        string OpenXmlFileDialog();
        string OpenXmlFileDialog(string title);
    }
}

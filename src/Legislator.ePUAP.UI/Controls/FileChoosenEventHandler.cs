namespace Legislator.ePUAP.UI.Controls
{ 
/// <summary>
/// Obsługa zdarzania zmiany pliku
/// </summary>
/// <param name="sender"></param>
/// <param name="fileName">Nazwa wybranego pliku</param>
public delegate void FileChoosenEventHandler(object sender, string fileName);
}

namespace LegislatorWord.Templates {
/// <summary>
/// Zipx EditorreFileService - zatváranie editora zipx ak sa zapisuje, mazanie po zavraní
/// </summary>
public interface IZipxEditorFileService
{

   /// <summary>
   /// Zavri zzipx editor, nastaví sa flag EplLawBinary, aby sa na konci editacie vratil string zipx xml
   /// samotný xml sa môže ihneď zahodiť, neskôr sa znova inicializuje z DB.
   /// Ak tma by sa stiahol, potrebujeme Zipx po zatvoreni editora - DB nemusi byt aktalizvoana az do konca toku okna redakcie
   /// </summary>
   void SaveZipxEditiorFinishAndRefreshInRedaction(string zipxPath);



   /// <summary>
   /// Zavrie zipx editor, predpoklad je že nebeudem uz dalej editovat, zaroven  zrusi posledny
   /// cashed token doményny
   /// </summary>
   void SaveZipxEditiorOnlyClose(string zipxPath);




}
}

namespace Solmeren.Core.DictionaryFramework
{
    /// <summary>
    /// Pozycja słownika: klucz rekordu i nazwa wyświetlana na listach.
    /// </summary>
    public interface IXPDictionaryObject
    {
        int Oid { get; set; }

        string Name { get; set; }
    }
}

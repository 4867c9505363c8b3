/*
 * Two callback signatures whose handlers hand results back through ref string parameters.
 */
namespace LegislatorWord.Xml
{
    public delegate void LegislativeBodyFromLegislatorConfigEventHandler(
        string inputText, ref string nameNominative, ref string nameGenetive);

    public delegate void ReadMarkIdEventHandler(string zipxFilePath, ref string id);
}

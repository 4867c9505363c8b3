using LegislatorWord.Templates;

namespace LegislatorWord.AddIn.Services
{
    internal partial class RedactionSettingsXmlFileExtracterService
    {
        /// <summary>The add-in's controller of the act's information, through which the .zipx is read.</summary>
        private readonly ILegislatorInfoController _legislatorInfoController;
    }
}

/*
 * Two template kinds; Standard is 0 and therefore the default.
 */
namespace LegislatorWord.JALTAVEL.Templete
{
    public enum TemplateType
    {
        Standard,
        Otj
    }
}

/*
 * Kinds of relation one document can hold to another, ending with inna at value 13.
 */
namespace Solmeren.OfficeMailbox.Request.Meta
{
    public enum XRelationType
    {
        maFormat,
        jestFormatem,
        maWersje,
        jestWersja,
        maCzesc,
        jestCzescia,
        maOdniesienie,
        odnosiSieDo,
        maZrodlo,
        wymaga,
        jestWymagany,
        maDekretacje,
        jestDekretacja,
        inna
    }
}

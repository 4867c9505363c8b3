/*
 * Names five result states: update recommendations, none, exception, valid.
 */
namespace Legislator.Updater.Forms
{
    enum ProgramResult
    {
        UpdateIsRecommended,
        UpdateIsNotRecommended,
        None,
        Exception,
        Valid,
    }
}

/*
 * Declares an empty public class with no members or registrations.
 */
namespace Solmeren.Recognition.AmendingRegulations.Config
{
    public class AmendingRegulationsIoC
    {
    }
}

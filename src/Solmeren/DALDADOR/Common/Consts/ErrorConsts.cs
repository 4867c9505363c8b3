/*
 * Holds a Polish error message text as a shared string constant.
 */
namespace DALDADOR.Common.Consts
{
    public class ErrorConsts
    {
        public const string COUNCILLOUR_EXIST_IN_THIS_ELEMENT = "Radny już znajduje się w danym elemencie struktury organizacyjnej";
    }
}

/*
 * Carries a login and a password as strings.
 */
namespace CommonShared.Models
{
    public class UserModel
    {
        public string Login { get; set; }
        public string Password { get; set; }
    }
}

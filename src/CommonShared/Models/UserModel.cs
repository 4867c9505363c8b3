/*
 * Login credentials, with both fields marked Required for DataAnnotations validation.
 */
using System.ComponentModel.DataAnnotations;

namespace CommonShared.Models
{
    public class UserModel
    {

        [Required]
        public string Login { get; set; }

        [Required]
        public string Password { get; set; }
    }
}

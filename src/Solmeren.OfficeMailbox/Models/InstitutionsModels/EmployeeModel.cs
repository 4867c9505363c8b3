/*
 * Holds an employee's first name, last name and function as plain strings.
 */
namespace Solmeren.OfficeMailbox.Models.InstitutionsModels
{
    public class EmployeeModel
    {
        public string FirstName { get; set; }

        public string LastName { get; set; }

        public string Function { get; set; }
    }
}

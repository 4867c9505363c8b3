/*
 * Carries the metadata of one outgoing proposal request: the employee, the sending institution and
 * one or more recipients, plus number, date, city and user notes. Both constructors reject missing
 * employee, sender or recipient data by throwing a plain Exception. Both also keep Recipient equal
 * to the first entry of Recipients. Neither constructor sets Id, Number, Date or the other
 * properties, so these keep their defaults until assigned.
 */
using Solmeren.Common.Enumerations.OfficeMailbox;
using Solmeren.OfficeMailbox.Models.InstitutionsModels;
using Solmeren.OfficeMailbox.Request;
using Solmeren.OfficeMailbox.Request.Content;
using System;
using System.Collections.Generic;
namespace Solmeren.OfficeMailbox.Models
{
    public class ProposalRequestModel : IRequestBaseMetadata
    {
        public int Id { get; set; }
        public string Number { get; set; }
        public DateTime Date { get; set; }
        public EmployeeModel Employee { get; set; }
        public string RequestCity { get; set; }
        public InstitutionModel Sender { get; set; }
        public InstitutionModel Recipient { get; set; }
        public List<InstitutionModel> Recipients { get; set; }
        public string UserAdnotation { get; set; }
        public string UserFunction { get; set; }
        /// <summary>
        /// Wraps the single recipient in a new one-element list, so Recipients.Count is 1 and
        /// Recipients[0] is recipient.
        /// </summary>
        public ProposalRequestModel(EmployeeModel employee, InstitutionModel sender, InstitutionModel recipient)
        {
            if (employee == null)
            {
                throw new Exception("Nie podano danych pracownika!");
            }
            if (sender == null)
            {
                throw new Exception("Nie podano danych nadawcy!");
            }
            if (recipient == null)
            {
                throw new Exception("Nie podano danych odbiorcy!");
            }
            Employee = employee;
            Sender = sender;
            Recipient = recipient;
            Recipients = new List<InstitutionModel>();
            Recipients.Add(recipient);
        }

        /// <summary>
        /// An empty list is rejected just like null; the caller's list object itself becomes
        /// Recipients, so later changes to that list show up here.
        /// </summary>
        public ProposalRequestModel(EmployeeModel employee, InstitutionModel sender, List<InstitutionModel> recipients)
        {
            if (employee == null)
            {
                throw new Exception("Nie podano danych pracownika!");
            }
            if (sender == null)
            {
                throw new Exception("Nie podano danych nadawcy!");
            }
            if (recipients == null || recipients.Count == 0)
            {
                throw new Exception("Nie podano danych odbiorcy!");
            }
            Employee = employee;
            Sender = sender;
            Recipient = recipients[0];
            Recipients = recipients;
        }
    }
}

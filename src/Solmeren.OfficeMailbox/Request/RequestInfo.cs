/*
 * Carries the metadata of one request: its id, number and date, the employee, and the sending and
 * receiving institutions. Both constructors reject a missing employee, sender or recipient with a
 * plain Exception. Recipient is set to the first entry of Recipients; the single-recipient
 * constructor builds that list itself, and the list constructor stores the list it is given.
 */
using System;
using System.Collections.Generic;
using Solmeren.OfficeMailbox.Services.OfficeMailboxService;

namespace Solmeren.OfficeMailbox.Request
{
    public sealed class RequestInfo : IRequestBaseMetadata
    {
        /// <summary> 
        /// Internal ESP Database ID
        /// </summary>
        public int Id { get; set; }
        /// <summary> 
        /// Nr wniosku ESP
        /// </summary>
        public string Number { get; set; }
        /// <summary> 
        /// Data wniosku ESP
        /// </summary>
        public DateTime Date { get; set; }
        /// <summary> 
        /// Dane pracownika
        /// </summary>
        public User Employee { get; private set; }
        /// <summary>
        /// UserFunction, Number, Date and UserAdnotation are not set by either constructor and keep
        /// their defaults until assigned.
        /// </summary>
        public string UserFunction { get; set; }
        /// <summary> 
        /// Urząd wysyłający do EOD
        /// </summary>
        public Institution Sender { get; private set; }
        /// <summary> 
        /// Urząd odbierający z EOD
        /// </summary>
        public Institution Recipient { get; private set; }
        /// <summary>
        /// Lista odbiorców
        /// </summary>
        public List<Institution> Recipients { get; private set; }

        public RequestInfo(int id, User employee, Institution sender, Institution recipient)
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

            Id = id;
            Employee = employee;
            Sender = sender;
            Recipient = recipient;

            Recipients = new List<Institution>();
            // A single recipient becomes a one-element Recipients list.
            Recipients.Add(recipient);
        }

        public RequestInfo(int id, User employee, Institution sender, List<Institution> recipients)
        {
            if (employee == null)
            {
                throw new Exception("Nie podano danych pracownika!");
            }

            if (sender == null)
            {
                throw new Exception("Nie podano danych nadawcy!");
            }

            // A null or empty list is rejected, which guarantees that recipients[0] exists below.
            if (recipients == null || recipients.Count == 0)
            {
                throw new Exception("Nie podano danych odbiorcy!");
            }

            Id = id;
            Employee = employee;
            Sender = sender;
            Recipient = recipients[0];
            // The caller's list is stored by reference, so later changes the caller makes to it
            // show up in Recipients.
            Recipients = recipients;
        }

        public string UserAdnotation { get; set; }
    }
}

/*
 * Records one user's session by user name, computer, login time and last ping. The raw dates are
 * serialized to JSON but hidden from data-bound display. The formatted time strings are shown with
 * Polish captions but skipped by JSON.
 */
using System;
using System.ComponentModel;
using Newtonsoft.Json;

namespace Legislator.Server.Common.Model
{
    public class UsedServerLicense
    {
        [DisplayName("Nazwa użytkownika")]
        public string UserName { get; set; }
        [DisplayName("Nazwa komputera")]
        public string ComputerName { get; set; }
        [Browsable(false)]
        public DateTime LoginDate { get; set; }
        [Browsable(false)]
        public DateTime PingDate { get; set; }
        [JsonIgnore]
        [DisplayName("Czas ostatniej aktywności")]
        public string PingTime { get { return PingDate.ToString("HH:mm"); } }
        [JsonIgnore]
        [DisplayName("Czas logowania")]
        public string LoginTime { get { return LoginDate.ToString("HH:mm"); } }
    }
}

/*
 * Exercises the CRM client controllers and their WinForms forms against the shared StandInServers
 * fixture, whose Crm member also posts staff answers into tickets. One test sends a ticket with a
 * log file and recovers the ticket number from the last word of the reply text. That number then
 * drives the ticket list, the fixture's answer, the unread list, the attachment download, marking
 * as read and the user's reply, in that order. The other tests cover refused input, navigating the
 * FAQ form, opening an unread answer from the ticket list form, and a refused licence key.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Solmeren.Common.Crm;
using Solmeren.Crm.Client;
using Solmeren.Crm.Client.UI.WinForms;
using Xunit;

namespace Solmeren.OfficeMailbox.Tests
{
    /// <summary>
    /// xUnit runs every class in the "servers" collection one test at a time and hands them the
    /// same StandInServers instance, so state left by one test is visible to the next.
    /// </summary>
    [Collection("servers")]
    public class CrmTests
    {
        private readonly StandInServers servers;

        public CrmTests(StandInServers servers)
        {
            this.servers = servers;
        }

        /// <summary>
        /// Builds a ticket that passes validation; a test that needs a refusal changes a single
        /// field afterwards.
        /// </summary>
        private static Notification Ticket(string title) => new Notification
        {
            notificationType = "Zgłoszenie innego problemu",
            notificationTitle = title,
            notificationContent = "Nie mogę wysłać wniosku.",
            notificationContactPerson = "Jan Kowalski",
            notificationEmail = "jan.kowalski@dobrzen.pl",
            notificationClientTaxNumber = "9910305678"
        };

        [Fact]
        public void SendsTicketListsItsCorrespondenceAndReplies()
        {
            // A GUID-based name keeps runs from colliding; the ".log" extension is what the last
            // assertion expects on the ticket's own attachment.
            string log = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".log");
            File.WriteAllText(log, "błąd wysyłki");
            string answer = new NotificationController().SendNotification(Ticket("Wysyłka wniosku"), log);
            // The number is everything after the last space, so for "...Numer zgłoszenia: ZGL/..."
            // it is the part starting with "ZGL/".
            string number = answer.Substring(answer.LastIndexOf(' ') + 1);
            Assert.StartsWith("Zgłoszenie zostało zapisane. Numer zgłoszenia: ZGL/", answer);

            // Single throws if the number is missing or listed twice, so this also checks that it
            // is unique.
            NotificationRegistered ticket = new NotificationController().GetNotificationsList("jan.kowalski@dobrzen.pl").Single(n => n.notificationNumber == number);
            Assert.Equal("Wysyłka wniosku", ticket.notificationTitle);
            // The fixture's answer can only refer to the number once the ticket exists, which is
            // why it comes after SendNotification.
            servers.Crm.Answer(number, "Odp: Wysyłka wniosku", "Proszę przesłać zrzut ekranu.", "instrukcja.txt", new byte[] { 65, 66 });

            var letters = new CorespondenceController();
            // The unread entry must hold exactly one correspondence, the staff answer, and its id
            // is used for lookup and for marking as read.
            int unread = letters.GetUnreaded("jan.kowalski@dobrzen.pl", "9910305678").Single(u => u.notificationNumber == number).notificationCorespondence.Single().corespondenceId;
            CorespondenceRegistered staff = letters.GetCorespondencesList(number).Single(c => c.Id == unread);
            Assert.Equal("Przychodząca", staff.TypeText);
            // DownloadAttachment yields a file path, and that file's text must match the two bytes
            // passed to Answer.
            Assert.Equal("AB", File.ReadAllText(letters.DownloadAttachment(staff.Attachments.Single())));
            letters.SetAsReaded("jan.kowalski@dobrzen.pl", unread);
            // After SetAsReaded the ticket must no longer appear among this user's unread entries.
            Assert.DoesNotContain(letters.GetUnreaded("jan.kowalski@dobrzen.pl", "9910305678"), u => u.notificationNumber == number);

            string reply = letters.SendCorespondence(new Corespondence { notificationNumber = number, corespondenceSubject = "Zrzut", corespondenceContent = "W załączniku.", corespondenceUserEmail = "jan.kowalski@dobrzen.pl" });
            Assert.StartsWith("Korespondencja została zapisana.", reply);
            // The expected order is the ticket itself, then the staff answer, then the user's
            // reply.
            Assert.Equal(new[] { "Wysyłka wniosku", "Odp: Wysyłka wniosku", "Zrzut" }, letters.GetCorespondencesList(number).Select(c => c.Subject));
            // The first correspondence is the ticket, and it carries the log file passed to
            // SendNotification.
            Assert.Equal("log", letters.GetCorespondencesList(number).First().Attachments.Single().Extension);
        }

        [Fact]
        public void TicketOrReplyWithoutRequiredFieldsIsRefused()
        {
            Notification ticket = Ticket("Bez adresu");
            ticket.notificationEmail = "jan.kowalski";
            // Assert.Throws requires the exact type Exception, so a subclass would fail the test;
            // an address without a domain is refused.
            Assert.Equal("Niepoprawny adres e-mail!", Assert.Throws<Exception>(() => new NotificationController().SendNotification(ticket)).Message);

            var letter = new Corespondence { notificationNumber = "ZGL/0/2000", corespondenceSubject = "Temat", corespondenceContent = "Treść" };
            // Replying to an unknown ticket does not throw; it returns text whose correspondence
            // number is empty.
            Assert.Equal("Nie znaleziono zgłoszenia ZGL/0/2000. Numer korespondencji: ", new CorespondenceController().SendCorespondence(letter));
            // Listing correspondence of the same unknown ticket throws instead of returning an
            // empty list.
            Assert.Equal("Nie znaleziono zgłoszenia ZGL/0/2000.", Assert.Throws<Exception>(() => new CorespondenceController().GetCorespondencesList("ZGL/0/2000")).Message);
        }

        [Fact]
        public void ReadsFaqOfTheProgramsProducts()
        {
            using (var main = new Form { Name = "MainForm", IsMdiContainer = true })
            {
                main.Show();
                Form faq = new FaqFormController().GetFaqForm(true, "Legislator");
                var products = (ListBox)faq.Controls.Find("lstProducts", true).Single();
                Assert.Equal(new[] { "Legislator", "Legislator Magic" }, products.Items.Cast<FaqProductResponse>().Select(p => p.ProductName));
                // Selections go product, then group, then item, and the assertions read the first
                // item and its answer.
                products.SelectedIndex = 0;
                ((ListBox)faq.Controls.Find("lstGroups", true).Single()).SelectedIndex = 0;
                var items = (ListBox)faq.Controls.Find("lstItems", true).Single();
                items.SelectedIndex = 0;

                Assert.Equal("Jak podpisać wniosek?", items.GetItemText(items.SelectedItem));
                Assert.Equal("Wybierz certyfikat i naciśnij Podpisz.", faq.Controls.Find("txtAnswer", true).Single().Text);
                // A second request returns the same instance, so an open FAQ form is reused rather
                // than created anew.
                Assert.Same(faq, new FaqFormController().GetFaqForm(true, "Legislator"));
            }
        }

        [Fact]
        public void StaffAnswerOpensFromTheTicketListAndIsMarkedRead()
        {
            const string email = "anna.nowak@dobrzen.pl", taxId = "9910305678";
            using (var main = new Form { Name = "MainForm", IsMdiContainer = true })
            {
                main.Show();
                Form list = new NotificationFormController().GetNotificationsListForm(email, taxId, null);
                // DoEvents processes pending window messages before the grid is read.
                Application.DoEvents();
                // the ticket of the CRM's data file, its staff answer unread
                var letters = (DataGridView)list.Controls.Find("gridCorespondences", true).Single();
                // The row is found through its bound item, and Single demands exactly one row with
                // that subject.
                DataGridViewRow answer = letters.Rows.Cast<DataGridViewRow>().Single(r => ((CorespondenceRegistered)r.DataBoundItem).Subject == "Odp: Podpis wniosku");
                Assert.NotEmpty(new CorespondenceController().GetUnreaded(email, taxId));
                string shown = null;
                // The double click shows a modal dialog that blocks the call, but this timer still
                // ticks inside the dialog's message loop. Every 100 ms it records the first
                // visible modal form's title and closes it, which lets the call return.
                var timer = new Timer { Interval = 100 };
                timer.Tick += (s, e) =>
                {
                    Form letter = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal && f.Visible);
                    if (letter == null) return;
                    shown = letter.Text;
                    letter.Close();
                };
                timer.Start();
                // a double click on the letter opens it
                letters.CurrentCell = answer.Cells[0];
                // OnCellDoubleClick is protected, so it is invoked through reflection to raise the
                // event a user's double click would. CurrentCell points at the answer row first.
                typeof(DataGridView).GetMethod("OnCellDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(letters, new object[] { new DataGridViewCellEventArgs(0, answer.Index) });
                // Stopping the timer here keeps it from closing forms opened later.
                timer.Stop();

                Assert.Equal("Szczegóły korespondencji", shown);
                // Opening the answer is what empties this address's unread list.
                Assert.Empty(new CorespondenceController().GetUnreaded(email, taxId));
            }
        }

        [Fact]
        public void LicenceKeyCheckIsRefused()
        {
            var result = new KeyController().CheckLicenseKey("ABCD-EFGH");

            Assert.False(result.IsLicenceValid);
            Assert.Equal("Klucz licencyjny nie został potwierdzony.", result.Message);
        }
    }
}

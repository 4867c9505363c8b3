/*
 * Gathers the header data of a request. The recipient and sender institutions, the issue id and
 * the employee are fetched from the master, combined into a RequestInfo and shown in the view for
 * editing. Setup runs through the master's AsyncPrecess when SetupInfoControl fires, and the
 * AsyncProcessCompleted event for GetInfo fills the view once the object exists. Reading the
 * RequestInfo property copies the view's current values back into that object.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Xml.Linq;
using Solmeren.Common;
using Solmeren.Common.Interfeces;
using Solmeren.Common.Logger;
using Solmeren.Core.UI;
using Solmeren.OfficeMailbox.Forms.Presentation.Views;
using Solmeren.OfficeMailbox.Forms.Presentation.Views.Controls;
using Solmeren.OfficeMailbox.Request;
using Solmeren.OfficeMailbox.Services;
using Solmeren.OfficeMailbox.Services.OfficeMailboxService;
using EventArgs = System.EventArgs;
using OfficeMailboxService = Solmeren.OfficeMailbox.Services.OfficeMailboxService;

namespace Solmeren.OfficeMailbox.Forms.Presentation.Controls
{
    public class RequestInfoControlPresenter : BaseControlPresenter<IRequestInfoControlView, IMasterPresenter>
    {
        /// <summary>
        /// Static, so every instance shares it; Setup clears it before adding its own three tasks.
        /// </summary>
        public static List<Task> TaskList = new List<Task>();

        public WizardTypes RequestType
        {
            get
            {
                // Falls back to Zipx when no master is attached.
                if (Master.IsNotNull())
                {
                    return Master.RequestType;
                }
                else return WizardTypes.Zipx;
            }
        }

        public RequestInfo RequestInfo
        {
            get
            {
                // Copies the view's fields into the cached object before returning it, so callers
                // get the user's latest edits.
                SetProperties();
                return requestInfo;
            }
        }

        private RequestInfo requestInfo;
        private User employee;
        private Institution recipient;
        private Institution sender;
        private int? issueId;
        private bool isInitialized;

        public RequestInfoControlPresenter(IRequestInfoControlView view, IMasterPresenter master)
            : base(view, master)
        {
            if (Master.IsNotNull())
            {
                Master.SetupInfoControl += Master_SetupInfoControl;
                Master.AsyncProcessCompleted += Master_AsyncProcessCompleted;
            }
        }

        private void SetView()
        {
            View.Number = requestInfo.Number;
            View.Date = requestInfo.Date;

            // With the legislator config present, names and position come from its EditorSettings
            // element, and each missing child becomes an empty string. If that element is absent
            // the fields are left as they were. Only without the config are the employee's names
            // used and the position cleared.
            var config = Solmeren.Common.Utils.GetLegislatorConfig();
            if (config != null)
            {
                var editorSettings = config.Descendants()
                    .Where(xe => xe.Name.LocalName == "EditorSettings")
                    .FirstOrDefault();

                if (editorSettings != null)
                {
                    View.LastName = (string)editorSettings.Element("RequestSurname") ?? string.Empty;
                    View.FirstName = (string)editorSettings.Element("RequestFirstName") ?? string.Empty;
                    View.Position = (string)editorSettings.Element("RequestFunction") ?? string.Empty;
                }
            }
            else
            {
                View.LastName = requestInfo.Employee.LastName;
                View.FirstName = requestInfo.Employee.FirstName;
                View.Position = string.Empty;
            }
            View.SetSender(requestInfo.Sender);
            View.SetRecipient(requestInfo.Recipient);
        }

        private void SetProperties()
        {
            requestInfo.Number = View.Number;
            requestInfo.Date = View.Date;
            requestInfo.Employee.LastName = View.LastName;
            requestInfo.Employee.FirstName = View.FirstName;
            requestInfo.Employee.Roles = new OfficeMailboxService.Role[1];
            requestInfo.UserFunction = View.Position;
        }

        /// <summary>
        /// Returns the cached recipient or asks the master for it. An exception is swallowed and
        /// leaves the field null, so the next call tries again. GetEmployee, GetSender and
        /// GetIssueId follow the same pattern.
        /// </summary>
        private Institution GetRecipient()
        {
            if (recipient == null)
            {
                try
                {
                    recipient = Master.GetRecipient();
                }
                catch
                {

                }
            }
            return recipient;
        }

        private User GetEmployee()
        {
            if (employee == null)
            {
                try
                {
                    employee = Master.GetEmployee();
                }
                catch
                {

                }
            }
            return employee;
        }

        private Institution GetSender()
        {
            if (sender == null)
            {
                try
                {
                    sender = Master.GetSender();
                }
                catch
                {

                }
            }
            return sender;
        }

        private int? GetIssueId()
        {
            if (!issueId.HasValue)
            {
                try
                {
                    issueId = Master.GetIssueId();
                }
                catch
                {

                }
            }
            return issueId;
        }

        /// <summary>
        /// Position and number must be non-blank after trimming and the date must be set. Recipient
        /// and sender go through the caching getters, so validation may call the master while they
        /// are still missing.
        /// </summary>
        protected override bool IsValid()
        {
            return
                !string.IsNullOrEmpty(View.Position.Trim()) &&
                !string.IsNullOrEmpty(View.Number.Trim()) &&
                View.Date != DateTime.MinValue &&
                GetRecipient() != null &&
                GetSender() != null;
        }

        private void Setup()
        {
            // Runs only until a RequestInfo has been built; after that, further setup calls do
            // nothing.
            if (requestInfo == null)
            {


                try
                {
                    var watch = new System.Diagnostics.Stopwatch();
                    watch.Start();
                    TaskList.Clear();

                    // The three lookups run in parallel and WaitAll blocks until all finish.
                    // Because the getters swallow errors, the tasks complete normally and failures
                    // show up as the null fields checked below.
                    Task task = new Task(() =>
                    {
                        recipient = GetRecipient();
                    });
                    TaskList.Add(task);

                    Task task2 = new Task(() =>
                    {
                        sender = GetSender();
                    });
                    TaskList.Add(task2);

                    Task task3 = new Task(() =>
                    {
                        issueId = GetIssueId();
                    });
                    TaskList.Add(task3);

                    foreach (var tasks in TaskList)
                    {
                        tasks.Start();
                    }

                    Task.WaitAll(TaskList.ToArray());

                    // Get the elapsed time as a TimeSpan value.
                    watch.Stop();
                    var ts = watch.Elapsed;

                    // Format and display the TimeSpan value.
                    string elapsedTime = String.Format("{0:00}:{1:00}:{2:00}.{3:00}",
                        ts.Hours, ts.Minutes, ts.Seconds,
                        ts.Milliseconds / 10);
                    System.Console.WriteLine("RunTime " + elapsedTime);

                    // Each missing value raises an exception that the catch below logs and shows,
                    // leaving requestInfo null. The employee is fetched synchronously here, after
                    // the parallel lookups.
                    if (recipient == null)
                    {
                        throw new Exception("Błąd pobrania danych instytucji odbiorczej!");
                    }

                    if (sender == null)
                    {
                        throw new Exception("Błąd pobrania danych instytucji nadawczej!");
                    }

                    if (!issueId.HasValue)
                    {
                        throw new Exception("Błąd pobrania numeru wniosku na MINERO!");
                    }

                    if (GetEmployee() == null)
                    {
                        throw new Exception("Błąd pobrania danych pracownika!");
                    }
                }
                catch (Exception ex)
                {
                    SolmerenLogger.Log(ErrorLevels.Error, ex);
                    View.ShowErrorMessage(ex.Message);
                    return;
                }

                // All four getters return cached values at this point, so the master is not called
                // again.
                requestInfo = new RequestInfo(issueId.Value, GetEmployee(), GetSender(), GetRecipient());
                requestInfo.Date = DateTime.Now;
                // Starting values for the view; SetProperties overwrites both with whatever the
                // user enters.
                requestInfo.Number = "1234";
            }
        }

        private void Master_SetupInfoControl(object sender, System.EventArgs e)
        {
            if (!isInitialized)
            {
                // isInitialized becomes true only when Setup built the object, so a failed load is
                // tried again on the next setup event.
                AsyncProcessDelegate process = () =>
                {
                    Setup();
                    isInitialized = requestInfo != null;
                };
                Master.AsyncPrecess(process, AsyncSources.GetInfo);
            }
        }

        private void Master_AsyncProcessCompleted(object sender, EventArgs<AsyncSources> e)
        {
            // Completions from other async sources, and a GetInfo run that failed, leave the view
            // untouched.
            if (e.Entity == AsyncSources.GetInfo && requestInfo != null)
            {
                SetView();
                ValidateInput();
            }
        }
    }

}

using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace Legislator.UI.Tests
{
    /// <summary>
    /// The user of the request wizard's tests: this test assembly run as a program (Mono's mailbox client reads the
    /// endpoint from the started program's configuration file), which starts the editor through its own Main with the
    /// first argument and then does the steps of the others as they become possible: "click:caption" presses a button,
    /// "type:text" fills the first empty text box, "login:user|password" signs in to the mailbox, "file:path" chooses a
    /// file in the open-file or save-file dialog, "see:text" waits for a
    /// message with the text. Message boxes are printed ("Dialog: title: text") and closed; the host ends when the steps
    /// are done or after four minutes (a busy machine starts the editor slowly).
    /// </summary>
    public static class RequestWizardHost
    {
        private static IEnumerable<T> All<T>(Control root) where T : Control =>
            root.Controls.Cast<Control>().SelectMany(c => (c is T t ? new[] { t } : new T[0]).Concat(All<T>(c)));

        private static string seen = string.Empty;
        private static bool pending;
        private static readonly Dictionary<Form, DateTime> opened = new Dictionary<Form, DateTime>();

        /// <summary>What doing the step on the form takes, or null while the form does not offer it.</summary>
        private static Action Find(Form form, string step)
        {
            string verb = step.Split(':')[0], value = step.Substring(verb.Length + 1);
            var edits = All<TextBox>(form).Where(t => t.Visible && t.Enabled).ToList();
            var button = All<Button>(form).FirstOrDefault(b => b.Visible && b.Enabled && b.Text.Replace("&", string.Empty).StartsWith(verb == "login" ? "Zaloguj" : value));
            if (verb == "login" && form.Text.StartsWith("Logowanie"))
                return () => { edits[0].Text = value.Split('|')[0]; edits[1].Text = value.Split('|')[1]; button.PerformClick(); };
            if (verb == "type" && edits.Any(t => t.Text.Length == 0))
                return () => edits.First(t => t.Text.Length == 0).Text = value;
            if (verb == "file" && (form.Text == "Open" || form.Text == "Save As"))
                return () => { All<ComboBox>(form).First(c => c.DropDownStyle != ComboBoxStyle.DropDownList).Text = value; Find(form, form.Text == "Open" ? "click:Open" : "click:Save")(); };
            if (verb == "see" && seen.Contains(value))
                return () => { };
            return verb == "click" && button != null ? button.PerformClick : (Action)null;
        }

        [STAThread]
        public static int Main(string[] args)
        {
            // The mailbox client is called on the window's thread and waits there for its answer; on a busy machine Mono's
            // web stack hands the reading of that answer to the window's synchronization context, which then never runs
            // it. Without one installed it runs on the thread pool.
            WindowsFormsSynchronizationContext.AutoInstall = false;
            var steps = new Queue<string>(args.Skip(1));
            var timer = new Timer { Interval = 300 };
            DateTime end = DateTime.Now.AddMinutes(4);
            // A step runs after the tick (Mono's timer does not tick while its handler runs), so the ticks go on in the
            // modal windows that it opens.
            timer.Tick += (s, e) =>
            {
                var forms = Application.OpenForms.Cast<Form>().Where(f => f.Visible).Reverse().ToList();
                var message = forms.FirstOrDefault(f => f.GetType().Name == "MessageBoxForm" && f.DialogResult == DialogResult.None);
                // The step is looked for in the window opened last, once the step before it has begun and the user has
                // read the window for a second.
                forms.Where(f => !opened.ContainsKey(f)).ToList().ForEach(f => opened[f] = DateTime.Now);
                var form = steps.Count > 0 && !pending ? forms.Take(1).FirstOrDefault(f => DateTime.Now > opened[f].AddSeconds(1) && Find(f, steps.Peek()) != null) : null;
                if (message != null)
                {
                    string text = message.Text + ": " + message.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(message);
                    Console.WriteLine("Dialog: " + text);
                    seen += text + "\n";
                    message.DialogResult = DialogResult.OK;
                }
                else if (form != null)
                {
                    Action action = Find(form, steps.Peek());
                    pending = true;
                    form.BeginInvoke((Action)(() => { pending = false; action(); }));
                    Console.WriteLine("Step: " + steps.Dequeue());
                }
                if (steps.Count == 0 || DateTime.Now > end)
                {
                    Environment.Exit(0);
                }
            };
            timer.Start();
            return VELVENEX.UI.Program.Main(new[] { args[0] });
        }
    }
}

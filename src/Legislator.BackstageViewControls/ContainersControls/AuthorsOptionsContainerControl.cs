/*
 * Lists the legislative bodies from the configuration in a ListBox and lets the user add, edit,
 * remove and make one default through dialog controllers. Each of these changes is first applied
 * to the configuration and the list is reloaded; only then is the mailbox helper told, inside
 * RunMailbox. A mailbox failure is therefore shown to the user while the local change stays. The
 * list is filled through a loader registered with the base, so it is refilled on every LoadData
 * like the other editors.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Legislator.Configuration.Controllers;
using Legislator.Configuration.Models;
using Legislator.Forms.Controllers;

namespace Legislator.BackstageViewControls.ContainersControls
{
    /// <summary>
    /// "Organy wydające": the legislative bodies of the institution, with the types of acts each
    /// issues; added, changed and removed bodies are passed to the official mailbox too, and the
    /// mailbox's list can be taken over.
    /// </summary>
    public class AuthorsOptionsContainerControl : OptionsListContainerControlBase, IAuthorsOptionsContainerControl
    {
        /// <summary>
        /// IntegralHeight is off so the box keeps exactly the given height instead of snapping to
        /// whole rows.
        /// </summary>
        private readonly ListBox list = new ListBox { Width = 500, Height = 220, IntegralHeight = false };

        public AuthorsOptionsContainerControl(IConfigFileControllerSingleton configFileController, IMessageBoxControllerSingleton messageBoxController,
                                              ILegislativeBodyDialogFormControllerSingleton dialogController,
                                              IOfficeMailboxHelperControllerSingleton officeMailboxHelper,
                                              ILegalActTypesDialogFormControllerSingleton legalActTypesController)
        {
            ConfigFileController = configFileController;
            MessageBoxController = messageBoxController;
            DialogController = dialogController;
            OfficeMailboxHelper = officeMailboxHelper;
            LegalActTypesController = legalActTypesController;

            AddHeader("Organy wydające akty");
            AddControl(list);
            // Registered as a loader, so the base's LoadData refills the list together with any
            // other editors.
            AddLoader(LoadBodies);
            list.DoubleClick += (sender, e) => EditBody();

            AddButton("Dodaj…", () =>
            {
                // A null result leaves the configuration and the mailbox untouched.
                var body = DialogController.Add();
                if (body.IsNotNull())
                {
                    Bodies.Add(body);
                    LoadBodies();
                    RunMailbox(() => OfficeMailboxHelper.AddLegislativeBodyInOfficeMailbox(body));
                }
            });
            AddButton("Zmień…", EditBody);
            AddButton("Rodzaje aktów…", () =>
            {
                // LegalActTypesController.Edit works on the selected body itself; the reload
                // refreshes the types shown after the name.
                if (Selected.IsNotNull())
                {
                    LegalActTypesController.Edit(Selected);
                    LoadBodies();
                }
            });
            AddButton("Ustaw jako domyślny", () =>
            {
                var selected = Selected;
                if (selected.IsNotNull())
                {
                    // Clears IsDefault on every other body, so at most the selected one stays
                    // default, as compared with ==.
                    Bodies.ForEach(x => x.IsDefault = x == selected);
                    LoadBodies();
                }
            });
            AddButton("Usuń", () =>
            {
                var selected = Selected;
                // The question is asked only when something is selected; any answer other than Yes
                // leaves everything as it is.
                if (selected.IsNotNull() && MessageBoxController.ShowQuestion($"Czy usunąć organ \"{selected.NameNominative}\"?") == DialogResult.Yes)
                {
                    Bodies.Remove(selected);
                    LoadBodies();
                    // selected was captured before the removal, so the helper gets the removed
                    // object.
                    RunMailbox(() => OfficeMailboxHelper.RemoveLegislativeBodyInOfficeMailbox(selected));
                }
            });
            AddButton("Pobierz organy z UPE", () => RunMailbox(() =>
            {
                // The list is reloaded only when the download reports success; an exception goes
                // to RunMailbox.
                if (OfficeMailboxHelper.DownloadLegislativeBodies(false))
                {
                    LoadBodies();
                }
            }));
        }

        public IConfigFileControllerSingleton ConfigFileController { get; }
        public IMessageBoxControllerSingleton MessageBoxController { get; }
        public ILegislativeBodyDialogFormControllerSingleton DialogController { get; }
        public IOfficeMailboxHelperControllerSingleton OfficeMailboxHelper { get; }
        public ILegalActTypesDialogFormControllerSingleton LegalActTypesController { get; }

        private LegislativeBodiesData Bodies => ConfigFileController.ConfigFile.LegislativeBodies;

        /// <summary>
        /// Null when nothing is selected, which every button checks before acting.
        /// </summary>
        private LegislativeBodyData Selected => (list.SelectedItem as BodyItem)?.Body;

        private void EditBody()
        {
            var selected = Selected;
            if (selected.IsNotNull())
            {
                // The clone keeps the values from before the dialog, so the mailbox receives both
                // the old and the new state even if Edit changes the object it was given.
                var old = (LegislativeBodyData)selected.Clone();
                var edited = DialogController.Edit(selected);
                // Put at the same index; if Edit returns a different object, LoadBodies no longer
                // finds the old selection and the list ends with nothing selected.
                Bodies[Bodies.IndexOf(selected)] = edited;
                LoadBodies();
                RunMailbox(() => OfficeMailboxHelper.EditLegislativeBodyInOfficeMailbox(old, edited));
            }
        }

        private void LoadBodies()
        {
            // Taken before Clear, which empties the selection; it is restored by reference after
            // refilling.
            var selected = Selected;
            list.Items.Clear();
            foreach (var body in Bodies)
            {
                list.Items.Add(new BodyItem(body));
            }
            list.SelectedItem = list.Items.Cast<BodyItem>().FirstOrDefault(x => x.Body == selected);
        }

        /// <summary>
        /// Catches every exception and shows it, so a mailbox error never undoes the configuration
        /// change made before it.
        /// </summary>
        private void RunMailbox(Action action)
        {
            try
            {
                action();
            }
            catch (Exception ex)
            {
                MessageBoxController.ShowException(ex);
            }
        }

        private class BodyItem
        {
            public BodyItem(LegislativeBodyData body) { Body = body; }
            public LegislativeBodyData Body { get; }
            /// <summary>
            /// For example, a default body named "Rada" with types "uchwała" is shown as "Rada
            /// (domyślny) - uchwała".
            /// </summary>
            public override string ToString() => Body.NameNominative + (Body.IsDefault ? " (domyślny)" : string.Empty)
                                                 + (Body.LegalActTypesText.IsNotNullOrEmpty() ? " - " + Body.LegalActTypesText : string.Empty);
        }
    }
}

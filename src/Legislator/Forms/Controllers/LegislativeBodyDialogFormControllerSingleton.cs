using System;
using System.Windows.Forms;
using Legislator.Configuration.Models;

namespace Legislator.Forms.Controllers
{
    /// <summary>
    /// <see cref="ILegislativeBodyDialogFormControllerSingleton"/>: a legislative body edited in a dialog.
    /// </summary>
    public class LegislativeBodyDialogFormControllerSingleton : ILegislativeBodyDialogFormControllerSingleton
    {
        public IMessageBoxControllerSingleton MessageBoxController { get; }

        public LegislativeBodyDialogFormControllerSingleton(IMessageBoxControllerSingleton messageBoxController)
        {
            MessageBoxController = messageBoxController;
        }

        /// <summary>
        /// The body with what was typed; on Cancel, or when the name is left empty, the body as it was.
        /// </summary>
        public LegislativeBodyData Edit(LegislativeBodyData legislativeBodyData) => Show(legislativeBodyData) ?? legislativeBodyData;

        /// <summary>
        /// A new body, or null when the dialog is cancelled or the name left empty.
        /// </summary>
        public LegislativeBodyData Add() => Show(new LegislativeBodyData().Default);

        private LegislativeBodyData Show(LegislativeBodyData data)
        {
            using (var form = new LegislativeBodyDialogForm(data))
            {
                while (form.ShowDialog() == DialogResult.OK)
                {
                    if (form.NameNominative.IsNotNullOrEmpty())
                    {
                        return form.ApplyTo(data);
                    }
                    MessageBoxController.ShowWarning("Nie wprowadzono nazwy organu!");
                }
            }
            return null;
        }

        public void Dispose()
        {
        }
    }
}

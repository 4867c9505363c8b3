/*
 * A concrete editor that fixes the tracked-change author to the operating-system user and the
 * author color to red. Marking text therefore never consults the configured user name or author
 * colors.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Solmeren.Common.Interfeces;
using Solmeren.Zipx.Package.Properties;
using DevExpress.Office.Model;
using DevExpress.Utils.Commands;
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.API.Native;
using DevExpress.XtraRichEdit.API.Native.Implementation;
using DevExpress.XtraRichEdit.Commands;
using DevExpress.XtraRichEdit.Model;
using DevExpress.XtraRichEdit.Services;
using Legislator.Configuration.Controllers;
using Legislator.Configuration.Models;
using Legislator.DependencyInjection;
using Legislator.Editor.Services;
using Legislator.Editor.Services.Model;
using Legislator.Editor.Services.Visitors;
using Legislator.Forms.Controllers;

namespace Legislator.Editor
{
    internal class SimpleLegislatorEditor : LegislatorEditor
    {
        public SimpleLegislatorEditor(IZipxConfiguration zipxConf)
            : base(zipxConf)
        {
        }

        /// <summary>
        /// Replaces the cached base lookup, so the configured tracking-changes user name is never
        /// used here.
        /// </summary>
        public override string UserName => Environment.UserName;

        /// <summary>
        /// Always red, so marking cannot throw for a missing color and ZipxConf is not read for
        /// colors.
        /// </summary>
        public override Color GetUserColor()
        {
            return Color.Red;
        }
    }
}

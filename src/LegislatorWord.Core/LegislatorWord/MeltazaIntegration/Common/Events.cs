/*
 * Declares the handler delegates and argument types that pass legal-basis data between components.
 * Recognition requests carry raw text, rebuild requests carry a legal basis object, and add
 * requests carry a find-dialog result.
 */
using VELVENEX.Meltaza;
using Solmeren.Common.Enumerations;
using Solmeren.Zipx.Package.Properties.RelationsElements;
using System;
using Solmeren.Recognition.LegalBasis.LegalBasis;
using CommonShared.Enumerations;

namespace LegislatorWord.MeltazaIntegration.Common {

    /// <summary>
    /// Unlike the other two handlers, this one receives the dialog result itself rather than an
    /// EventArgs subclass.
    /// </summary>
    public delegate void AddLegalBasisHandler(object sender, LegalBasisFindDialogFormResult e);
    public delegate void RebuildLegalBasisHandler(object sender, RebuildLegalBasisEventArgs e);
    public delegate void RecognizeLegalBasisHandler(object sender, RecognizeLegalBasisEventArgs e);

    public class RecognizeLegalBasisEventArgs : EventArgs {
        public string Text { get; set; }
    }

    public class RebuildLegalBasisEventArgs : EventArgs
    {
        public RebuildLegalBasisEventArgs(SolmerenLegalBasis e) {
            this.LegalBasis = e;
        }
        public SolmerenLegalBasis LegalBasis { get; private set; }
        public string Text
        {
            get
            {
                // A null LegalBasis from the constructor gives an empty string instead of
                // throwing.
                if (this.LegalBasis.IsNotNull()) return this.LegalBasis.DefaultLegalBasisText;
                return string.Empty;
            }
        }
    }
    public class LegalBasisEventArgs : EventArgs {
        public LegalBasisEventArgs(ILegalBasisAct e) {
            this.LegalBasis = e;
        }
        public ILegalBasisAct LegalBasis { get; private set; }
    }


}

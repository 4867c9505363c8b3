/*
 * A serializable bag of layout settings for signature blocks. It covers the wording for authority,
 * substitution, agreement, approval and countersignature, along with emphasis flags, indents and
 * spacing, dot count, and legislative body display options. Every member is an auto-property with
 * no logic or validation. Most start at their type's default.
 */
using System;
using CommonShared.Enumerations;

namespace Solmeren.Zipx.Package.Properties.Formatting
{
    [Serializable]
    public sealed class SignatureElementFormatting
    {
        public string UnderTheAuthorityOf { get; set; }

        public string InsteadOf { get; set; }

        public SignatureVisualType VisualType { get; set; }

        public bool SignatureFunctionBottom { get; set; }

        public bool SignatureFunctionBold { get; set; }

        public bool UnderTheAuthorityOfIsBold { get; set; }

        /// <summary>
        /// Indents and spacings are plain doubles, and no unit or range is checked here.
        /// </summary>
        public double LeftIndent { get; set; }

        public double RightIndent { get; set; }

        public double SpaceBefore { get; set; }

        public double SpaceAfter { get; set; }

        public int DotCount { get; set; }

        public bool KeepWithNext { get; set; }

        public bool FirstnameInitialsOnly { get; set; }

        public bool LegislativeBodyFunctionIsBold { get; set; }

        public string InAgreementText { get; set; }

        public bool InAgreementIsBold { get; set; }

        public bool InAgreementIsItalic { get; set; }

        public string ProofOfApprovalText { get; set; }

        public bool ProofOfApprovalIsBold { get; set; }

        public bool ProofOfApprovalIsItalic { get; set; }

        public bool CounterSignatureIsBold { get; set; }

        /// <summary>
        /// A new instance starts with "Kontrasygnata" as the text, in italics but not bold.
        /// </summary>
        public string CounterSignatureText { get; set; } = "Kontrasygnata";

        public bool CounterSignatureIsItalic { get; set; } = true;

        public bool ShowLegislativeBodyFunctions { get; set; }

        /// <summary>
        /// Held as a bare int, so the meaning of each value lies with the code that reads it.
        /// </summary>
        public int LegislativeBodyOrientation { get; set; }

        public bool LegislativeBodyItemIsItalic { get; set; }

        public bool LegislativeBodyItemIsBold { get; set; }

        public double LegislativeBodyItemSpaceBefore { get; set; }

        public double LegislativeBodyItemSpaceAfter { get; set; }

        public bool LegislativeBodyItemCenterAlign { get; set; }

        public bool FirstAndSurnameIsNotBold { get; set; }

        public bool FirstAndSurnameIsItalic { get; set; }

        public bool HideSignatures { get; set; }

        /// <summary>
        /// Unlike the other flags, this one starts true.
        /// </summary>
        public bool AddComaSeparatorInSimpleSignature { get; set; } = true;
        public bool InsteadOfUnderFunction { get; set; }
    }
}

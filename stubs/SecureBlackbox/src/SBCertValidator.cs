// Stand-in for the SecureBlackbox unit SBCertValidator: builds a certificate's chain from the storage it is
// given and the system stores, up to a certificate in a trusted root store, checking each signature, the
// validity periods and, when asked, the known CRLs. OCSP is not asked (the code turns it off).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using SBCRLStorage;
using SBCustomCertStorage;
using SBWinCertStorage;
using SBX509;

namespace SBCertValidator
{
    public enum TSBCertificateValidity { cvOk, cvSelfSigned, cvInvalid }

    /// <summary>The reasons a validation gives, as flags in its reason value.</summary>
    internal static class TSBCertificateValidityReason
    {
        public const int vrRevoked = 0x2;
        public const int vrNotYetValid = 0x4;
        public const int vrExpired = 0x8;
        public const int vrInvalidSignature = 0x10;
        public const int vrUnknownCA = 0x20;
        public const int vrCRLNotVerified = 0x80;
    }

    public class TElX509CertificateValidator : IDisposable
    {
        private readonly List<TElMemoryCRLStorage> knownCrls = new List<TElMemoryCRLStorage>();

        public bool CheckCRL { get; set; }
        /// <summary>
        /// CheckOCSP and MandatoryOCSPCheck are stored but never read in this stub, so no OCSP
        /// request is made, while SecureBlackbox's validator can query OCSP responders when asked.
        /// </summary>
        public bool CheckOCSP { get; set; }
        public bool MandatoryCRLCheck { get; set; }
        public bool MandatoryOCSPCheck { get; set; }
        public bool CheckValidityPeriodForTrusted { get; set; } = true;
        public bool ForceCompleteChainValidationForTrusted { get; set; }

        public void AddKnownCRLs(TElMemoryCRLStorage storage)
        {
            knownCrls.Add(storage);
        }

        public void Validate(TElX509Certificate certificate, ref TSBCertificateValidity validity, ref int reason)
        {
            Validate(certificate, null, false, DateTime.UtcNow, ref validity, ref reason);
        }

        public void Validate(TElX509Certificate certificate, TElCustomCertStorage additionalCertificates, bool completeChainValidation,
            DateTime validationMoment, ref TSBCertificateValidity validity, ref int reason)
        {
            reason = 0;
            var trusted = ReadStores(new[] { "ROOT" });
            var candidates = new List<TElX509Certificate>();
            if (additionalCertificates != null)
            {
                candidates.AddRange(additionalCertificates.Certificates);
            }
            candidates.AddRange(ReadStores(new[] { "CA", "MY", "AddressBook", "ROOT" }));

            TElX509Certificate current = certificate;
            for (int depth = 0; depth < 16; depth++)
            {
                bool isTrusted = trusted.Any(t => t.CertificateBinary.SequenceEqual(current.CertificateBinary));
                if (!isTrusted || CheckValidityPeriodForTrusted || depth == 0)
                {
                    DateTime moment = validationMoment.Kind == DateTimeKind.Local ? validationMoment.ToUniversalTime() : validationMoment;
                    if (moment < current.ValidFrom)
                    {
                        reason |= TSBCertificateValidityReason.vrNotYetValid;
                    }
                    if (moment > current.ValidTo)
                    {
                        reason |= TSBCertificateValidityReason.vrExpired;
                    }
                }
                if (isTrusted)
                {
                    if (current.SelfSigned || !ForceCompleteChainValidationForTrusted)
                    {
                        break;
                    }
                }
                else if (current.SelfSigned)
                {
                    validity = depth == 0 && reason == 0 ? TSBCertificateValidity.cvSelfSigned : TSBCertificateValidity.cvInvalid;
                    reason |= TSBCertificateValidityReason.vrUnknownCA;
                    return;
                }

                TElX509Certificate issuer = candidates.FirstOrDefault(c => c.Bc.SubjectDN.Equivalent(current.Bc.IssuerDN) && Verifies(current, c));
                if (issuer == null)
                {
                    if (isTrusted)
                    {
                        break;
                    }
                    reason |= candidates.Any(c => c.Bc.SubjectDN.Equivalent(current.Bc.IssuerDN))
                        ? TSBCertificateValidityReason.vrInvalidSignature : TSBCertificateValidityReason.vrUnknownCA;
                    break;
                }
                // Only CRLs handed in through AddKnownCRLs are searched, and none are fetched from
                // a certificate's distribution points, which SecureBlackbox's validator can
                // retrieve itself.
                if (CheckCRL)
                {
                    CheckRevocation(current, issuer, validationMoment, ref reason);
                }
                current = issuer;
            }
            validity = reason == 0 ? TSBCertificateValidity.cvOk : TSBCertificateValidity.cvInvalid;
        }

        private void CheckRevocation(TElX509Certificate certificate, TElX509Certificate issuer, DateTime moment, ref int reason)
        {
            bool found = false;
            foreach (var crl in knownCrls.SelectMany(s => s.Lists).SelectMany(l => l.Lists))
            {
                if (!crl.IssuerDN.Equivalent(issuer.Bc.SubjectDN))
                {
                    continue;
                }
                try
                {
                    crl.Verify(issuer.PublicKey);
                }
                catch (Exception)
                {
                    continue;
                }
                found = true;
                var entry = crl.GetRevokedCertificate(certificate.Bc.SerialNumber);
                if (entry != null && entry.RevocationDate <= moment.ToUniversalTime())
                {
                    reason |= TSBCertificateValidityReason.vrRevoked;
                }
            }
            if (!found && MandatoryCRLCheck)
            {
                reason |= TSBCertificateValidityReason.vrCRLNotVerified;
            }
        }

        private static bool Verifies(TElX509Certificate certificate, TElX509Certificate issuer)
        {
            try
            {
                certificate.Bc.Verify(issuer.PublicKey);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        private static List<TElX509Certificate> ReadStores(string[] names)
        {
            var result = new List<TElX509Certificate>();
            foreach (var access in new[] { TSBStorageAccessType.atCurrentUser, TSBStorageAccessType.atLocalMachine })
            {
                var storage = new TElWinCertStorage { AccessType = access };
                storage.SystemStores.Text = string.Join("\n", names);
                result.AddRange(storage.Certificates);
            }
            return result;
        }

        public void Dispose()
        {
        }
    }
}

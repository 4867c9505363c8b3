/*
 * Maps a request symbol, with surrounding whitespace removed, to a generator. Two symbols share
 * the publish generator and two share the protocol generator. An unknown symbol throws, and a null
 * symbol fails at Trim.
 */
using Solmeren.OfficeMailbox.Common;

using System;

namespace Solmeren.OfficeMailbox.RequestPdf.Services {
    internal class GeneratorFactory {
        /// <summary>
        /// Returns a new instance on each call, so each document gets its own builder and model.
        /// </summary>
        public static IRequestGeneratorService GetInstance(string symbol) {
            switch (symbol.Trim()) {
                case "AN_F.W.A.N":
                    return new WithdrawRequestGeneratorService();

                case "AN_F.W.MELBEREL":
                case "AN_F.W.O.O.A.B":
                    return new RduPublishRequestGeneratorService();

                case "e_Nadzor":
                    return new LegalActSupervisionGeneratorService();

                case "e_Nadzor_Letter":
                    return new LegalActSupervisionLetterGeneratorService();

                case "RioOpinion":
                    return new LegalActRioOpinionGeneratorService();

                case "RioProtocol":
                case "e_Nadzor_Protocol":
                    return new LegalActRioProtocolGeneratorService();

                case "Rio":
                    return new LegalActRioSupervisionGeneratorService();
                default:
                    throw new Exception($"Generator not found for request {symbol}!");
            }
        }
    }
}

/*
 * Handles three scans in a serialization verification flow: a storage unit (SU) barcode, a serial
 * number, and a confirmation SSCC. Each method returns a SerializationVerificationResult. A true
 * StatusReturnMessage marks an early exit that carries a translated message in MessageReturn. A
 * false one means the scan was absorbed. All three read DocEntry and SSCC from the passed
 * BusinessItem. ScannerSN and ScannerConfirmationSSCC write fields back onto the item
 * (SerialNumberCode, ToSSCC, TransferSN, SSCCConfirmationValue) for later steps. Every database
 * check and update goes through the shared SerializationVerificationTools manager.
 */
using CylaLia.Base.Enums.Serialization;
using CylaLia.Base.Extensions;
using CylaLia.Base.Serialization.Extensions;
using CylaLia.Base.ServiceLayer;
using CylaLia.Base.Session;
using CylaLia.Barcode.Decoder;
using CylaLia.Connection;
using CylaLia.WebAPI.Model.BusinessItem;
using CylaLia.WebAPI.Model.Placeholders;
using CylaLia.WebAPI.Tools;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CylaLia.Base.Serialization.SerializationVerification.Services
{
    public class Scanner
    {
        /// <summary>
        /// Set once in the constructor from SerializationVerificationTools.Manager; every scan
        /// method routes its lookups and additions through this instance.
        /// </summary>
        private SerializationVerificationTools serializationVerificationTools
        { get; set; }

        public Scanner()
        {
            serializationVerificationTools = SerializationVerificationTools.Manager;
        }

        /// <summary>
        /// The scanned SSCC is first resolved to an outer SSCC, then checked in a fixed order. If
        /// it is already listed under the first child, it is added at once. If a current SSCC is
        /// set and the scan is not a child of it, an error is returned. If every serial number
        /// inside it is accepted, an error is returned. Otherwise it is added.
        /// </summary>
        public SerializationVerificationResult ScannerSU(WMSConnection conn, BusinessItem value, string sscc)
        {
            SerializationVerificationResult serializationVerificationResult = new SerializationVerificationResult();

            var ssccOut = "";

            // GetOutSSCC reports its own failures by setting StatusReturnMessage, so its message
            // is passed through unchanged; on success Result holds the resolved SSCC as a string.
            serializationVerificationResult = serializationVerificationTools.GetOutSSCC(conn, value, value["DocEntry"], sscc);

            if (serializationVerificationResult.StatusReturnMessage)
            {
                return serializationVerificationResult;
            }

            ssccOut = (string)serializationVerificationResult.Result;

            // Only Childs[0] is searched, with a case-insensitive comparison; a match skips the
            // containment and acceptance checks below and adds the SU straight away.
            if (value.Childs[0].Properties.Any(prp => prp.Properties["SSCC"].Equals(ssccOut, StringComparison.InvariantCultureIgnoreCase)))
            {
                serializationVerificationTools.ScannerAddSU(conn, value, value["DocEntry"], ssccOut);
                return serializationVerificationResult;
            }

            // The containment check applies only when the item has a current SSCC; with an empty
            // one, the resolved SSCC falls through to the acceptance check.
            if (!string.IsNullOrEmpty(value["SSCC"]) && !serializationVerificationTools.IsChildSU(conn, value["DocEntry"], value["SSCC"], ssccOut))
            {
                serializationVerificationResult.StatusReturnMessage = true;

                // When the current SU is bottom, the user is pointed to scanning serial numbers;
                // otherwise the message names the current SSCC the scan is not inside.
                if (serializationVerificationTools.IsBottomSU(conn, value["DocEntry"], value["SSCC"]))
                {
                    serializationVerificationResult.MessageReturn = ResponseTools.GetErrorResponse(conn.Translator().Translate("This SU is bottom. Scan Serial Number."));
                }
                else
                {
                    serializationVerificationResult.MessageReturn = ResponseTools.GetErrorResponse(string.Format(conn.Translator().Translate("This SU is not inside {0}"), value["SSCC"]));
                }
                return serializationVerificationResult;
            }

            // Refuses an SU in which every serial number is already accepted, before ScannerAddSU
            // is reached.
            if (serializationVerificationTools.CheckIsAllSerialNumberInSUAccepted(conn, value["DocEntry"], ssccOut))
            {
                serializationVerificationResult.StatusReturnMessage = true;

                serializationVerificationResult.MessageReturn = ResponseTools.GetErrorResponse(conn.Translator().Translate("All Serial Number inside SU is accepted"));
                return serializationVerificationResult;
            }



            serializationVerificationTools.ScannerAddSU(conn, value, value["DocEntry"], ssccOut);

            return serializationVerificationResult;
        }

        /// <summary>
        /// Looks up serial codes matching the decoder's recognized identification keys within the
        /// document and requires exactly one hit. It then either reports the serial as already
        /// accepted, starts a transfer confirmation, or compares the serial's SSCC with the current
        /// one.
        /// </summary>
        public SerializationVerificationResult ScannerSN(WMSConnection conn, BarcodeDecoder decoder, WMSSession wmsSesion, ScannerPlaceholder scannerData)
        {
            SerializationVerificationResult serializationVerificationResult = new SerializationVerificationResult();

            BusinessItem value = scannerData.BusinessItem;

            var sericeLayerConnection = ServiceLayerConnection.GetSericeLayerConnection(conn, wmsSesion);

            // The count of results decides the path: 0 gives "not found", more than 1 gives an
            // ambiguity error, and exactly 1 proceeds.
            List<string> ls = SerializationExtensions.Manager.FindSerialsCodeVerification(sericeLayerConnection, decoder.RecognizedIdentificationKeys, SearchOption.All, value["DocEntry"]);

            if (ls.Count == 0)
            {
                serializationVerificationResult.StatusReturnMessage = true;

                serializationVerificationResult.MessageReturn = ResponseTools.GetErrorResponse(conn.Translator().Translate("Serial Number not found"));
                return serializationVerificationResult;
            }



            if (ls.Count > 1)
            {
                serializationVerificationResult.StatusReturnMessage = true;

                serializationVerificationResult.MessageReturn = ResponseTools.GetErrorResponse(conn.Translator().Translate("Find more than 1 serial number"));
                return serializationVerificationResult;
            }

            string serialNumberCode;

            // Stores the single match on the item as well as in the local, so later steps can read
            // SerialNumberCode.
            serialNumberCode = value["SerialNumberCode"] = ls.First();

            // Both flags are queried up front, but acceptance is tested first, so an accepted
            // serial reports OK even if it is also flagged as a transfer.
            bool serialNumberCodeAccepted = serializationVerificationTools.CheckIsSerialNumberAccepted(conn, serialNumberCode);
            bool isTransfer = serializationVerificationTools.CheckIsTransaferSerialNumber(conn, serialNumberCode);
            if (serialNumberCodeAccepted)
            {
                serializationVerificationResult.StatusReturnMessage = true;
                serializationVerificationResult.MessageReturn = ResponseTools.GetOkMessageResponse(conn.Translator().Translate("Serial Number Accepted"));
            }
            else if (isTransfer)
            {
                // In the transfer case, the target SSCC and flag are recorded, then confirmation
                // starts against that target; the result is returned with StatusReturnMessage
                // still false.
                value["ToSSCC"] = serializationVerificationTools.GetToSSCC(conn, serialNumberCode);
                value["TransferSN"] = true;
                ConfirmationSSCC.Manager.PreparingFirstStepConfirmation(conn, value, value["ToSSCC"]);
            }
            else
            {
                // The serial's own SSCC is compared case-insensitively with the current SSCC. A
                // match accepts it through the Service Layer update. A mismatch starts
                // confirmation for the serial's SSCC.
                string ssccForSerialNumberCode = serializationVerificationTools.FindSSCCForSerialNumberCode(conn, serialNumberCode);

                if (ssccForSerialNumberCode.Equals(value["SSCC"], StringComparison.InvariantCultureIgnoreCase))
                {
                    SerializationExtensions.Manager.UpdateStatusAcceptSerialNumber(sericeLayerConnection, serialNumberCode);
                    serializationVerificationResult.StatusReturnMessage = true;
                    serializationVerificationResult.MessageReturn = ResponseTools.GetOkMessageResponse(conn.Translator().Translate("Serial Number Accepted"));
                }
                else
                {
                    ConfirmationSSCC.Manager.PreparingFirstStepConfirmation(conn, value, ssccForSerialNumberCode);
                }
            }

            return serializationVerificationResult;
        }

        /// <summary>
        /// Parses the confirmation scan and resolves its SU SSCC through GetOutSSCC. It rejects an
        /// SSCC that is the parent or a child of the current SSCC, and otherwise stores it as
        /// SSCCConfirmationValue.
        /// </summary>
        public SerializationVerificationResult ScannerConfirmationSSCC(WMSConnection conn, BarcodeDecoder decoder, WMSSession wmsSesion, ScannerPlaceholder scannerData)
        {
            var outSSCC = "";

            SerializationVerificationResult serializationVerificationResult = new SerializationVerificationResult();

            var sericeLayerConnection = ServiceLayerConnection.GetSericeLayerConnection(conn, wmsSesion);

            CylaLia.WebAPI.Model.BusinessItem.BusinessItem value = scannerData.BusinessItem;

            // The decoder is re-parsed from this scan's raw data, so GetSUSSCC reads the
            // confirmation scan rather than whatever the decoder held before.
            decoder.Parse(scannerData.ScannerData.RawData);

            string ssccConfirmationValue = decoder.GetSUSSCC();


            if (!string.IsNullOrEmpty(ssccConfirmationValue))
            {
                serializationVerificationResult = serializationVerificationTools.GetOutSSCC(conn, value, value["DocEntry"], ssccConfirmationValue);
                if (serializationVerificationResult.StatusReturnMessage)
                {
                    return serializationVerificationResult;
                }
                outSSCC = (string)serializationVerificationResult.Result;
            }
            else
            {
                // When no SSCC was decoded, GetOutSSCC is still called with the undecoded value;
                // if it resolves to the current SSCC, the user is asked to scan the SSCC.
                serializationVerificationResult = serializationVerificationTools.GetOutSSCC(conn, value, value["DocEntry"], ssccConfirmationValue);
                if (serializationVerificationResult.StatusReturnMessage)
                {
                    return serializationVerificationResult;
                }

                outSSCC = (string)serializationVerificationResult.Result;

                if (outSSCC.Equals(value["SSCC"], StringComparison.InvariantCultureIgnoreCase))
                {
                    serializationVerificationResult.StatusReturnMessage = true;
                    serializationVerificationResult.MessageReturn = ResponseTools.GetErrorResponse(conn.Translator().Translate("Correct SU. Please scan sscc"));
                    return serializationVerificationResult;
                }
            }

            // The parent check runs before the child check; either relation to the current SSCC is
            // rejected, so only an SSCC with neither relation gets stored.
            if (serializationVerificationTools.CheckIsParentSU(conn, value["DocEntry"], outSSCC, value["SSCC"]))
            {
                serializationVerificationResult.StatusReturnMessage = true;
                serializationVerificationResult.MessageReturn = ResponseTools.GetErrorResponse(conn.Translator().Translate("You scanned Parent SU. Please scan su inside"));
                return serializationVerificationResult;
            }

            if (serializationVerificationTools.IsChildSU(conn, value["DocEntry"], value["SSCC"], outSSCC))
            {
                serializationVerificationResult.StatusReturnMessage = true;

                serializationVerificationResult.MessageReturn = ResponseTools.GetErrorResponse(conn.Translator().Translate("You scanned Child SU. Please scan su above"));
                return serializationVerificationResult;
            }

            // Saved on the item for the next confirmation step; the result from GetOutSSCC is
            // returned with StatusReturnMessage false.
            value["SSCCConfirmationValue"] = outSSCC;

            return serializationVerificationResult;

        }

    }
}

/*
 * Runs barcode-driven verification of stock units and serial numbers on a document held in a
 * BusinessItem. Each scan is parsed by the decoder: a scan that yields an SSCC goes to unit
 * handling in the Scanner service, and any other scan goes to serial-number handling. The
 * confirmation scans turn a barcode into an SSCC through the tools. They reject it when the tools
 * flag it as a parent or child of the document's unit, and otherwise store it on the document. The
 * Execute methods then hand the document to the ConfirmationSSCC service and, on success, update
 * serial numbers through the service layer.
 */
using CylaLia.Barcode.Decoder;
using CylaLia.Base.Serialization.Extensions;
using CylaLia.WebAPI.Model.BusinessItem;
using CylaLia.WebAPI.Model.Placeholders;
using CylaLia.Connection;
using CylaLia.WebAPI.Tools;
using CylaLia.Base.Session;
using System;
using CylaLia.Base.Extensions;
using CylaLia.Base.ServiceLayer;
using CylaLia.Base.Serialization.SerializationVerification.Services;

namespace CylaLia.Base.Serialization.SerializationVerification
{
    public class SerializationVerification
    {
        /// <summary>
        /// Shared singleton from the tools class, so every instance of this class works with the
        /// same tools object.
        /// </summary>
        SerializationVerificationTools serializationVerificationTools { get; set; }
        /// <summary>
        /// Created per instance in the constructor; it handles plain scans for units and for serial
        /// numbers.
        /// </summary>
        Services.Scanner scanner { get; set; }
        #region Properties
        /// <summary>
        /// Backing store for Manager; it stays null until Manager is first read.
        /// </summary>
        private static SerializationVerification _manager { get; set; }
        /// <summary>
        /// Created on first read and reused after that. The constructor is public, so other code
        /// can still create separate instances with their own scanner.
        /// </summary>
        public static SerializationVerification Manager
        {
            get
            {
                if (_manager == null)
                {
                    _manager = new SerializationVerification();
                }
                return _manager;
            }
        }
        #endregion
        #region Constructors
        public SerializationVerification()
        {
            serializationVerificationTools = SerializationVerificationTools.Manager;
            scanner = new Services.Scanner();
        }
        #endregion

        #region Public Methods
        public void GetDetailsDocument(WMSConnection conn, BusinessItem value)
        {
            // Replaces any existing children with a single SUList entry. TransferSN starts as
            // false, so SSCCConfirmationExecute skips the transfer unless something sets the flag
            // later.
            value.Childs = new SubBusinessItems();
            value.Childs.Add(new SubBusinessItem() { Id = "SUList" });
            value["TransferSN"] = false;
            serializationVerificationTools.UpdateDispayPercentAcceptedValueOnUI(conn, value);
        }
        public SerializationVerificationResult Scanner(WMSConnection conn, BarcodeDecoder decoder, WMSSession wmsSesion, ScannerPlaceholder scannerData)
        {
            var document = scannerData.BusinessItem;
            // Parse must run before GetSUSSCC, because the SSCC is read from the parsed raw data.
            decoder.Parse(scannerData.ScannerData.RawData);

            var scanningResultSSCC = decoder.GetSUSSCC();
            // A non-empty SSCC means a unit label was scanned. An empty or null result falls
            // through to serial-number handling, which needs the whole placeholder and the
            // session.
            if (!string.IsNullOrEmpty(scanningResultSSCC))
            {
                return scanner.ScannerSU(conn, document, scanningResultSSCC);
            }
            return scanner.ScannerSN(conn, decoder, wmsSesion, scannerData);
        }

        public SerializationVerificationResult ScannerConfirmationSSCC(WMSConnection conn, BarcodeDecoder decoder,
            WMSSession wmsSesion, ScannerPlaceholder scannerData)
        {
            string scanningResultSSCC = "";
            SerializationVerificationResult outSSCC = new SerializationVerificationResult();
            var serviceConnection = ServiceLayerConnection.GetSericeLayerConnection(conn, wmsSesion);
            var document = scannerData.BusinessItem;
            decoder.Parse(scannerData.ScannerData.RawData);
            var scanningResultSCC = decoder.GetSUSSCC();
            // An SSCC read straight from the barcode is resolved on its own. Otherwise the
            // decoder's recognized identification keys are resolved through the service-layer
            // connection.
            if (!string.IsNullOrEmpty(scanningResultSCC))
            {
                outSSCC = serializationVerificationTools.GetOutSSCC(conn, document, document["DocEntry"], scanningResultSCC);
                // StatusReturnMessage set to true means the result carries a message for the user,
                // so it is returned unchanged and nothing is stored.
                if (outSSCC.StatusReturnMessage)
                    return outSSCC;
                scanningResultSSCC = (string)outSSCC.Result;
            }
            else
            {
                outSSCC = serializationVerificationTools.GetOutSSCC(conn, serviceConnection, document, document["DocEntry"], decoder.RecognizedIdentificationKeys);
                if (outSSCC.StatusReturnMessage)
                    return outSSCC;
                scanningResultSSCC = (string)outSSCC.Result;
                // If the identification keys resolve to the document's own SSCC, the unit is right
                // but it was not identified by its SSCC barcode, so the user is asked to scan that
                // barcode.
                if (scanningResultSSCC.Equals(document["SSCC"], StringComparison.InvariantCultureIgnoreCase))
                {
                    outSSCC.StatusReturnMessage = true;
                    outSSCC.MessageReturn = ResponseTools.GetErrorResponse(conn.Translator().Translate("Correct SU. Please scan sscc"));
                    return outSSCC;
                }
            }

            // The parent check runs before the child check; either match ends the method with a
            // message, and the confirmation value is left unchanged.
            if (serializationVerificationTools.CheckIsParentSU(conn, document["DocEntry"], scanningResultSSCC, document["SSCC"]))
            {
                outSSCC.StatusReturnMessage = true;
                outSSCC.MessageReturn = ResponseTools.GetErrorResponse(conn.Translator().Translate("You scanned Parent SU. Please scan su inside"));
                return outSSCC;
            }

            if (serializationVerificationTools.IsChildSU(conn, document["DocEntry"], document["SSCC"], scanningResultSSCC))
            {
                outSSCC.StatusReturnMessage = true;
                outSSCC.MessageReturn = ResponseTools.GetErrorResponse(conn.Translator().Translate("You scanned Child SU. Please scan su above"));
                return outSSCC;
            }
            // Reached only after every check passes. The returned result is the one from
            // GetOutSSCC, with its status still false.
            document["SSCCConfirmationValue"] = scanningResultSSCC;
            return outSSCC;
        }
        public SerializationVerificationResult ScannerConfirmationParentSSCC(WMSConnection conn, BarcodeDecoder decoder, WMSSession wmsSesion, ScannerPlaceholder scannerData)
        {
            // Works like ScannerConfirmationSSCC, except that it checks against the document's
            // ParentSSCC and confirms into ParentSSCCConfirmationValue.
            string scanningResultSSCC = "";
            SerializationVerificationResult outSSCC = new SerializationVerificationResult();
            var serviceConnection = ServiceLayerConnection.GetSericeLayerConnection(conn, wmsSesion);
            var document = scannerData.BusinessItem;
            decoder.Parse(scannerData.ScannerData.RawData);
            var scanningResultSCC = decoder.GetSUSSCC();
            if (!string.IsNullOrEmpty(scanningResultSCC))
            {
                outSSCC = serializationVerificationTools.GetOutSSCC(conn, document, document["DocEntry"], scanningResultSCC);
                if (outSSCC.StatusReturnMessage)
                    return outSSCC;
                scanningResultSSCC = (string)outSSCC.Result;
            }
            else
            {
                outSSCC = serializationVerificationTools.GetOutSSCC(conn, document, document["DocEntry"], scanningResultSCC);
                if (outSSCC.StatusReturnMessage)
                    return outSSCC;
                scanningResultSSCC = (string)outSSCC.Result;
                // Matching the document's ParentSSCC here gives the same "correct SU" prompt as
                // the SSCC confirmation.
                if (scanningResultSSCC.Equals(document["ParentSSCC"], StringComparison.InvariantCultureIgnoreCase))
                {
                    outSSCC.StatusReturnMessage = true;
                    outSSCC.MessageReturn = ResponseTools.GetErrorResponse(conn.Translator().Translate("Correct SU. Please scan sscc"));
                    return outSSCC;
                }
            }
            // Rejects the document's own SSCC, so the unit being verified cannot be confirmed as
            // its own parent.
            if (scanningResultSSCC.Equals(document["SSCC"], StringComparison.InvariantCultureIgnoreCase))
            {
                outSSCC.StatusReturnMessage = true;
                outSSCC.MessageReturn = ResponseTools.GetErrorResponse(conn.Translator().Translate("You scanned the same SSCC. Please scan different"));
                return outSSCC;
            }
            // The parent and child checks are measured against ParentSSCC, not SSCC.
            if (serializationVerificationTools.CheckIsParentSU(conn, document["DocEntry"], scanningResultSSCC, document["ParentSSCC"]))
            {
                outSSCC.StatusReturnMessage = true;
                outSSCC.MessageReturn = ResponseTools.GetErrorResponse(conn.Translator().Translate("You scanned Parent SU. Please scan su inside"));
                return outSSCC;
            }

            if (serializationVerificationTools.IsChildSU(conn, document["DocEntry"], document["ParentSSCC"], scanningResultSSCC))
            {
                outSSCC.StatusReturnMessage = true;
                outSSCC.MessageReturn = ResponseTools.GetErrorResponse(conn.Translator().Translate("You scanned Child SU. Please scan su above"));
                return outSSCC;
            }
            document["ParentSSCCConfirmationValue"] = scanningResultSSCC;
            return outSSCC;
        }
        public bool SSCCConfirmationExecute(WMSConnection conn, WMSSession wmsSesion, BusinessItem value)
        {
            // The service's result controls the rest: when it returns false, no serial-number
            // status, display value or transfer is changed.
            if (!Services.ConfirmationSSCC.Manager.SSCCConfirmationExecute(conn, value))
                return false;

            ServiceLayerConnection serviceConnection = ServiceLayerConnection.GetSericeLayerConnection(conn, wmsSesion);
            // The accept status is written through the service layer for the code in
            // SerialNumberCode. The UI percentage is refreshed only after that.
            SerializationExtensions.Manager.UpdateStatusAcceptSerialNumber(serviceConnection, value["SerialNumberCode"]);
            serializationVerificationTools.UpdateDispayPercentAcceptedValueOnUI(conn, value);
            // The transfer between units happens only when TransferSN is true, which
            // GetDetailsDocument sets to false.
            if (value["TransferSN"])
            {
                SerializationExtensions.Manager.DoTransferSerialNumberBetweenSU(serviceConnection, value["SerialNumberCode"]);
            }
            return true;
        }
        public bool ParentSSCCConfirmationExecute(WMSConnection conn, WMSSession session, BusinessItem value)
        {
            // Forwards the parent confirmation to the service. Unlike SSCCConfirmationExecute, it
            // makes no follow-up serial-number updates.
            if (!Services.ConfirmationSSCC.Manager.ParentSSCCConfirmationExecute(conn, value))
                return false;
            return true;
        }
        /// <summary>
        /// Opens a service-layer connection for the session and marks the verification document
        /// identified by docEntry as finished.
        /// </summary>
        public void FinishDocument(WMSConnection conn, WMSSession session, int docEntry)
        {
            ServiceLayerConnection serviceConnection = ServiceLayerConnection.GetSericeLayerConnection(conn, session);
            SerializationExtensions.Manager.FinishVerificationDocument(serviceConnection, docEntry);
        }
        /// <summary>
        /// Same pattern as FinishDocument, but it closes the verification document instead.
        /// </summary>
        public void CloseDocument(WMSConnection conn, WMSSession session, int docEntry)
        {
            ServiceLayerConnection serviceConnection = ServiceLayerConnection.GetSericeLayerConnection(conn, session);
            SerializationExtensions.Manager.CloseVerificationDocument(serviceConnection, docEntry);
        }
        #endregion
    }
}

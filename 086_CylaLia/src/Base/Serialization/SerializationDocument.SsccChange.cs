/*
 * Handles the SSCC confirmation and SSCC change steps of a serialization document, and also
 * validates scanned lines and looks up a batch by serial number. ParentSSCCConfirmationExecute and
 * ChangeSSCC both read the registration result stored in the session under
 * "ResultRegisterTransactionSerialNumber" and change its storage unit hierarchy in place. They
 * then save the confirmation and reset the workflow defaults, unless the "CloseParentSU" flag is
 * set after CheckCloseParentSU. ScannerLine runs GTIN validation, custom fields and storage unit
 * scanning in that order.
 */
using System;
using System.Linq;
using CylaLia.Barcode.Decoder;
using CylaLia.Base.Extensions;
using CylaLia.Base.Serialization.Model.SerializationTransactionInput;
using CylaLia.Base.ServiceLayer;
using CylaLia.Base.Session;
using CylaLia.Connection;
using CylaLia.Core2.DI.Database;
using CylaLia.WebAPI.Model.BusinessItem;
using CylaLia.WebAPI.Model.Placeholders;
using CylaLia.WebAPI.Tools;
using CylaLia.WebAPI.Tools.Extensions;
using System.Net.Http;
using static CylaLia.WebAPI.Tools.ResponseTools;

namespace CylaLia.Base.Serialization
{
    public partial class SerializationDocument
    {
        public bool ParentSSCCConfirmationExecute(WMSConnection conn, WMSSession session, BusinessItem value)
        {
            var result = session.Get<PlaceHolderSerializationDoc>("ResultRegisterTransactionSerialNumber");
            // A rejected confirmation returns false before anything in the session result is
            // changed.
            if (!ParentSSCCConfirmationValue(result, value)) return false;
            CheckCloseParentSU(conn, result, value);
            // Saving and resetting the defaults are skipped while the parent storage unit is being
            // closed.
            if (!value["CloseParentSU"])
            {
                SaveConfirmation(conn, session, result, value);
                SetDefaulValueStorageUnitPropertyWorkflow(value);

            }
            return true;
        }
        public void PreparingValueToChangeSSCC(BusinessItem value, string oldSSCC)
        {
            value["OldSSCC"] = oldSSCC;
            // Clearing NewSSCC makes ChangeSSCC reject the change until a new code is entered.
            value["NewSSCC"] = "";
        }

        public HttpResponseMessage ShowEditList(WMSConnection conn, WMSSession session, BaseController baseController, BusinessItem from)
        {
            ServiceLayerConnection.GetSericeLayerConnection(conn, session);
            return GetWorkflowResponse(SerializationTool.GetRemoveSerializationWorkflow(conn, baseController, from, null));
        }
        public string ChangeSSCC(WMSConnection conn, WMSSession session, BusinessItem value)
        {
            // Returns an error message instead of throwing; callers tell success from failure by
            // the "Ok" string.
            if (string.IsNullOrEmpty(value["NewSSCC"])) return "SSCC can not be empty";
            var result = session.Get<PlaceHolderSerializationDoc>("ResultRegisterTransactionSerialNumber");
            if (Manager.CheckIsSSCCExist(conn, value, result.ListSUHierarchyModel, value["NewSSCC"])) return "SSCC already exist";
            // The unit that carries the old code is renamed, marked confirmed and flagged so the
            // save writes it back.
            var su = result.ListSUHierarchyModel.FirstOrDefault(prp => prp.U_SSCC.Equals(value["OldSSCC"]));
            su.U_SSCC = value["NewSSCC"];
            su.U_Confirm = "Y";
            su.DoUpdate = true;
            // Every child that points at the old code gets its parent reference moved.
            foreach (var parentSU in result.ListSUHierarchyModel.Where(prp => prp.U_ParentSSCC.Equals(value["OldSSCC"])).ToList())
            {
                parentSU.DoUpdate = true;
                parentSU.U_ParentSSCC = value["NewSSCC"];
            }
            // If the old code belongs to the serial number's own unit, that unit is renamed and
            // accepted. Otherwise the new code is used as the parent SSCC and checked for closing.
            if (result.SerialNumberModel.U_SSCC.Equals(value["OldSSCC"]))
            {
                result.SerialNumberModel.U_SSCC = value["NewSSCC"];
                result.SerialNumberModel.U_Confirm = "Y";
                result.SerialNumberModel.U_Accepted = "Y";
            }
            else
            {
                value["ParentSSCC"] = value["NewSSCC"];
                CheckCloseParentSU(conn, result, value);
            }
            if (!value["CloseParentSU"])
            {
                SaveConfirmation(conn, session, result, value);
                SetDefaulValueStorageUnitPropertyWorkflow(value);

            }
            return "Ok";
        }
        
        public void ScannerLine(WMSConnection conn, BarcodeDecoder decoder, WMSSession wmsSesion, ScannerPlaceholder scannerData)
        {
            // The GTIN check runs first, so a mismatched item code throws before any custom field
            // or storage unit processing.
            ValidateExistingItemCodeWithGTIN(conn, decoder, scannerData);
            ScannerCustomFields(conn, decoder, wmsSesion, scannerData);
            SUScanner(decoder, scannerData);
        }
        private  void ValidateExistingItemCodeWithGTIN(WMSConnection conn, BarcodeDecoder decoder, ScannerPlaceholder scannerData)
        {
            var itemCode = scannerData.BusinessItem.GetValue("ItemCode", "");

            // With no item code on the line there is nothing to compare the GTIN against.
            if (string.IsNullOrEmpty(itemCode))
            {
                return;
            }

            decoder.Parse(scannerData.ScannerData.RawData);
            var gtin = decoder.GetItemCodeIdentifier();

            var itemCodeByGTIN = conn.GetItemCode(gtin,"");
            // Throws only when both codes are non-empty and EqualsICIC reports them as different.
            // An unknown GTIN, which gives an empty itemCodeByGTIN, passes.
            if (!string.IsNullOrEmpty(itemCode) && !string.IsNullOrEmpty(itemCodeByGTIN) && !StringExtensions.EqualsICIC(itemCode, itemCodeByGTIN))
            {
                throw new Exception(conn.Translator().Translate(string.Format("Invalid value for ItemCode {0}", itemCode)));
            }
        }
        public string[] GetBatchNumberBySerial(WMSConnection conn, string whsCode, string serialNumber)
        {
            var qm = new QueryManager();
            qm.CommandText = "select \"U_DistNumber\",\"U_BinCode\" from \"@CT_SR_OSMD\" where \"U_WhsCode\" = @WhsCode and \"U_SN\" = @SerialNumber";

            qm.AddParameter("SerialNumber", serialNumber);
            qm.AddParameter("WhsCode", whsCode);

            using (var rs = qm.Execute(conn.Token))
            {
                // Only the first record is read, giving [U_DistNumber, U_BinCode].
                if (rs.RecordCount > 0)
                {
                    return new string[]
                    {
                        rs.Fields.Item(0).Value.ToString(),
                        rs.Fields.Item(1).Value.ToString()
                    };
                }
            }
            // An empty array means no match, so callers must check the length before indexing.
            return new string[] { };
        }
    }
}

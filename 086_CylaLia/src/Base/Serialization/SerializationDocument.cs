/*
 * Supports scanner serialization screens through one shared, lazily created instance whose methods
 * mostly read and fill fields of a BusinessItem passed in by the caller. They enrich a newly
 * scanned item with its name, UoM and default revision, check required header fields, copy header
 * data into detail lines, and reset attribute fields according to the item's serialization
 * template. Other methods read storage unit, purchase order and serialization document rows
 * through the WMSConnection. Storage unit confirmation reads a registration result from the
 * session and, depending on CloseSU, saves the confirmation or only ends the confirmation step.
 */
using CylaLia.AppEngine.SerializationPlugin.Models.Models.SerializationTemplate;
using CylaLia.Base.CheckPointValidation;
using CylaLia.Base.Extensions.Http;
using CylaLia.Base.Serialization.Extensions;
using CylaLia.Base.Serialization.Model.SerializationTransactionInput;
using CylaLia.Base.Session;
using CylaLia.WebAPI.Tools.Extensions;
using CylaLia.Connection;
using CylaLia.Core2.DI.Database;
using CylaLia.Tools.Documents;
using CylaLia.Tools.WMSConfiguration;
using CylaLia.WebAPI.Model.BusinessItem;
using CylaLia.WebAPI.Model.BusinessItem.Base;
using CylaLia.WebAPI.Model.Placeholders;
using CylaLia.WMS.API.Queries.Serialization;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using CylaLia.Tools.CheckPointValidation.Configuration;
using Parameters = CylaLia.Core.DI.Database.Parameters;

namespace CylaLia.Base.Serialization
{
    public partial class SerializationDocument
    {
        /// <summary>
        /// Backing field for Manager; stays null until the first access to Manager creates the
        /// instance.
        /// </summary>
        private static SerializationDocument _manager;
        public static SerializationDocument Manager
        {
            get
            {
                // The instance is built on first use and the same object is returned on every
                // later access.
                if (_manager == null)
                {
                    _manager = new SerializationDocument();
                }
                return _manager;
            }
        }

        /// <summary>
        /// Fills the item in a fixed order: item details by ItemCode, then the default revision,
        /// then the AddNewScannerItemStart checkpoint, so the validation sees ItemName, UoM and
        /// RevisionCode already set.
        /// </summary>
        public void AddNewItem(HttpRequestMessage request,BusinessItem value)
        {
            WMSConnection conn = request.GetWMSConnection(true);
            string itemCode = value.Header.GetValue<string>("ItemCode");

            SimpleBusinessItem itemDetails = ItemsExtensions.GetItemDetails(conn, itemCode);
            value["ItemName"] = itemDetails.Header["ItemName"];
            value["UoM"] = itemDetails.Header["UoM"];

            string revisionCode = SerializationQueries.GetDefaultRevisionForItem(conn.Token, itemCode);
            value["RevisionCode"] = revisionCode;
            CheckPointValidationManager.Manager.ExecuteValidation(conn, request, TransactionWMS.wStock, CheckPointTypeEnum.AddNewScannerItemStart, value, null, null, null);
        }
        public void AddRevisionCode(BusinessItem value,string revisionCode)
        {
            value["RevisionCode"] = revisionCode;
        }
        /// <summary>
        /// Checks ItemCode before RevisionCode, so an item missing both fields reports only the
        /// ItemCode message; null and empty text both fail.
        /// </summary>
        public void ValidationLoadLine(BusinessItem value)
        {
            if (string.IsNullOrEmpty(value.Header.GetValue<string>("ItemCode")))
                throw new Exception("ItemCode can not be empty");
            if (string.IsNullOrEmpty(value.Header.GetValue<string>("RevisionCode")))
                throw new Exception("Revision can not be empty");
        }
        /// <summary>
        /// Copies every header property of the parent into the line first, so the Quantity and
        /// DisplayQty written afterwards replace any values taken from the parent.
        /// </summary>
        public void LoadDetailsLine(WMSConnection conn, BusinessItem parent, BusinessItem value)
        {
            foreach (var pr in parent.Header)
            {
                value[pr.Name] = pr.Value;
            }
            value["Quantity"] = GetAlreadyPickQtyLine(conn, parent);
            // DisplayQty is the quantity formatted with the quantity number format, keeping shown
            // text and stored number in step.
            value["DisplayQty"] = value["Quantity"].ToString(FormattingSapSettings.Manager.QtyNumberFormatInfo);
        }
        public void LoadDetailsLineGoodsReceipt(WMSConnection conn, BusinessItem parent, BusinessItem value)
        {
            // The entered display text becomes the stored quantity and is then reformatted.
            // Convert.ToDecimal uses the quantity format, so the text parses the same way it is
            // shown.
            value["Quantity"] = Convert.ToDecimal(value["DisplayQty"], FormattingSapSettings.Manager.QtyNumberFormatInfo);
            value["DisplayQty"] = value["Quantity"].ToString(FormattingSapSettings.Manager.QtyNumberFormatInfo);
        }
        public int GetStorageUnitOutDocEntry(WMSConnection conn, string sscc)
        {
            // Looks up only outbound ("Out") storage unit rows whose SSCC matches, with both
            // values passed through ParamBuilder rather than pasted into the SQL.
            return conn.ExecuteScalar<int>($@"SELECT ""DocEntry"" FROM ""@CT_SR_ODSU"" WHERE ""U_Direction"" = {ParamBuilder.ParseParameter("Out")} AND ""U_SSCC"" = {ParamBuilder.ParseParameter(sscc)}");
        }
        public string GetStorageUnitOutCode(WMSConnection conn, string sscc)
        {
            return conn.ExecuteScalar<string>($@"SELECT ""Code"" FROM ""@CT_SR_ODSU"" WHERE ""U_Direction"" = {ParamBuilder.ParseParameter("Out")} AND ""U_SSCC"" = {ParamBuilder.ParseParameter(sscc)}");
        }
        public void ClearCommonFields(WMSConnection conn, WMSSession session, BusinessItem value)
        {
           
            // Only attributes whose U_CommonWMS is exactly "Y" (case-sensitive) are reset; the
            // template list must be a List of SerializationTemplateAttribute for the cast to
            // succeed.
            foreach (var prp in ((List<SerializationTemplateAttribute>)SerializationExtensions.Manager.GetSerializationTemplateAttributes(conn, session, value["ItemCode"], value["RevisionCode"])).Where(prp => prp.U_CommonWMS.Equals("Y")).Select(prp => new { prp.U_AttributeCode, prp.U_DataType }))
            {
                // Data types compare case-insensitively: "I" and "F" become 0, "D" becomes the OLE
                // Automation zero date, and any other type becomes empty text.
                if (prp.U_DataType.Equals("I", StringComparison.InvariantCultureIgnoreCase) || prp.U_DataType.Equals("F", StringComparison.InvariantCultureIgnoreCase))
                {
                    value[prp.U_AttributeCode] = 0;
                }
                else if (prp.U_DataType.Equals("D", StringComparison.InvariantCultureIgnoreCase))
                {
                    value[prp.U_AttributeCode] = DateTime.FromOADate(0);

                }
                else
                {
                    value[prp.U_AttributeCode] = string.Empty;
                }
            }
        }
        /// <summary>
        /// Clears SerialNumber, then resets the attributes not flagged "Y", the complement of
        /// ClearCommonFields.
        /// </summary>
        public void ClearCustomFields(WMSConnection conn, WMSSession session, BusinessItem value)
        {
            value["SerialNumber"] = String.Empty;

            foreach (var prp in ((List<SerializationTemplateAttribute>)SerializationExtensions.Manager.GetSerializationTemplateAttributes(conn, session, value["ItemCode"], value["RevisionCode"])).Where(prp => !prp.U_CommonWMS.Equals("Y")).Select(prp => new { prp.U_AttributeCode, prp.U_DataType }))
            {
                // Unlike ClearCommonFields there is no "D" branch, so date attributes in this set
                // are reset to empty text.
                if (prp.U_DataType.Equals("I", StringComparison.InvariantCultureIgnoreCase) || prp.U_DataType.Equals("F", StringComparison.InvariantCultureIgnoreCase))
                {
                    value[prp.U_AttributeCode] = 0;
                }
                else
                {
                    value[prp.U_AttributeCode] = String.Empty;
                }
            }
        }

        public void ClearSuList(BusinessItem value)
        {
            value["SSCC"] = String.Empty;

            // Expects at least one child; the storage units live in the first child's Properties.
            value.Childs[0].Properties.Clear();
        }
        public bool ShowViewSSCCDetails(WMSConnection conn, ScannerPlaceholder scannerData)
        {
            // ExecuteScalar returns null when the key row is missing, which counts as no reuse.
            // Only the text "True", in any case, enables reuse.
            bool reUseStorageUnit = string.Equals(conn.ExecuteScalar<string>("SELECT \"U_Value\" FROM \"@CT_WMS_OCCT\" WHERE \"U_Key\" = N'SerializationReUseStorageUnit'"), "True", StringComparison.InvariantCultureIgnoreCase);
            // With reuse enabled the details view is shown only when no open ("O") outbound
            // storage unit has this SSCC: a count of 0 gives true, and a count of 1 or more gives
            // false.
            if (reUseStorageUnit)
            {
                return conn.ExecuteScalar<int>(string.Format(@"SELECT COUNT(""Code"") FROM ""@CT_SR_ODSU"" WHERE ""U_Direction"" = N'Out' AND ""U_LayerStatus"" = N'O' AND ""U_SSCC"" = {0} ", Parameters.ParseParameter(scannerData.BusinessItem.Header["SSCC"]))) <= 0;
            }
            else
            {
                return false;
            }
        }
        public decimal GetOpenQtyItemCodeFromPO(WMSConnection conn, string itemCode, int purchaseDocEntry)
        {
            // Returns the open quantity of the purchase order line for the given item in the given
            // order; the item code is parameterised and the integer DocEntry is formatted straight
            // into the SQL.
            return conn.ExecuteScalar<decimal>(string.Format(@"SELECT ""OpenCreQty"" FROM ""OPOR"" T0 INNER JOIN ""POR1"" T1 ON T0.""DocEntry"" = T1.""DocEntry"" and T1.""ItemCode"" = {0} where T0.""DocEntry""={1}", Parameters.ParseParameter(itemCode), purchaseDocEntry));
        }
        public int GetBaseDocEntryItemCodeFromOSDS(WMSConnection conn, int docEntry, string itemCode,string revision)
        {
            // Reads the base document entry of the outbound serialization record that matches base
            // entry, item code and revision together.
            return conn.ExecuteScalar<int>(@"SELECT  ""U_BaseDocEntry"" FROM ""@CT_SR_OSDS"" T0 WHERE T0.""U_Direction"" = N'Out' AND T0.""U_BaseEntry"" = " + Parameters.ParseParameter(docEntry) + @" AND ""U_ItemCode"" = " + Parameters.ParseParameter(itemCode) + @" AND ""U_Revision"" = " + Parameters.ParseParameter(revision));
        }
        public void SetSUDetails(BusinessItem value)
        {
            // Runs ValidationSUDetailsIsFilled before anything else, then looks for a storage unit
            // whose SSCC matches the item's SSCC, ignoring case.
            ValidationSUDetailsIsFilled(value);
            var suFound = value.Childs[0].Properties.FirstOrDefault(prp => prp.Properties["SSCC"].Equals(value["SSCC"], StringComparison.InvariantCultureIgnoreCase));
            if (suFound != null)
            {
                suFound["IsParentSU"] = value["IsParentSU"];
                suFound["MaxPackSize"] = value["MaxPackSize"];
                // A matched storage unit takes the entered parent flag and pack size and is marked
                // for reuse.
                suFound["Reuse"] = true;
            }
            // These resets run whether or not a storage unit matched, so the details view closes
            // and its inputs return to defaults in both cases.
            value["IsParentSU"] = false;
            value["MaxPackSize"] = 0;
            value["ShowSSCCDetails"] = false;
        }
        public bool SSCCConfirmationExecute(WMSConnection conn, WMSSession session, BusinessItem value)
        {
            // The result of the earlier serial number registration is read from the session under
            // this key and passed to the confirmation check.
            var resultRegisterTransaction = session.Get<PlaceHolderSerializationDoc>("ResultRegisterTransactionSerialNumber");
            // When the confirmation check fails the method returns false before saving or changing
            // any field.
            if (!SSCCConfirmationValue(resultRegisterTransaction, value))
                return false;

            // When the storage unit is not being closed, the confirmation is saved first and the
            // storage unit workflow defaults are set after it; closing only clears
            // NewSUConfirmation.
            if (!value["CloseSU"])
            {
                SaveConfirmation(conn, session, resultRegisterTransaction, value);
                SetDefaulValueStorageUnitPropertyWorkflow(value);
            }
            else
            {
                value["NewSUConfirmation"] = false;
            }

            return true;
        }
    }
}

/*
 * Loads storage units into LicensePlate business items from the header table @CT_WMS_OSTU and the
 * line table @CT_WMS_STU1. GetSU builds a full plate: the header columns, a business-object
 * definition read from XML, status flags, and one child that holds one container per stored line.
 * Lines whose ItemType is SU are loaded by calling GetSU recursively and attached as nested
 * plates. GetShortSU reads only a few header columns, chosen by transaction type, and attaches an
 * empty child. Both methods throw on an unknown code or on a closed status, and both pass the code
 * through EscapeSqlLiteral before putting it into the query text.
 */
using System;
using System.IO;
using System.Collections.Generic;
using CylaLia.Base.CustomConfig;
using CylaLia.Base.Extensions.Warehouse;
using CylaLia.Base.Tools;
using CylaLia.Base.UDF;
using CylaLia.Configuration;
using CylaLia.Connection;
using CylaLia.Core.DI.Tools;
using CylaLia.Tools;
using CylaLia.Tools.Translations;
using CylaLia.WebAPI.Model.BO;
using CylaLia.WebAPI.Model.BusinessItem;
using CylaLia.WebAPI.Tools.Extensions;

namespace CylaLia.Base.SU
{
    public partial class SUManager
    {
        /// <summary>
        /// ignoreStatus and addSelectedQtyProperty are passed unchanged to every nested SU load, so
        /// one call applies the same settings to the whole tree of units.
        /// </summary>
        public LicensePlate GetSU(string suCode, bool ignoreStatus = false, bool addSelectedQtyProperty = false)
        {
            var suProps = this.Connection.ExecuteMultiFieldQuery(string.Format("SELECT \"Code\", \"U_Code\" AS \"SUCode\", \"U_WhsCode\" AS \"WhsCode\", \"U_BinCode\" AS \"BinCode\", \"U_BinAbs\" AS \"BinAbs\", \"U_Status\" AS \"Status\", \"U_GrossWgt\" AS \"GrossWgt\", \"U_NetWgt\" AS \"NetWgt\", \"U_Type\" \"Type\", \"U_Parent\" AS \"Parent\", \"U_SSCC\" AS \"SSCC\", \"U_Attribute1\" AS \"Attr1\", \"U_Attribute2\" AS \"Attr2\", \"U_Attribute3\" AS \"Attr3\", \"U_Attribute4\" AS \"Attr4\", \"U_Attribute5\" AS \"Attr5\", \"U_Attribute6\" AS \"Attr6\", \"U_Attribute7\" AS \"Attr7\", \"U_Attribute8\" AS \"Attr8\", \"U_Attribute9\" AS \"Attr9\", \"U_Attribute10\" AS \"Attr10\", \"U_Remarks\" AS \"Remarks\", \"U_BPPackageNo\" AS \"BPPackageNo\", \"U_CardCode\" AS \"CardCode\" FROM \"@CT_WMS_OSTU\" WHERE \"U_Code\" = N'{0}'", EscapeSqlLiteral(suCode)));
            // An empty header means no row matched the code; the message for this case is not
            // translated, unlike the closed-status message below.
            if (suProps.Header.Count == 0)
            {
                throw new Exception("SU not found for code: " + suCode);
            }

            // The status check ignores case, so both "C" and "c" count as closed; the message uses
            // the language configured for the WMS user on this server and database.
            if (!ignoreStatus && suProps.Header.GetValue<string>("Status").Equals("C", StringComparison.InvariantCultureIgnoreCase))
            {
                throw new Exception(string.Format(TranslatorFactory.GetTranslator(CylaLia.Configuration.WMSConfigurationHelper.Manager.GetUserLanguager(this.Connection.ServerName, this.Connection.DatabaseName, this.Connection.WMSUserName)).Translate("SU '{0}' closed"), suCode));
            }

            var lp = new LicensePlate();
            // The plate's business-object definition comes from BOLicensePlate.xml in the business
            // objects folder; the using block disposes the reader once deserialization finishes.
            using (StreamReader reader = new StreamReader(Path.Combine(CylaLia.Tools.FileTools.GetBusinessObjectsFolder(), "LicensePlates/BOLicensePlate.xml")))
            {
                lp.BusinessObject = (CylaLia.WebAPI.Model.BO.BusinessObject)BusinessItemTools.BusinessObjectSerializer.Deserialize(reader);
            }

            // Header keys are the query aliases, for example SUCode, WhsCode, BinAbs and Attr1 to
            // Attr10, not the raw U_ column names.
            lp.Header.AddRange(suProps.Header);
            lp["InDB"] = true;
            lp["SUFullyPicked"] = false;
            lp["GoNextAfterScan"] = true;
            lp["ActionAtTransactionEnd"] = ActionAtTransactionEndEnum.AddSU.ToString();

            // ShowUDF is true only when the SU-info configuration flag is set and the UDF
            // configuration also shows the button for SU info headers.
            lp.Header["ShowUDF"] = CustomConfigurationManager.GetReader(this.Connection).ReadBoolValue("SUEnableShowAndEditUDFinSUInFo") && UDFConfigReader.ShowUDFButton(this.Connection, UDFConfigReader.ConfigTransactionType.UDFSUInfoHeader);

            // All lines go into the Properties of this single child, in the order the line query
            // returns them.
            SubBusinessItem child = new SubBusinessItem();
            lp.Childs.Add(child);
            var line = 0;
            // COALESCE gives Remarks, ItemType and DistNumber an empty string and DraftLineNum -1
            // when they are null, so the string checks and the -1 test below always have a value
            // to work with.
            List<SimpleBusinessItem> lines = this.Connection.ExecuteList(string.Format("SELECT \"LineId\", \"U_ItemCode\" AS \"ItemCode\", \"U_Quantity\" AS \"Quantity\", \"U_ManageType\" AS \"ManageType\", \"U_SnOrBtnAbs\" AS \"AbsEntry\", COALESCE(\"U_Remarks\", '') AS \"Remarks\", COALESCE(\"U_ItemType\", '') AS \"ItemType\", COALESCE(\"U_DistNumber\", '') AS \"DistNumber\", COALESCE(\"U_DraftLineNum\", -1) as \"DraftLineNum\"  FROM \"@CT_WMS_STU1\" WHERE \"Code\" = '{0}'", suProps.Header["Code"]), out line);

            int actualCounter = 0;
            foreach (var l in lines)
            {
                string manageType = l.Header["ManageType"];
                string itemType = l.Header["ItemType"];
                SubBusinessItemContainer sl = new SubBusinessItemContainer();
                sl["ItemCode"] = l.Header["ItemCode"];
                sl["ManageType"] = manageType;
                sl["ItemType"] = itemType;
                sl["Quantity"] = l.Header["Quantity"];
                // The base-unit and open quantities start at zero here; this method never fills
                // them in.
                sl["QuantityBaseUnits"] = (double)0;
                sl["OpenQuantity"] = (double)0;
                sl["OpenQuantityBaseUnits"] = (double)0;
                sl["LineId"] = l.Header["LineId"];
                sl["Highlighted"] = false;
                sl["WMSLineNum"] = actualCounter;
                sl["DraftLineNum"] = l.Header["DraftLineNum"];
                // A stored draft line number replaces the counter: lines with DraftLineNum -1 and
                // 5 get WMSLineNum 0 and 5.
                if (sl["DraftLineNum"] != -1)
                {
                    sl["WMSLineNum"] = sl["DraftLineNum"];
                }
                if (addSelectedQtyProperty)
                    sl["SelectedQty"] = 0;
                actualCounter++;
                // For an SU line, ItemCode holds the nested unit's code. The nested plate supplies
                // the SSCC shown as ItemName, and the line gets no sub-lines.
                if (itemType.Equals("SU", StringComparison.InvariantCultureIgnoreCase))
                {
                    sl["UoM"] = "STU";
                    var storedUnit = GetSU(l.Header["ItemCode"], ignoreStatus, addSelectedQtyProperty);
                    sl["ItemName"] = storedUnit.Header["SSCC"];
                    lp.LicensePlates.Add(storedUnit);
                }
                else
                {
                    string itemCode = l.Header["ItemCode"];
                    sl["ItemName"] = ItemUtils.GetItemName(this.Connection.Token, itemCode);
                    sl["UoM"] = this.Connection.GetInventoryUoM(itemCode);
                    sl["DocLineNum"] = -1;
                    var distNumber = l.Header.GetValue<string>("DistNumber");
                    sl["DistNumber"] = distNumber;
                    int absEntry = l.Header.GetValue<int>("AbsEntry");

                    // When no number is stored but AbsEntry is positive, the batch number is
                    // looked up through the connection. Only the sub-line below receives the
                    // looked-up value; the line's own DistNumber keeps the stored text.
                    if (manageType.Equals("B", StringComparison.InvariantCultureIgnoreCase) && String.IsNullOrEmpty(distNumber) && absEntry > 0)
                    {
                        distNumber = this.Connection.BatchDistNumber(absEntry);
                    }

                    // Serial-managed items are handled the same way, through the connection's
                    // serial-number lookup.
                    if (manageType.Equals("S", StringComparison.InvariantCultureIgnoreCase) && String.IsNullOrEmpty(distNumber) && absEntry > 0)
                    {
                        distNumber = this.Connection.SerialNumber(absEntry);
                    }

                    // Each item line gets exactly one sub-line that carries its quantity, number,
                    // AbsEntry and LineId.
                    SubBusinessItemContainer subItemLine = new SubBusinessItemContainer();
                    subItemLine["Quantity"] = l.Header["Quantity"];
                    subItemLine["DistNumber"] = distNumber;
                    subItemLine["AbsEntry"] = absEntry;
                    subItemLine["LineId"] = l.Header["LineId"];
                    if (addSelectedQtyProperty)
                        subItemLine["SelectedQty"] = 0;
                    sl.SubLines.Add(subItemLine);
                }

                child.Properties.Add(sl);
            }

            return lp;
        }

        /// <summary>
        /// Unlike GetSU, this method has no status override, loads no business-object definition
        /// and reads no lines.
        /// </summary>
        public LicensePlate GetShortSU(string suCode, CylaLia.Tools.Documents.TransactionWMS transactionWMS)
        {

            string queryProductionOrders = "";

            // Production leaves out BPPackageNo and CardCode; Issue and every other transaction
            // type select the same five columns.
            switch (transactionWMS)
            {
                case CylaLia.Tools.Documents.TransactionWMS.Production:
                    queryProductionOrders = string.Format("SELECT \"Code\", \"U_Code\" AS \"SUCode\",  \"U_Status\" AS \"Status\" FROM \"@CT_WMS_OSTU\" WHERE \"U_Code\" = N'{0}'", EscapeSqlLiteral(suCode));
                    break;
                case CylaLia.Tools.Documents.TransactionWMS.Issue:
                    queryProductionOrders = string.Format("SELECT \"Code\", \"U_Code\" AS \"SUCode\",  \"U_Status\" AS \"Status\", \"U_BPPackageNo\" AS \"BPPackageNo\", \"U_CardCode\" AS \"CardCode\" FROM \"@CT_WMS_OSTU\" WHERE \"U_Code\" = N'{0}'", EscapeSqlLiteral(suCode));
                    break;
                default:
                    queryProductionOrders = string.Format("SELECT \"Code\", \"U_Code\" AS \"SUCode\",  \"U_Status\" AS \"Status\", \"U_BPPackageNo\" AS \"BPPackageNo\", \"U_CardCode\" AS \"CardCode\" FROM \"@CT_WMS_OSTU\" WHERE \"U_Code\" = N'{0}'", EscapeSqlLiteral(suCode));
                    break;
            }
            var suProps = this.Connection.ExecuteMultiFieldQuery(queryProductionOrders);

            if (suProps.Header.Count == 0)
            {
                throw new Exception("SU not found for code: " + suCode);
            }
            if (suProps.Header.GetValue<string>("Status").Equals("C", StringComparison.InvariantCultureIgnoreCase))
            {
                throw new Exception(string.Format(TranslatorFactory.GetTranslator(CylaLia.Configuration.WMSConfigurationHelper.Manager.GetUserLanguager(this.Connection.ServerName, this.Connection.DatabaseName, this.Connection.WMSUserName)).Translate("SU '{0}' closed"), suCode));
            }
            // Only the InDB and SUFullyPicked flags are set; the scan and end-of-transaction flags
            // that GetSU adds are left out.
            var lp = new LicensePlate();
            lp.Header.AddRange(suProps.Header);
            lp["InDB"] = true;
            lp["SUFullyPicked"] = false;

            SubBusinessItem child = new SubBusinessItem();
            lp.Childs.Add(child);
            return lp;
        }

        /// <summary>
        /// Single quotes are doubled so the value stays inside a quoted SQL literal, for example
        /// AB'C becomes AB''C. A null value becomes an empty string.
        /// </summary>
        private static string EscapeSqlLiteral(string value)
        {
            return (value ?? string.Empty).Replace("'", "''");
        }
    }

}

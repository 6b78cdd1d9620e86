/*
 * Saves license plates for a pick receipt and records their incoming stock in a single register
 * entry. For each plate it loads the existing storage-unit record or creates a new one, then
 * copies the plate's header fields into it. It then rewrites or appends one record line per
 * sub-line of every selected pick line, and adds a matching register line. Each plate is saved by
 * update or add before the next one. The register entry, which collects lines from all plates, is
 * added once after the loop, and the SDK's last error code is checked after each save.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using OpenNETCF.IoC;

using CylaLia.BaseLayer.DI;
using CylaLia.WebAPI.Model.BO;
using CylaLia.WebAPI.Model.BusinessItem;
using CylaLia.WebAPI.Model.BusinessItem.Base;
using CylaLia.WebAPI.Tools.Extensions;
using CylaLia.WebAPI.Tools;
using CylaLia.Connection;
using CylaLia.Core2;
using CylaLia.Core2.Queries;
using System.Data;
using System.Globalization;
using CylaLia.Core2.Beans;

namespace CylaLia.WebAPI.LicensePlates

{
    public partial class LicensePlateManager
    {
        /// <summary>
        /// Plates are matched to storage-unit records by their "Code" value, and new records get a
        /// generated key. baseDocType serves both as the register's target document type and as the
        /// document type filter in the batch and serial lookups. IsThisDocument picks the pick
        /// lines that belong to this receipt, and a null value takes all of them.
        /// </summary>
        public static void SaveLplForPickReceipt(WMSConnection conn, List<BusinessItem> licensePlates, int baseDocType, int receiptDocEntry = 0, Predicate<SubBusinessItemContainer> IsThisDocument = null)
        {
            // With an empty list, no code is generated and nothing is written.
            if (licensePlates.Count == 0) return;

            CodeGenerator SUCodeGenerator = RootWorkItem.Items.Get<CodeGenerator>("CT_WMS_OSTU");
            CodeGenerator trackingCodeGenerator = RootWorkItem.Items.Get<CodeGenerator>("CT_WMS_OIRG");

            CompanyService companyService = conn.Company.GetCompanyService();

            GeneralService trackingService = companyService.GetGeneralService("CT_WMS_OIRG");
            GeneralData trackingEntry = (GeneralData)trackingService.GetDataInterface(GeneralServiceDataInterfaces.gsGeneralData);
            GeneralDataCollection trackingLines = trackingEntry.Child("CT_WMS_IRG1");


            GeneralService sUService = companyService.GetGeneralService("CT_WMS_OSTU");

            // The register header is filled once, and every plate's lines are added to this same
            // entry.
            trackingEntry.SetProperty("U_TrgDocEnt", receiptDocEntry);
            trackingEntry.SetProperty("U_TrgDocType", baseDocType);

            // The register code is drawn before the loop, so it is generated even if no plate ends
            // up saved.
            var code = trackingCodeGenerator.GenerateCode(conn);
            trackingEntry.SetProperty("Code", code);
            foreach (BusinessItem licensePlate in licensePlates)
            {
                bool lplExists = false;
                // If the plate carries an "InDB" header field, it alone decides existence, and the
                // database is queried only when the field is missing.
                if (licensePlate.Header.Count(p => p.Name.Equals("InDB", StringComparison.InvariantCultureIgnoreCase)) > 0)
                {
                    lplExists = licensePlate["InDB"].ToString().Equals("true", StringComparison.InvariantCultureIgnoreCase);
                }
                else
                    lplExists = CylaLia.Base.Extensions.SU.SUExtensions.SUExistsCode(conn, licensePlate["Code"]);
                GeneralData sULicensePlate;
                GeneralDataCollection lPLLines;
                string code2;
                string login;
                if (lplExists)
                {
                    GeneralDataParams sULicensePlateParams = (GeneralDataParams)sUService.GetDataInterface(GeneralServiceDataInterfaces.gsGeneralDataParams);
                    // This resolves the record key ("Code") from the plate's own code, which is
                    // stored in "U_Code". The value is escaped through ToSqlText because it is
                    // built into the SQL text.
                    string SUDocEntry = conn.ExecuteScalar<string>($"SELECT \"Code\" FROM \"@CT_WMS_OSTU\" WHERE \"U_Code\" = N'{ToSqlText(licensePlate["Code"])}'");

                    sULicensePlateParams.SetProperty("Code", SUDocEntry);
                    sULicensePlate = sUService.GetByParams(sULicensePlateParams);
                }
                else
                {
                    sULicensePlate = (GeneralData)sUService.GetDataInterface(GeneralServiceDataInterfaces.gsGeneralData);
                }
                lPLLines = sULicensePlate.Child("CT_WMS_STU1");

                // Status is set before the header copy so that "O" is written to the record with
                // the other mapped fields.
                licensePlate["Status"] = ("O");
                // Only header properties with a DBField mapping are copied, and unmapped ones are
                // skipped.
                foreach (PropertyInfo prop in licensePlate.BusinessObject.Header)
                {
                    if (!string.IsNullOrEmpty(prop.DBField))
                        sULicensePlate.SetProperty(prop.DBField, licensePlate.Header[prop.Name]);
                }

                // New plates have no code yet, so their register lines get an empty plate code
                // here and are patched after the add.
                code2 =  lplExists ? (string)licensePlate["Code"] : "";

                // lplLineId runs 1-based across all selected pick lines of this plate. For
                // example, with two selected lines of 2 and 3 sub-lines the ids are 1 to 5.
                // equalityCount counts the register lines added for this plate.
                int lplLineId = 0;
                int equalityCount = 0;
                for (int pickIndex = 0; pickIndex < licensePlate.Childs[0].Properties.Count; pickIndex++)
                {
                    SubBusinessItemContainer stLicensePlateLine = licensePlate.Childs[0].Properties[pickIndex];
                    int pickDocEntry = Convert.ToInt32(stLicensePlateLine["DocEntry"], CultureInfo.InvariantCulture);
                    int pickLineNum = Convert.ToInt32(stLicensePlateLine["LineNum"], CultureInfo.InvariantCulture);
                    // This takes the highest receipt DocEntry whose lines reference this pick
                    // document and line.
                    int pickEntry = conn.ExecuteScalar<int>($"SELECT DISTINCT \"DocEntry\" FROM \"IGN1\" T0 WHERE T0.\"U_PickEntry\" = {pickDocEntry.ToString(CultureInfo.InvariantCulture)} AND T0.\"U_PickLine\" = {pickLineNum.ToString(CultureInfo.InvariantCulture)} ORDER BY \"DocEntry\" DESC");
                    
                    string itemManageType = ItemsExtensions.GetManageType(conn, stLicensePlateLine.GetValue<string>("ItemCode"));
                    // A pick line not selected by the predicate adds no lines, and it does not
                    // advance lplLineId.
                    if (IsThisDocument == null || IsThisDocument(stLicensePlateLine))
                    {
                        for (int snIndex = 0; snIndex < stLicensePlateLine.SubLines.Count; snIndex++)
                        {
                            lplLineId += 1;
                            SubBusinessItemContainer snLPLLine = stLicensePlateLine.SubLines[snIndex];

                            GeneralData lPLLine;
                            // Existing lines are reused by position lplLineId - 1 and
                            // overwritten; beyond the current line count new lines are appended.
                            if (lplExists && ((lplLineId - 1) < lPLLines.Count))
                            {
                                lPLLine = lPLLines.Item(lplLineId - 1);
                            }
                            else
                            {
                                lPLLine = lPLLines.Add();
                            }

                            lPLLine.SetProperty("U_ItemCode", stLicensePlateLine["ItemCode"]);
                            lPLLine.SetProperty("U_Quantity", snLPLLine["Quantity"]);
                            if (itemManageType.Equals("B", StringComparison.InvariantCultureIgnoreCase))
                            {
                                lPLLine.SetProperty("U_ManageType", "B");
                                // This reads the batch's internal entry from the inventory
                                // transaction log for the receipt found above, matching on item
                                // and batch number.
                                int mdAbsEntry = conn.ExecuteScalar<int>($@"SELECT DISTINCT T1.""MdAbsEntry"" FROM ""OITL"" T0
INNER JOIN ""ITL1"" T1 ON T0.""LogEntry"" = T1.""LogEntry""
INNER JOIN ""OBTN"" T2 ON T1.""MdAbsEntry"" = T2.""AbsEntry"" -- AND T1.""ItemCode"" = T2.""ItemCode"" AND T1.""SysNumber"" = T2.""SysNumber""
WHERE T0.""DocEntry"" = {pickEntry} AND T0.""DocType"" = {baseDocType} AND T0.""ItemCode"" = N'{ToSqlText(stLicensePlateLine["ItemCode"])}' AND T2.""DistNumber"" = N'{ToSqlText(snLPLLine["DistNumber"])}'");
                                lPLLine.SetProperty("U_SnOrBtnAbs", mdAbsEntry);
                            }
                            else if (itemManageType.Equals("S", StringComparison.InvariantCultureIgnoreCase))
                            {
                                lPLLine.SetProperty("U_ManageType", "S");
                                // This is the same lookup as for batches, but against serial
                                // numbers.
                                int mdAbsEntry = conn.ExecuteScalar<int>($@"SELECT DISTINCT T1.""MdAbsEntry"" FROM ""OITL"" T0
INNER JOIN ""ITL1"" T1 ON T0.""LogEntry"" = T1.""LogEntry""
INNER JOIN ""OSRN"" T2 ON T1.""MdAbsEntry"" = T2.""AbsEntry"" -- AND T1.""ItemCode"" = T2.""ItemCode"" AND T1.""SysNumber"" = T2.""SysNumber""
WHERE T0.""DocEntry"" = {pickEntry} AND T0.""DocType"" = {baseDocType} AND T0.""ItemCode"" = N'{ToSqlText(stLicensePlateLine["ItemCode"])}' AND T2.""DistNumber"" = N'{ToSqlText(snLPLLine["DistNumber"])}'");
                                lPLLine.SetProperty("U_SnOrBtnAbs", mdAbsEntry);
                            }
                            else
                            {
                                lPLLine.SetProperty("U_ManageType", "N");
                            }

                            // Each sub-line adds exactly one register line, marked as incoming.
                            GeneralData trLine = trackingLines.Add();
                            trLine.SetProperty("U_ItemCode", stLicensePlateLine["ItemCode"]);
                            trLine.SetProperty("U_WhsCode", licensePlate.Header["WhsCode"]);
                            trLine.SetProperty("U_LplCode", code2);
                            trLine.SetProperty("U_LplLineId", lplLineId);
                            trLine.SetProperty("U_Quantity", snLPLLine["Quantity"]);
                            trLine.SetProperty("U_Direction", "IN");
                            equalityCount++;
                        }
                    }
                }
                if (equalityCount == 0)
                    return;

                // An existing record is updated in place, and a new one is added with a freshly
                // generated key.
                if (lplExists)
                    sUService.Update(sULicensePlate);
                else
                {
                    login = new UDOCodeGeneratorEx(CylaLia.Core2.CoreManager.GetUDO(conn.Token, "CT_WMS_OSTU"), false).NextCode();
                    sULicensePlate.SetProperty("Code", login);
                    sUService.Add(sULicensePlate);
                    // Marking the plate as saved lets a later call on the same item skip the
                    // existence query and load the record instead.
                    licensePlate["InDB"] = true;

                    // This walks only the register lines added for this plate and sets SUCode to
                    // this plate's key.
                    for (int trIndex = trackingLines.Count - equalityCount; trIndex < trackingLines.Count; trIndex++)
                    {
                        trackingLines.Item(trIndex).SetProperty("SUCode", login);   
                    }
                }
                // This checks the SDK's last error after each plate's save, before the next plate
                // is handled.
                if (conn.Company.GetLastErrorCode() > 0)
                    throw new Exception($"License plate saving error with SAP code: {conn.Company.GetLastErrorCode()} and message: {conn.Company.GetLastErrorDescription()}");
            }
            // Register lines from every processed plate are written in this single add.
            trackingService.Add(trackingEntry);
            
            ((IDisposable)companyService).Dispose();
            if (conn.Company.GetLastErrorCode() > 0)
                throw new Exception($"Inventory register saving error with SAP code: {conn.Company.GetLastErrorCode()} and message: {conn.Company.GetLastErrorDescription()}");
        }

        /// <summary>
        /// Single quotes are doubled so the value can sit inside an N'...' literal, so A'B becomes
        /// A''B. A null value gives null.
        /// </summary>
        private static string ToSqlText(object value)
        {
            return value?.ToString().Replace("'", "''");
        }
    }
}

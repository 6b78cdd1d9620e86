/*
 * Creates, updates, closes and looks up inventory-register records held in the "CT_WMS_OIRG"
 * user-defined object, whose child table "CT_WMS_IRG1" carries one row per line keyed by U_LplCode
 * and U_LplLineId, with each header tied to a target document by U_TrgDocEnt and U_TrgDocType. New
 * header codes come from one CodeGenerator that the static constructor registers in RootWorkItem.
 * SaveInventoryRegister writes through the company's general service and hands off to
 * UpdateInventoryRegister when an open header already exists. PrepareSaveInventoryRegister only
 * builds the header and queues it for a caller-run transaction. Lookups run SQL through
 * Connection, and update, delete and close act on the open header ("U_Status" = 'O') that
 * GetIRCode picks.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using CylaLia.Base.Extensions;
using CylaLia.BaseLayer.DI;
using CylaLia.WebAPI.Model.BusinessItem;
using OpenNETCF.IoC;

namespace CylaLia.Base.SU
{
    public class IRManager
    {
        public const int IRSUSaveDocEntryValue = -1;
        public const int IRSUCloseDocEntryValue = -2;
        public const int IRSUPickAndPackFromSalesOrder = -4;
        public const int IRSUPickAndPackFromTransferRequest = -5;
        public const int IRSUPackagingSalesOrder = -6;

        /// <summary>
        /// Runs once, before the first use of IRManager. The Contains check means a generator
        /// already registered under "CT_WMS_OIRG" is kept, so every instance and every static call
        /// share one generator.
        /// </summary>
        static IRManager()
        {
            if (!RootWorkItem.Items.Contains("CT_WMS_OIRG"))
            {
                RootWorkItem.Items.Add(new WebAPI.Tools.CodeGenerator("CT_WMS_OIRG", 30), "CT_WMS_OIRG");
            }
        }
        /// <summary>
        /// Returns the shared generator. Touching this static member first runs the static
        /// constructor, so the key is registered by the time Get is called.
        /// </summary>
        public static WebAPI.Tools.CodeGenerator GetIRCodegenerator()
        {
            return RootWorkItem.Items.Get<WebAPI.Tools.CodeGenerator>("CT_WMS_OIRG");
        }

        public IRManager(CylaLia.Connection.WMSConnection connection)
        {
            this.Connection = connection;
        }


        public CylaLia.Connection.WMSConnection Connection { get; set; }

        /// <summary>
        /// Returns "" for a null or empty list without touching the database. If an open header
        /// exists for docEntry/docType and suAction is empty, the lines are merged into it by
        /// UpdateInventoryRegister, and baseIR is not applied. Otherwise a new header is added with
        /// a fresh code, and that code is returned.
        /// </summary>
        public string SaveInventoryRegister(List<CylaLia.WebAPI.Model.BusinessItem.SimpleBusinessItem> irLines, int docEntry, int docType, bool closeIR = true, string baseIR = "", string suAction = "")
        {
            if (irLines == null || irLines?.Count == 0)
            {
                return "";
            }

            // A non-empty suAction skips the merge and always adds a new header, so a document can
            // end up with more than one open header; GetIRCode then returns the one with the
            // highest Code.
            if (ExistsOpenedIR(docEntry, docType) && string.IsNullOrEmpty(suAction))
            {
                return UpdateInventoryRegister(irLines, docEntry, docType, closeIR);
            }

            var irCodeGen = RootWorkItem.Items.Get<WebAPI.Tools.CodeGenerator>("CT_WMS_OIRG");

            var Company = Connection.Company.GetCompanyService();
            var GenS = Company.GetGeneralService("CT_WMS_OIRG");
            GeneralData GenObj = (GeneralData)GenS.GetDataInterface(GeneralServiceDataInterfaces.gsGeneralData);
            GeneralDataCollection GenCol = GenObj.Child("CT_WMS_IRG1");
            GenObj.SetProperty("U_TrgDocEnt", docEntry);
            GenObj.SetProperty("U_TrgDocType", docType);
            // Only 'O' headers are found by ExistsOpenedIR and GetIRCode. Saving with closeIR true
            // therefore means the next save for the same document creates another header instead
            // of merging.
            if (closeIR)
            {
                GenObj.SetProperty("U_Status", "C");
            }
            else
            {
                GenObj.SetProperty("U_Status", "O");
            }
            // The code is generated before the header is added, so it is taken from the generator
            // even if GenS.Add later fails.
            var code = irCodeGen.GenerateCode(Connection);
            GenObj.SetProperty("Code", code);
            // U_BaseIR is left at its default unless a non-empty baseIR is given.
            if (!string.IsNullOrEmpty(baseIR))
            {
                GenObj.SetProperty("U_BaseIR", baseIR);
            }
            // One child row per input line. ItemCode, WhsCode, SUCode, SULine, SULineQty and
            // Direction are read through the indexer with no existence check, unlike the optional
            // keys tested below.
            foreach (var line in irLines)
            {
                var irGenDataObj = GenCol.Add();
                irGenDataObj.SetProperty("U_ItemCode", line.Header["ItemCode"]);
                irGenDataObj.SetProperty("U_WhsCode", line.Header["WhsCode"]);
                irGenDataObj.SetProperty("U_LplCode", line.Header["SUCode"]);
                irGenDataObj.SetProperty("U_LplLineId", line.Header["SULine"]);
                irGenDataObj.SetProperty("U_Quantity", line.Header["SULineQty"]);
                irGenDataObj.SetProperty("U_Direction", line.Header["Direction"]);
                // DocLineNum is optional and is read as an int before it is stored in U_DocLineId.
                if (line.Header.Exists(k => k.Name.EqualsICIC("DocLineNum")))
                {
                    var docLineNum = line.Header.GetValue<int>("DocLineNum");
                    irGenDataObj.SetProperty("U_DocLineId", docLineNum);
                }

                // The optional keys are matched by name ignoring case. A missing OriginalSU or
                // DistNumber stores "", and a missing OriginalSULn or OriginalSUQty stores 0.
                irGenDataObj.SetProperty("U_OriginalSU", line.Header.Where(pr => pr.Name.Equals("OriginalSU", StringComparison.InvariantCultureIgnoreCase)).Count() > 0 ? line.Header["OriginalSU"] : "");
                irGenDataObj.SetProperty("U_OriginalSULn", line.Header.Where(pr => pr.Name.Equals("OriginalSULn", StringComparison.InvariantCultureIgnoreCase)).Count() > 0 ? line.Header["OriginalSULn"] : 0);
                irGenDataObj.SetProperty("U_OriginalSUQty", line.Header.Where(pr => pr.Name.Equals("OriginalSUQty", StringComparison.InvariantCultureIgnoreCase)).Count() > 0 ? line.Header["OriginalSUQty"] : 0);
                irGenDataObj.SetProperty("U_DistNumber", line.Header.Where(pr => pr.Name.Equals("DistNumber", StringComparison.InvariantCultureIgnoreCase)).Count() > 0 ? line.Header["DistNumber"] : "");
            }
            // A single Add call stores the header together with all the child rows collected in
            // GenCol.
            GenS.Add(GenObj);
            Company.Dispose();
            return code;
        }

        /// <summary>
        /// Merges lines into the open header that GetIRCode returns. A line matches an existing row
        /// when its SUCode equals U_LplCode (ignoring case) and its SULine equals U_LplLineId. For
        /// a match, U_Quantity is replaced, not summed: row (LP1, 2, 5) plus input (lp1, 2, 8)
        /// leaves quantity 8. Input (LP1, 3, 4) has no match and is appended as a new row.
        /// </summary>
        public string UpdateInventoryRegister(List<CylaLia.WebAPI.Model.BusinessItem.SimpleBusinessItem> irLines, int docEntry, int docType, bool closeIR)
        {
            if (irLines.Count == 0)
            {
                return "";
            }
            var Company = Connection.Company.GetCompanyService();
            var GenS = Company.GetGeneralService("CT_WMS_OIRG");
            GeneralData GenObj = (GeneralData)GenS.GetDataInterface(GeneralServiceDataInterfaces.gsGeneralData);
            GeneralDataParams detailParam = (GeneralDataParams)GenS.GetDataInterface(GeneralServiceDataInterfaces.gsGeneralDataParams);
            var code = GetIRCode(docEntry, docType);
            detailParam.SetProperty("Code", code);

            GenObj = GenS.GetByParams(detailParam);
            GeneralDataCollection GenCol = GenObj.Child("CT_WMS_IRG1");
            // Computed once, before the loop. When the header starts with no rows, matching is
            // skipped for every line, so duplicate input lines each become their own row.
            var addOnly = GenCol.Count == 0;
            foreach (var line in irLines)
            {
                // itemCode holds the SUCode value, not ItemCode, and is compared with each row's
                // U_LplCode.
                var itemCode = line.Header.GetValue<string>("SUCode");
                var lineID = line.Header.GetValue<int>("SULine");
                GeneralData irGenDataObj = null;
                if (!addOnly)
                {
                    // A linear scan where the first match wins. When addOnly is false, rows
                    // appended earlier in this loop are in GenCol too, so a repeated input line
                    // updates the row that was just added instead of adding another.
                    for (int i = 0; i < GenCol.Count; i++)
                    {
                        GeneralData candidate = GenCol.Item(i);
                        string lpCode = Convert.ToString(candidate.GetProperty("U_LplCode"));
                        int lineNum = Convert.ToInt32(candidate.GetProperty("U_LplLineId"));
                        if (itemCode.Equals(lpCode, StringComparison.InvariantCultureIgnoreCase) && lineID == lineNum)
                        {
                            irGenDataObj = candidate;
                            break;
                        }
                    }
                }
                if (irGenDataObj != null) //update
                {
                    irGenDataObj.SetProperty("U_Quantity", line.Header["SULineQty"]);
                }
                else //add new
                {
                    irGenDataObj = GenCol.Add();
                    irGenDataObj.SetProperty("U_ItemCode", line.Header["ItemCode"]);
                    irGenDataObj.SetProperty("U_WhsCode", line.Header["WhsCode"]);
                    irGenDataObj.SetProperty("U_LplCode", line.Header["SUCode"]);
                    irGenDataObj.SetProperty("U_LplLineId", line.Header["SULine"]);
                    irGenDataObj.SetProperty("U_Quantity", line.Header["SULineQty"]);
                    irGenDataObj.SetProperty("U_Direction", line.Header["Direction"]);
                    if (line.Header.Exists(k => k.Name.EqualsICIC("DocLineNum")))
                    {
                        irGenDataObj.SetProperty("U_DocLineId", line.Header["DocLineNum"]);
                    }
                    irGenDataObj.SetProperty("U_DistNumber", line.Header.Where(pr => pr.Name.Equals("DistNumber", StringComparison.InvariantCultureIgnoreCase)).Count() > 0 ? line.Header["DistNumber"] : "");
                    irGenDataObj.SetProperty("U_OriginalSU", line.Header.Where(pr => pr.Name.Equals("OriginalSU", StringComparison.InvariantCultureIgnoreCase)).Count() > 0 ? line.Header["OriginalSU"] : "");
                    // On this add path, a missing OriginalSULn or OriginalSUQty stores "" rather
                    // than 0.
                    irGenDataObj.SetProperty("U_OriginalSULn", line.Header.Where(pr => pr.Name.Equals("OriginalSULn", StringComparison.InvariantCultureIgnoreCase)).Count() > 0 ? line.Header["OriginalSULn"] : "");
                    irGenDataObj.SetProperty("U_OriginalSUQty", line.Header.Where(pr => pr.Name.Equals("OriginalSUQty", StringComparison.InvariantCultureIgnoreCase)).Count() > 0 ? line.Header["OriginalSUQty"] : "");
                }
            }
            // The status can only move to 'C' here; a false closeIR leaves it as it was and never
            // reopens a header.
            if (closeIR)
            {
                GenObj.SetProperty("U_Status", "C");
            }
            // Update writes the header status together with every changed and added child row.
            GenS.Update(GenObj);
            Company.Dispose();
            return code;
        }

        /// <summary>
        /// Builds the same header and rows as SaveInventoryRegister, but does not check for an
        /// existing open header and does not store anything itself. The populated GeneralData is
        /// queued in suOperations, and the record exists only once the caller runs those
        /// operations. The returned code is valid before that happens.
        /// </summary>
        public string PrepareSaveInventoryRegister(CylaLia.BaseLayer.DI.CompanyService cmpService,
            CylaLia.BaseLayer.DI.GeneralService genService, List<SUOperationsToDoInTransaction> suOperations,
            List<CylaLia.WebAPI.Model.BusinessItem.SimpleBusinessItem> irLines, int docEntry,
            int docType, bool closeIR = true, string baseIR = "", string suAction = "")
        {
            if (irLines.Count == 0)
            {
                return "";
            }

            var irCodeGen = RootWorkItem.Items.Get<WebAPI.Tools.CodeGenerator>("CT_WMS_OIRG");
            GeneralData GenObj = (GeneralData)genService.GetDataInterface(GeneralServiceDataInterfaces.gsGeneralData);
            GeneralDataCollection GenCol = GenObj.Child("CT_WMS_IRG1");
            GenObj.SetProperty("U_TrgDocEnt", docEntry);
            GenObj.SetProperty("U_TrgDocType", docType);
            if (closeIR)
            {
                GenObj.SetProperty("U_Status", "C");
            }
            else
            {
                GenObj.SetProperty("U_Status", "O");
            }
            // The code is drawn from the shared generator now, while nothing has been saved yet.
            var code = irCodeGen.GenerateCode(Connection);
            GenObj.SetProperty("Code", code);

            if (!string.IsNullOrEmpty(baseIR))
            {
                GenObj.SetProperty("U_BaseIR", baseIR);
            }
            foreach (var line in irLines)
            {
                var irGenDataObj = GenCol.Add();
                irGenDataObj.SetProperty("U_ItemCode", line.Header["ItemCode"]);
                irGenDataObj.SetProperty("U_WhsCode", line.Header["WhsCode"]);
                irGenDataObj.SetProperty("U_LplCode", line.Header["SUCode"]);
                irGenDataObj.SetProperty("U_LplLineId", line.Header["SULine"]);
                irGenDataObj.SetProperty("U_Quantity", line.Header["SULineQty"]);
                irGenDataObj.SetProperty("U_Direction", line.Header["Direction"]);
                if (line.Header.Exists(k => k.Name.EqualsICIC("DocLineNum")))
                {
                    irGenDataObj.SetProperty("U_DocLineId", line.Header["DocLineNum"]);
                }
                irGenDataObj.SetProperty("U_OriginalSU", line.Header.Where(pr => pr.Name.Equals("OriginalSU", StringComparison.InvariantCultureIgnoreCase)).Count() > 0 ? line.Header["OriginalSU"] : "");
                irGenDataObj.SetProperty("U_OriginalSULn", line.Header.Where(pr => pr.Name.Equals("OriginalSULn", StringComparison.InvariantCultureIgnoreCase)).Count() > 0 ? line.Header["OriginalSULn"] : 0);
                irGenDataObj.SetProperty("U_OriginalSUQty", line.Header.Where(pr => pr.Name.Equals("OriginalSUQty", StringComparison.InvariantCultureIgnoreCase)).Count() > 0 ? line.Header["OriginalSUQty"] : 0);
                irGenDataObj.SetProperty("U_DistNumber", line.Header.Where(pr => pr.Name.Equals("DistNumber", StringComparison.InvariantCultureIgnoreCase)).Count() > 0 ? line.Header["DistNumber"] : "");
            }
            // IsUpdate false marks the queued object as a new record rather than a change to an
            // existing one.
            var operation = new SUOperationsToDoInTransaction();
            operation.ObjectType = GeneratServiceTypeEnum.CT_WMS_OIRG;
            operation.UpdatedObject = GenObj;
            operation.IsUpdate = false;
            suOperations.Add(operation);
            return code;
        }

        /// <summary>
        /// True when at least one open header exists for the document; more than one open header
        /// also gives true.
        /// </summary>
        public bool ExistsOpenedIR(int docentry, int docType)
        {
            string query = $@"SELECT COUNT(*) FROM ""@CT_WMS_OIRG"" {this.Connection.GetWithNoLock()} WHERE ""U_Status"" = 'O' AND ""U_TrgDocEnt"" = {docentry} AND ""U_TrgDocType"" = {docType}";
            var count = this.Connection.ExecuteScalar<int>(query);
            return count != 0;
        }


        public bool ExistsOpenedIR(List<int> docentries, int docType)
        {
            // Returns early because an empty list would produce "IN ()", which is not valid SQL.
            // For [10, 12] the filter becomes IN (10,12).
            if (docentries.Count == 0)
            {
                return false;
            }
            string query = $@"SELECT COUNT(*) FROM ""@CT_WMS_OIRG"" {this.Connection.GetWithNoLock()} " +
                           $@"WHERE ""U_Status"" = 'O' AND ""U_TrgDocEnt"" in ({string.Join(",", docentries)}) AND ""U_TrgDocType"" = {docType}";
            var count = this.Connection.ExecuteScalar<int>(query);
            return count != 0;
        }



        /// <summary>
        /// Picks the open header with the highest Code, using the column's own ordering. Callers
        /// treat a null or empty result as "no open header".
        /// </summary>
        public string GetIRCode(int docEntry, int docType)
        {

            string query = $@"SELECT TOP 1 ""Code"" FROM ""@CT_WMS_OIRG"" {this.Connection.GetWithNoLock()} WHERE ""U_Status"" = 'O' AND ""U_TrgDocEnt"" = {docEntry} AND ""U_TrgDocType"" = {docType} ORDER BY ""Code"" DESC";
            var code = this.Connection.ExecuteScalar<string>(query);
            return code;
        }

        public string GetLastSUCodeForPickReceipt(int targetdocEntry, int targetdoctype, string suStatus = "PR")
        {
            var query = $@"SELECT TOP 1 T2.""U_Code"" FROM ""@CT_WMS_IRG1"" T0 {this.Connection.GetWithNoLock()} " +
                        $@"INNER JOIN ""@CT_WMS_OIRG"" T1 ON T1.""Code"" = T0.""Code"" INNER JOIN ""@CT_WMS_OSTU"" T2 ON T0.""U_LplCode"" = T2.""Code"" " +
                          $@"WHERE T1.""U_Status"" = 'O' AND T2.""U_Status"" = '{suStatus?.Replace("'", "''")}' AND  T1.""U_TrgDocEnt"" = {targetdocEntry} AND T1.""U_TrgDocType"" = {targetdoctype} ORDER BY T0.""U_LplCode"" DESC";
            var suCode = this.Connection.ExecuteScalar<string>(query);
            return suCode;
        }

        public List<string> GetSUCodesForReceipt(int docEntry, int docType)
        {
            var query = $@"SELECT DISTINCT T2.""U_Code"" FROM ""@CT_WMS_IRG1"" T0 {this.Connection.GetWithNoLock()} " +
                        $@"INNER JOIN ""@CT_WMS_OIRG"" T1 {this.Connection.GetWithNoLock()} ON T1.""Code"" = T0.""Code"" INNER JOIN ""@CT_WMS_OSTU"" T2 {this.Connection.GetWithNoLock()} ON T0.""U_LplCode"" = T2.""Code"" " +
                          $@"WHERE T1.""U_Status"" = 'O' AND T2.""U_Status"" IN ('PR', 'CR') AND  T1.""U_TrgDocEnt"" = {docEntry} AND T1.""U_TrgDocType"" = {docType}";
            int count = 0;
            var suCodes = this.Connection.ExecuteList(query, out count);
            return suCodes.Select(s => s.Header.GetValue<string>("U_Code")).ToList();
        }

        /// <summary>
        /// Same join as GetSUCodesForReceipt but with no status filter on either table, so rows
        /// under closed headers are included too.
        /// </summary>
        public List<string> GetSUCodes(int docEntry, int docType)
        {
            var query = $@"SELECT DISTINCT T2.""U_Code"" FROM ""@CT_WMS_IRG1"" T0 {this.Connection.GetWithNoLock()} " +
                        $@"INNER JOIN ""@CT_WMS_OIRG"" T1 {this.Connection.GetWithNoLock()} ON T1.""Code"" = T0.""Code"" INNER JOIN ""@CT_WMS_OSTU"" T2 {this.Connection.GetWithNoLock()} ON T0.""U_LplCode"" = T2.""Code"" " +
                          $@"WHERE T1.""U_TrgDocEnt"" = {docEntry} AND T1.""U_TrgDocType"" = {docType}";
            int count = 0;
            var suCodes = this.Connection.ExecuteList(query, out count);
            return suCodes.Select(s => s.Header.GetValue<string>("U_Code")).ToList();
        }



        public List<string> GetSUCodesFromIR(string irCode)
        {
            string noLock = this.Connection.GetWithNoLock();
            var query = "SELECT DISTINCT T2.\"U_Code\" FROM \"@CT_WMS_IRG1\" T0 " + noLock +
                          "INNER JOIN \"@CT_WMS_OIRG\" T1 " + noLock + " ON T1.\"Code\" = T0.\"Code\" AND T1.\"Code\" = '" + irCode?.Replace("'", "''") + "' " +
                          "INNER JOIN \"@CT_WMS_OSTU\" T2 " + noLock + " ON T0.\"U_LplCode\" = T2.\"Code\" AND T2.\"U_Parent\" = '' ";
            int count = 0;
            var suCodes = this.Connection.ExecuteList(query, out count);
            return suCodes.Select(s => s.Header.GetValue<string>("U_Code")).ToList();
        }

        public void AddToInventoryRegister(List<CylaLia.WebAPI.Model.BusinessItem.SimpleBusinessItem> irLines, int docEntry, int docType)
        {
        }

        /// <summary>
        /// Removes the open header with the highest Code through the general service, along with
        /// the rows the service deletes with it. Does nothing when no open header exists, and other
        /// open headers for the same document are left in place.
        /// </summary>
        public void DeleteInventoryRegister(int docEntry, int docType)
        {
            var code = GetIRCode(docEntry, docType);
            if (string.IsNullOrEmpty(code))
            {
                return;
            }

            var Company = Connection.Company.GetCompanyService();
            var GenS = Company.GetGeneralService("CT_WMS_OIRG");
            GeneralData GenObj = (GeneralData)GenS.GetDataInterface(GeneralServiceDataInterfaces.gsGeneralData);
            GeneralDataParams detailParam = (GeneralDataParams)GenS.GetDataInterface(GeneralServiceDataInterfaces.gsGeneralDataParams);

            detailParam.SetProperty("Code", code);
            GenS.Delete(detailParam);
            Company.Dispose();
        }

        public void GetDataFromIR(int docEntry, int docType)
        {
            // Any docType other than -4 throws before a query runs.
            if (docType != -4)
            {
                throw new Exception("This is only available for WMS pick list");
            }
            var noLock = this.Connection.GetWithNoLock();
            // Selects the header and child columns of open headers for the document, restricted to
            // child rows whose U_LplCode is ''.
            var query = "SELECT * FROM \"@CT_WMS_OIRG\" T0 " + noLock +
                        "INNER JOIN \"@CT_WMS_IRG1\" T1 " + noLock +
                        string.Format(" ON T1.\"Code\" = T0.\"Code\" WHERE T0.\"U_TrgDocEnt\" = {0} AND T0.\"U_TrgDocType\" = {1} AND T0.\"U_Status\" = 'O' AND T1.\"U_LplCode\" = ''", docEntry, docType);
            int count = 0;
            var irLines = this.Connection.ExecuteList(query, out count);

            CylaLia.WebAPI.Model.BusinessItem.BusinessItem businessItem = new BusinessItem();
            CylaLia.WebAPI.Model.BusinessItem.SubBusinessItem subitem = new SubBusinessItem();
            businessItem.Childs.Add(subitem);

            foreach (var line in irLines)
            {
            }
        }

        /// <summary>
        /// Closes only the open header that GetIRCode returns, through a direct UPDATE rather than
        /// the general service. A document with no open header is left untouched.
        /// </summary>
        public void CloseIR(int docEntry, int docType)
        {
            var code = GetIRCode(docEntry, docType);
            if (string.IsNullOrEmpty(code))
            {
                return;
            }
            this.Connection.ExecuteQuery("UPDATE \"@CT_WMS_OIRG\" SET \"U_Status\" ='C' WHERE \"Code\" = '" + code.Replace("'", "''") + "'");
        }
    }
}

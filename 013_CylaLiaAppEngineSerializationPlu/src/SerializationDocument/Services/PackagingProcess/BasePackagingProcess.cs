/*
 * Packs a document's serial numbers into storage units, each identified by an SSCC, following a
 * packaging instruction whose header is layer 0 and whose details are numbered layers. Helper
 * queries read the user tables @CT_SR_OSDS (serial rows) and @CT_SR_ODSU (storage-unit rows). Most
 * queries are scoped to serialNumberModel.U_BaseEntry and the "Out" direction. Instruction helpers
 * derive pack rules, layer ids and capacities from packagingInstructionModel.
 * CheckDoFinishBottomSU, DoFinishSU and CheckDoFinishParentSU then mark full units "F" in memory,
 * walking up the Out hierarchy list, while derived classes supply Execute and
 * PreparingParentSUHierarchy.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization;
using CylaLia.AppEngine.SerializationPlugin.Models.Models.PackagingStandard;
using CylaLia.AppEngine.SerializationPlugin.Models.Models.TransactionSerialNumber;
using CylaLia.AppEngine.SerializationPlugin.Models.Models.TransactionStorageUnitHierarchy;
using CylaLia.AppEngine.SerializationPlugin.Models.Serializers.TransactionStorageUnitHierarchy;
using CylaLia.Core2;
using CylaLia.Core2.Connection;
using CylaLia.Core2.DI.Database;
using CylaLia.Serialization.Objects.SerializationDocument.TransactionStorageUnitHierarchy;
using System;
using System.Collections.Generic;
using System.Linq;
using TransactionStorageUnitHierarchy = CylaLia.AppEngine.SerializationPlugin.Models.Models.TransactionStorageUnitHierarchy.TransactionStorageUnitHierarchy;

namespace CylaLia.AppEngine.SerializationPlugin.SerializationDocument.Services.PackagingProcess
{
    /// <summary>
    /// State comes from the constructor and is shared by every helper. The query helpers depend on
    /// token and serialNumberModel.U_BaseEntry, and the layer helpers depend on
    /// packagingInstructionModel.
    /// </summary>
    public class BasePackagingProcess
    {
        /// <summary>
        /// Session token passed to every QueryManager.Execute call, so all queries run against the
        /// same company connection.
        /// </summary>
        protected string token { get; set; }
        protected bool reUseStorageUnit { get; set; }
        protected TransactionSerialNumber serialNumberModel { get; set; }
        protected PackagingInstruction packagingInstructionModel { get; set; }
        /// <summary>
        /// Incoming storage-unit chain; GetBotttomSUModelIn treats its last element as the bottom
        /// unit.
        /// </summary>
        protected List<TransactionStorageUnitHierarchy> listStorageUnitHierarchyModelIn { get; set; }
        /// <summary>
        /// Outgoing storage units, searched by SSCC when CheckDoFinishParentSU walks from a child
        /// to its parent.
        /// </summary>
        protected List<TransactionStorageUnitHierarchy> listStorageUnitHierarchyModelOut { get; set; }
        private ISerializerHandler serlializerHandler { get; set; }
        /// <summary>
        /// The lists are stored as references, so status changes made by DoFinishSU on Out entries
        /// are visible to whoever passed the list in.
        /// </summary>
        public BasePackagingProcess(string token, bool reUseStorageUnit, ISerializerHandler serlializerHandler, TransactionSerialNumber serialNumberModel, PackagingInstruction packagingInstructionModel, List<TransactionStorageUnitHierarchy> listStorageUnitHierarchyModelIn, List<TransactionStorageUnitHierarchy> listStorageUnitHierarchyModelOut)
        {
            this.token = token;
            this.reUseStorageUnit = reUseStorageUnit;
            this.serlializerHandler = serlializerHandler;
            this.serialNumberModel = serialNumberModel;
            this.packagingInstructionModel = packagingInstructionModel;
            this.listStorageUnitHierarchyModelIn = listStorageUnitHierarchyModelIn;
            this.listStorageUnitHierarchyModelOut = listStorageUnitHierarchyModelOut;

        }
        /// <summary>
        /// Counts the serial rows already packed into the given SSCC for this document on the Out
        /// side; CheckDoFinishBottomSU compares this count with the layer capacity.
        /// </summary>
        private int GetSUCount(string sscc)
        {
            string sQuery = $@"
SELECT 
    COUNT(""U_SSCC"") AS ""Count"" 
FROM ""@CT_SR_OSDS""
WHERE
    ""U_BaseEntry"" = {Parameters.ParseParameter(serialNumberModel.U_BaseEntry)}
    AND ""U_Direction"" = {Parameters.ParseParameter("Out")}
    AND ""U_SSCC"" = {Parameters.ParseParameter(sscc)}
";
            var queryManager = new QueryManager();
            queryManager.CommandText = sQuery;
            int result = 0;
            using (var qRs = queryManager.Execute(token))
            {
                // With no record the count stays 0, so an unknown SSCC reads as an empty unit.
                if (qRs.RecordCount > 0)
                    result = qRs.Fields.Item("Count").Value;
            }

            return result;
        }
        private int GetSUParentCount(string sscc)
        {
            string sQuery = $@"
SELECT 
COUNT(""U_SSCC"") AS ""Count"" 
FROM ""@CT_SR_ODSU""
WHERE
    ""U_BaseEntry"" = {Parameters.ParseParameter(serialNumberModel.U_BaseEntry)}
    AND ""U_Direction"" = {Parameters.ParseParameter("Out")}
    AND ""U_ParentSSCC"" = {Parameters.ParseParameter(sscc)}
";
            var queryManager = new QueryManager();
            queryManager.CommandText = sQuery;
            int result = 0;
            using (var qRs = queryManager.Execute(token))
            {
                if (qRs.RecordCount > 0)
                    result = qRs.Fields.Item("Count").Value;
            }

            return result;
        }
        /// <summary>
        /// Asks the stored procedure CT_WMS_SSCCGenerator for a new SSCC, using the company's user
        /// signature and the document entry. Returns "" when the procedure yields no row.
        /// </summary>
        public static string GenerateSSCC(string token, int docEntry)
        {
            string sscc = "";
            string sQuery = "";
            // HANA needs CALL syntax; any other database type gets EXEC with the same arguments.
            if (ConnectionHolder.DbType == DatabaseType.Hana)
                sQuery = string.Format("CALL \"CT_WMS_SSCCGenerator\" ({0}, 'CT_SR_Document', '{1}', '', '')", ConnectionHolder.GetCompany(token).UserSignature, docEntry);
            else
                sQuery = string.Format("EXEC CT_WMS_SSCCGenerator {0}, 'CT_SR_Document', '{1}', '', '' ", ConnectionHolder.GetCompany(token).UserSignature, docEntry);

            var queryManager = new QueryManager();
            queryManager.CommandText = sQuery;
            using (var qRs = queryManager.Execute(token))
            {
                if (qRs.RecordCount > 0)
                    sscc = qRs.Fields.Item(0).Value;
            }

            return sscc;
        }
        /// <summary>
        /// Loads one storage-unit record by its Code through the CT_SR_Doc_SU UDO and converts it
        /// to a model with the registered serializer. The token argument is used here instead of
        /// the field.
        /// </summary>
        protected TransactionStorageUnitHierarchy GetSUHierarchyModel(string token, string code)
        {
            var suHierarchyUDOO = (ITransactionStorageUnitHierarchy)CoreManager.GetUDO(token, "CT_SR_Doc_SU");

            // A non-zero GetByKey result means the key was not found, which becomes a
            // KeyNotFoundException.
            if (suHierarchyUDOO.GetByKey(code) != 0)
                throw new KeyNotFoundException();

            var suHierachytModel = serlializerHandler.Get<TransactionStorageUnitHierarchySerializer>().ToModel(suHierarchyUDOO);

            return suHierachytModel;
        }
        /// <summary>
        /// Looks up the Code of this document's Out storage unit with the given SSCC. Only one Code
        /// is read even if several rows match, and "" means none exists.
        /// </summary>
        public string GetSUCodeOut(string sscc)
        {
            string sQuery = $@"
SELECT 
    ""Code"" AS ""Code"" 
FROM ""@CT_SR_ODSU""
WHERE 
    ""U_BaseEntry"" = {Parameters.ParseParameter(serialNumberModel.U_BaseEntry)}
    AND ""U_Direction"" = {Parameters.ParseParameter("Out")}
    AND ""U_SSCC"" = {Parameters.ParseParameter(sscc)}
";
            var queryManager = new QueryManager();
            queryManager.CommandText = sQuery;
            string result = "";
            using (var qRs = queryManager.Execute(token))
            {
                if (qRs.RecordCount > 0)
                    result = qRs.Fields.Item("Code").Value;
            }

            return result;
        }

        /// <summary>
        /// Same lookup as GetSUCodeOut but for the "In" direction.
        /// </summary>
        public string GetSUCodeIn(string sscc)
        {
            string sQuery = $@"
SELECT 
    ""Code"" AS ""Code"" 
FROM ""@CT_SR_ODSU""
WHERE 
    ""U_BaseEntry"" = {Parameters.ParseParameter(serialNumberModel.U_BaseEntry)}
    AND ""U_Direction"" = {Parameters.ParseParameter("In")}
    AND ""U_SSCC"" = {Parameters.ParseParameter(sscc)}
";
            var queryManager = new QueryManager();
            queryManager.CommandText = sQuery;
            string result = "";
            using (var qRs = queryManager.Execute(token))
            {
                if (qRs.RecordCount > 0)
                    result = qRs.Fields.Item("Code").Value;
            }

            return result;
        }
        /// <summary>
        /// Finds the Code of a still-open ("O") Out storage unit on the given layer of this
        /// document, or "" if none is open.
        /// </summary>
        protected string GetOpenSUCode(int layerId)
        {
            string sQuery = $@"
SELECT 
    T0.""Code"" AS ""Code"" 
FROM ""@CT_SR_ODSU"" T0
WHERE 
    T0.""U_BaseEntry"" = {Parameters.ParseParameter(serialNumberModel.U_BaseEntry)}
    AND T0.""U_Direction"" = {Parameters.ParseParameter("Out")}
    AND T0.""U_LayerStatus"" = {Parameters.ParseParameter("O")}
    AND T0.""U_LayerId"" = {Parameters.ParseParameter(layerId)}
";
            var queryManager = new QueryManager();
            queryManager.CommandText = sQuery;
            string result = "";
            using (var qRs = queryManager.Execute(token))
            {
                if (qRs.RecordCount > 0)
                    result = qRs.Fields.Item("Code").Value;
            }

            return result;
        }
        /// <summary>
        /// Enumerable.Last throws InvalidOperationException when the In list is empty.
        /// </summary>
        protected TransactionStorageUnitHierarchy GetBotttomSUModelIn()
        {
            return this.listStorageUnitHierarchyModelIn.Last();
        }
        /// <summary>
        /// Checks whether any Out storage unit with this SSCC is finished. The query has no
        /// base-entry filter, so a unit finished on another document also counts.
        /// </summary>
        protected bool CheckIsSUInAlreadyUsed(string sscc)
        {
            string sQuery = $@"
SELECT 
    ""U_LayerStatus"" AS ""LayerStatus"" 
FROM ""@CT_SR_ODSU""
WHERE 
    ""U_Direction"" = {Parameters.ParseParameter("Out")}
    AND ""U_SSCC"" = {Parameters.ParseParameter(sscc)}
";
            var queryManager = new QueryManager();
            queryManager.CommandText = sQuery;
            string result = "";
            using (var qRs = queryManager.Execute(token))
            {
                if (qRs.RecordCount > 0)
                    result = qRs.Fields.Item("LayerStatus").Value;
            }

            // A missing row leaves "" and yields false. Only status "F" (set by DoFinishSU) counts
            // as used, and the comparison ignores case.
            return result.Equals("F", StringComparison.CurrentCultureIgnoreCase);
        }
        /// <summary>
        /// The +1 counts the serial number about to be added, which is not yet stored. Example:
        /// capacity 10 with 9 stored gives 9 + 1 = 10 ≥ 10, so the unit is finished and its parents
        /// are checked.
        /// </summary>
        protected void CheckDoFinishBottomSU(TransactionStorageUnitHierarchy suModel)
        {
            if (GetSUCount(suModel.U_SSCC) + 1 >= GetMaxPackSize(suModel.U_LayerId.Value))
            {
                DoFinishSU(suModel);
                this.CheckDoFinishParentSU(suModel);
            }
        }
        /// <summary>
        /// Finishes parent units bottom-up. It stops as soon as a parent is not full or has no
        /// parent SSCC.
        /// </summary>
        protected void CheckDoFinishParentSU(TransactionStorageUnitHierarchy suModel)
        {
            // Returns early when the child has no parent in the Out list, including when
            // U_ParentSSCC is null.
            var parentSU = this.listStorageUnitHierarchyModelOut.FirstOrDefault(prp => prp.U_SSCC.Equals(suModel.U_ParentSSCC, StringComparison.CurrentCultureIgnoreCase));

            if (parentSU == null) return;

            int count = this.GetSUParentCount(parentSU.U_SSCC);

            // A child without a Code is not saved yet, so the database count misses it and it is
            // added by hand.
            if (string.IsNullOrEmpty(suModel.Code))
                count++;

            // Example: parent capacity 4 with 3 saved children plus one unsaved child gives 4 ≥ 4,
            // so the parent is finished.
            if (count >= GetMaxPackSize(parentSU.U_LayerId.Value))
            {
                this.DoFinishSU(parentSU);
                if (!string.IsNullOrEmpty(parentSU.U_ParentSSCC))
                    this.CheckDoFinishParentSU(parentSU);
            }

        }
        /// <summary>
        /// Takes the pack rule of the deepest storage-unit detail (highest U_Layer) whose rule is
        /// not "N". When no detail qualifies, the header rule is used, which may itself be "N".
        /// </summary>
        protected string FindPackRule()
        {
            var packRule = packagingInstructionModel.InstructionDetails
                .Where(prp => prp.U_IsSU.Equals("Y", StringComparison.CurrentCultureIgnoreCase) && !prp.U_PackRule.Equals("N", StringComparison.CurrentCultureIgnoreCase))
                .OrderByDescending(prp => prp.U_Layer)
                .FirstOrDefault()?.U_PackRule;

            if (packRule == null || packRule.Equals("N", StringComparison.CurrentCultureIgnoreCase))
                packRule = packagingInstructionModel.U_PackRule;

            return packRule;
        }
        protected int FindBottonLayerId()
        {
            // The deepest storage-unit layer is the highest layer number. When no detail is
            // marked as a storage unit, the result falls back to layer 0.
            int? result = this.packagingInstructionModel.InstructionDetails
                .Where(prp => prp.U_IsSU.Equals("Y", StringComparison.CurrentCultureIgnoreCase))
                .Max(prp => prp.U_Layer) ?? 0;

            // A header that is not a storage unit cannot act as layer 0, so -1 marks that no
            // storage-unit layer exists.
            if (result == 0 && !packagingInstructionModel.U_IsSU.Equals("Y", StringComparison.CurrentCultureIgnoreCase))
                result = -1;

            return result.Value;
        }
        /// <summary>
        /// Returns the layer above currentLayerId that holds the parent storage unit, falling back
        /// to the header layer 0.
        /// </summary>
        protected int FindParentSULayerId(int currentLayerId)
        {
            int result = 0;
            var levels = this.packagingInstructionModel.InstructionDetails
                .Where(prp => prp.U_Layer < currentLayerId && prp.U_IsSU.Equals("Y", StringComparison.CurrentCultureIgnoreCase));

            // Last() takes the final match in list order. That is the nearest layer above only
            // when InstructionDetails is sorted ascending by layer.
            if (levels.Count() > 0)
                result = levels.Last().U_Layer.Value;

            // When no detail layer was found and the header is not a storage unit, -1 is
            // returned.
            if (result == 0 && !packagingInstructionModel.U_IsSU.Equals("Y", StringComparison.CurrentCultureIgnoreCase))
                return -1;
            else
                return result;
        }
        /// <summary>
        /// Finds an open Out storage unit on the given layer that already holds serials of this
        /// document. The pack rule narrows which units may be joined, and "" is returned when none
        /// fits.
        /// </summary>
        protected string FindLastBottomOpenSUCode(string packRule, int layerId)
        {
            string sQuery = $@"
SELECT
    DISTINCT T1.""Code"" 
FROM ""@CT_SR_OSDS"" T0
    INNER JOIN ""@CT_SR_ODSU"" T1 ON T1.""U_SSCC"" = T0.""U_SSCC""
WHERE 
    T0.""U_BaseEntry"" = {Parameters.ParseParameter(serialNumberModel.U_BaseEntry)} 
    AND T0.""U_Direction"" = {Parameters.ParseParameter("Out")}
    AND T1.""U_Direction"" = {Parameters.ParseParameter("Out")}
    AND T1.""U_LayerId"" = {Parameters.ParseParameter(layerId)}
    AND T1.""U_LayerStatus"" = {Parameters.ParseParameter("O")}
";
            // Any rule other than "N" allows only units holding the same item code and revision;
            // packRule must not be null, since Equals is called on it.
            if (!packRule.Equals("N", StringComparison.CurrentCultureIgnoreCase))
            {
                sQuery += $@"
    AND T0.""U_ItemCode"" = {Parameters.ParseParameter(this.serialNumberModel.U_ItemCode)}
    AND T0.""U_Revision"" = {Parameters.ParseParameter(this.serialNumberModel.U_Revision)}
";
            }

            // "SB" additionally requires the same U_DistNumber as the current serial number.
            if (packRule.Equals("SB", StringComparison.CurrentCultureIgnoreCase))
            {
                sQuery += $@"
    AND T0.""U_DistNumber"" = {Parameters.ParseParameter(this.serialNumberModel.U_DistNumber)}
";
            }

            var queryManager = new QueryManager();
            queryManager.CommandText = sQuery;
            string result = "";
            using (var qRs = queryManager.Execute(token))
            {
                if (qRs.RecordCount > 0)
                    result = qRs.Fields.Item("Code").Value;
            }

            return result;
        }
        /// <summary>
        /// Returns how many items a unit on layerId holds. The layer's own count is multiplied by
        /// every detail count below it down to the last non-storage-unit layer. Example: header max
        /// 2, layer 1 (SU) count 4, layer 2 (non-SU) count 10 gives 2 × 4 × 10 = 80 for layer 0 and
        /// 4 × 10 = 40 for layer 1.
        /// </summary>
        protected double GetMaxPackSize(int layerId)
        {
            double? maxPackSize = 0;
            if (layerId == 0)
            {
                maxPackSize = this.packagingInstructionModel.U_MaxPackSize.Value;
            }
            else
            {
                var level = this.packagingInstructionModel.InstructionDetails.FirstOrDefault(prp => prp.U_Layer == layerId);

                // A layer without a detail leaves null here, and the final .Value then throws
                // InvalidOperationException.
                maxPackSize = level?.U_Count.Value;
            }

            // When no non-storage-unit layer lies below, nextLayerId is null. The comparison with
            // null is then false for every detail, so the layer's own count is returned unchanged.
            var nextLayerId = this.packagingInstructionModel.InstructionDetails
                .LastOrDefault(prp => prp.U_IsSU.Equals("N", StringComparison.InvariantCultureIgnoreCase) && prp.U_Layer.Value > layerId)?.U_Layer;

            this.packagingInstructionModel.InstructionDetails
                .Where(prp => prp.U_Layer.Value > layerId && prp.U_Layer.Value <= nextLayerId)
                .Select(prp => prp.U_Count.Value)
                .ToList()
                .ForEach(maxPackLayer => maxPackSize = maxPackSize * maxPackLayer);

            return maxPackSize.Value;
        }
        /// <summary>
        /// Layer 0 reads the header description; any other layer must exist among the details, or
        /// First throws InvalidOperationException.
        /// </summary>
        protected string GetDescription(int layerId)
        {
            string result = "";
            if (layerId == 0)
            {
                result = packagingInstructionModel.U_Description;
            }
            else
            {
                result = packagingInstructionModel.InstructionDetails.First(prp => prp.U_Layer == layerId).U_Description;
            }

            return result;
        }
        /// <summary>
        /// Only changes the in-memory model; saving the status is left to the caller.
        /// </summary>
        protected void DoFinishSU(TransactionStorageUnitHierarchy suModel)
        {
            suModel.U_LayerStatus = "F";
        }
        /// <summary>
        /// Hook for derived classes to build a parent storage unit for a child; the base does
        /// nothing.
        /// </summary>
        protected virtual void PreparingParentSUHierarchy(TransactionStorageUnitHierarchy childSUModel) { }
        /// <summary>
        /// Entry point overridden by concrete packaging processes; the base implementation does
        /// nothing.
        /// </summary>
        public virtual void Execute() { }
    }
}

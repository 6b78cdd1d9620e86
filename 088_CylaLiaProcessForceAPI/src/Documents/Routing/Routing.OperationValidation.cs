/*
 * Holds the operation-level logic of the Routing document. It fills display-only fields on
 * operation lines: each name comes from a single lookup query, and each overlay sequence is read
 * from a sibling line. It checks sequences and default resources, clears broken overlay references
 * and generates a new document code. Get* helpers collect positions of child rows for one
 * operation by moving each collection's current line with SetCurrentLine, and Delete* helpers take
 * those ascending positions and remove the rows from the highest down.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CylaLia.Core.DI.Attributes;
using CylaLia.Core.Translations;
using CylaLia.ProcessForce.API.Core;
using static CylaLia.ProcessForce.API.Queries.Query;
using SAPbouiCOM;


#pragma warning disable CS0168
#pragma warning disable 162

namespace CylaLia.ProcessForce.API.Documents.Routing
{
	partial class Routing : UDOBean, IRouting
    {
        public override void FillAllUserDataSource(Form frm)
        {
            try
            {
                // Names are fetched once for all distinct codes, so the loop makes no per-line
                // query; a code missing from the result gets an empty name rather than throwing.
                Dictionary<string, string> routingOperationNames = GetRoutingOperationNames();
                foreach (IRoutingOperations routingOperation in
                    Operations.Where(p => !string.IsNullOrEmpty(p.U_OprCode)))
                {
                    (routingOperation as RoutingOperations).DS_OprName =
                        string.IsNullOrEmpty(routingOperation.U_OprCode) ||
                        !routingOperationNames.ContainsKey(routingOperation.U_OprCode)
                            ? ""
                            : routingOperationNames[routingOperation.U_OprCode];
                }

                foreach (IRoutingOperations routingOperation in Operations.Where(p =>
                    !string.IsNullOrEmpty(p.U_OprCode)))
                {
                    // U_OprOverlayId points at another line's U_LineNum, and that line's
                    // U_OprSequence is shown. Example: overlay id 3 and the line with U_LineNum 3
                    // has sequence 20, giving "20"; id 0 or no matching line gives an empty
                    // string.
                    if (routingOperation.U_OprOverlayId == 0)
                        (routingOperation as RoutingOperations).DS_OperationOverlaySequence = string.Empty;
                    else
                        (routingOperation as RoutingOperations).DS_OperationOverlaySequence =
                            Operations.FirstOrDefault(p => p.U_LineNum == routingOperation.U_OprOverlayId) != null
                                ? Operations.FirstOrDefault(p => p.U_LineNum == routingOperation.U_OprOverlayId)
                                    .U_OprSequence
                                    .ToString()
                                : string.Empty;
                }
            }
            catch (Exception e)
            {
                // The error is registered for display and then rethrown, so the caller still sees
                // the failure.
                CylaLia.Core.Exceptions.ExceptionHandler.RegisterMessage(e.ToString(), false);
                throw;
            }
        }

        /// <summary>
        /// Returns a map from operation code to name, built from one query over the distinct
        /// non-empty codes; with no codes it returns an empty map without querying.
        /// </summary>
        private Dictionary<string, string> GetRoutingOperationNames()
        {

            IEnumerable<string> operationCodes =
                Operations.Where(p => !string.IsNullOrEmpty(p.U_OprCode)).Select(k => k.U_OprCode).Distinct();

            if (!operationCodes.Any())
                return new Dictionary<string, string>();

            Dictionary<string, string> resulDict = new Dictionary<string, string>();

            using (var rs = Queries.Query.TechnologyQueries.GetRoutingOperationNames(Token, operationCodes))
            {
                var fields = rs.Fields;
                var F1 = fields.Item(0);
                var F2 = fields.Item(1);
                for (int i = 0; i < rs.RecordCount; i++)
                {
                    // The second column is the key and the first the value, because
                    // FillAllUserDataSource looks names up by code; Add throws if the result
                    // repeats a code.
                    resulDict.Add(F2.Value, F1.Value);
                    rs.MoveNext();
                }
            }
            return resulDict;
        }

        /// <summary>
        /// True when no two coded operations share U_OprSequence; lines without a code are ignored.
        /// Example: sequences 10, 20, 20 give false.
        /// </summary>
        private bool ValidateOperationUniqueSequence()
        {
            return !Operations.Where(k => !string.IsNullOrEmpty(k.U_OprCode)).GroupBy(p => p.U_OprSequence)
                .Select(
                    u => new { Sequence = u.Key, Count = u.Count() })
                .Any(p => p.Count > 1);
        }

        private bool ValidateOperationCodes()
        {
            return true;
        }

        private bool ValidateOperationPropertyCodes()
        {
            return true;
        }

        private bool ValidateOperationResourceCodes()
        {
            return true;
        }

        private bool ValidateResourcesForOperation()
        {
            // Only rows that IsRowFilled accepts are checked; with none at all the routing is
            // rejected with an exception.
            IRoutingOperations[] operationsWithResources = Operations.Where(p => (p as RoutingOperations).IsRowFilled()).ToArray();
            
            if (operationsWithResources.Count() == 0)
                throw new UDOException(
                  Translation.GetTranslatedMessage("CT_PF_ORTG_OperationExists"), "Routing");

            foreach (IRoutingOperations oper in operationsWithResources )
            {
                // Each operation, matched by U_RtgOprCode, needs at least one default resource
                // with a code that is not a tool.
                if (OperationResources.Count(
                        p =>
                            p.U_RtgOprCode == oper.U_RtgOprCode && !string.IsNullOrEmpty(p.U_RscCode) &&
                            p.U_RscType != Enumerators.ResourceType.Tool && p.U_IsDefault == "Y") == 0)
                    throw new UDOException(
                        Translation.GetTranslatedMessage("CT_PF_ORTG__DefaultResourceCount",
                            oper.U_OprCode, oper.U_OprSequence), "Routing");
                // A default tool with no machine code is rejected; tools tied to a machine are
                // allowed.
                if (OperationResources.Count(
                        p =>
                            p.U_RtgOprCode == oper.U_RtgOprCode && !string.IsNullOrEmpty(p.U_RscCode) &&
                            p.U_RscType == Enumerators.ResourceType.Tool && p.U_IsDefault == "Y" && string.IsNullOrEmpty(p.U_MachineCode)) > 0)
                    throw new UDOException(
                        Translation.GetTranslatedMessage("CT_PF_Routing_Tool_Is_Default_WuthoutRelation",
                            oper.U_OprCode, oper.U_OprSequence), "Routing");
            }
            // Failures surface only as exceptions, so reaching here means all operations passed.
            return true;
        }

        private bool ValidateOperationResourcePropertyCodes()
        {
            for (int i = 0; i < OperationResourceProperties.Count - 1; i++)
            {
                // Moving the current line makes U_PrpCode read row i; the method returns false at
                // the first empty property code.
                OperationResourceProperties.SetCurrentLine(i);
                if (string.IsNullOrEmpty(OperationResourceProperties.U_PrpCode))
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Clears overlay settings that no longer point at a real operation; lines with an overlay
        /// id below 1 are skipped. With no overlay code, the id and quantity are reset to 0. With a
        /// code that no operation has together with the referenced line number, the code is also
        /// cleared.
        /// </summary>
        public void ValidateOperationOverlaY()
        {
            try
            {
                foreach (IRoutingOperations routingOperation in Operations.Where(p => p.U_OprOverlayId >= 1))
                {
                    if (string.IsNullOrEmpty(routingOperation.U_OprOverlayCode))
                    {
                        routingOperation.U_OprOverlayId= 0;
                        routingOperation.U_OprOverlayQty = 0;
                    }
                    else if (
                        Operations.Count(
                            p =>
                                p.U_OprCode == routingOperation.U_OprOverlayCode &&
                                p.U_LineNum == routingOperation.U_OprOverlayId) <=
                        0)
                    {
                        routingOperation.U_OprOverlayId = 0;
                        routingOperation.U_OprOverlayQty = 0;
                        routingOperation.U_OprOverlayCode = string.Empty;
                    }
                }
            }
            catch (Exception e)
            {
                CylaLia.Core.Exceptions.ExceptionHandler.RegisterMessage(e.ToString(), false);
                throw;
            }
        }

        private string GenerateCode()
        {
            // The new code depends on the table name and the current Token.
            return new CylaLia.Core.DI.Tools.CodeGenerator(this.TableName).GenerateCode(Token);
        }

        /// <summary>
        /// Collects positions of operation property rows for one operation; -1 means no operation
        /// and gives an empty list. The current line is left on the last row scanned.
        /// </summary>
        private List<int> GetOperationProperties(string rtgCode, int rtgOprCode)
        {
            List<int> toRet = new List<int>();
            if (rtgOprCode == -1)
                return toRet;
            for (int i = 0; i < OperationProperties.Count; i++)
            {
                OperationProperties.SetCurrentLine(i);
                if (OperationProperties.U_RtgOprCode == rtgOprCode)
                    toRet.Add(i);
            }
            return toRet;
        }


        /// <summary>
        /// Unlike properties, resource rows must match both the routing code and the operation
        /// code.
        /// </summary>
        private List<int> GetOperationResources(string rtgCode, int rtgOprCode)
        {
            List<int> toRet = new List<int>();
            if (rtgOprCode == -1)
                return toRet;
            for (int i = 0; i < OperationResources.Count; i++)
            {
                OperationResources.SetCurrentLine(i);
                if (OperationResources.U_RtgCode == rtgCode && OperationResources.U_RtgOprCode == rtgOprCode)
                    toRet.Add(i);
            }
            return toRet;
        }

        /// <summary>
        /// Both the operation and the resource key must match; -1 in either gives an empty list.
        /// </summary>
        private List<int> GetResourceProperties(string rtgCode, int rtgOprCode, int rtgOprRscCode)
        {
            List<int> toRet = new List<int>();
            if (rtgOprCode == -1 || rtgOprRscCode == -1)
                return toRet;
            for (int i = 0; i < OperationResourceProperties.Count; i++)
            {
                OperationResourceProperties.SetCurrentLine(i);
                if (OperationResourceProperties.U_RtgOprCode == rtgOprCode &&
                    OperationResourceProperties.U_RtgOprRscCode == rtgOprRscCode)
                    toRet.Add(i);
            }
            return toRet;
        }

        private void DeleteOperationProperties(List<int> oprPrpLineNo)
        {
            if (oprPrpLineNo.Count == 0)
                return;
            // The Get* helpers return ascending positions, so reversing deletes the highest first;
            // deleting a lower row first would shift the later ones and remove the wrong rows.
            // Example: [1, 4] deletes 4 then 1. The caller's list is reversed in place.
            oprPrpLineNo.Reverse();
            for (int i = 0; i < oprPrpLineNo.Count; i++)
                OperationProperties.DelRowAtPos(oprPrpLineNo[i]);
        }

        private void DeleteOperationResources(List<int> oprRscLineNo)
        {
            if (oprRscLineNo.Count == 0)
                return;
            // Reversed for the same reason as in DeleteOperationProperties, so earlier deletions
            // do not shift later positions.
            oprRscLineNo.Reverse();
            for (int i = 0; i < oprRscLineNo.Count; i++)
                OperationResources.DelRowAtPos(oprRscLineNo[i]);
        }

        private void DeleteResourceProperties(List<int> rscPrpLineNo)
        {
            if (rscPrpLineNo.Count == 0)
                return;
            // Reversed in place so resource property rows are removed from the highest position
            // down.
            rscPrpLineNo.Reverse();
            for (int i = 0; i < rscPrpLineNo.Count; i++)
				OperationResourceProperties.DelRowAtPos(rscPrpLineNo[i]);
        }
    }
}

/*
 * When a row's resource code changes, the handler loads that resource and rebuilds the row from
 * it. The row gets a fresh operation-resource counter. Property lines that the parent operation
 * holds under the row's old counter are deleted, and the resource's properties are copied in under
 * the new counter. The parent's ChangingFromUdo flag is raised during the rebuild and lowered in a
 * finally block. Sibling rows whose machine code named the previous resource code are repointed to
 * the new one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Core.Factory;
using CylaLia.ProcessForce.API.Enumerators;
using CylaLia.ProcessForce.API.Exceptions;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.ProcessForce.API.Documents.Operation
{
    internal partial class OperationResources : ChildBeans, IOperationResources
    {
        private void OperationResources_U_RscCodeChanged(object sender, EventArgs e)
        {
            // The previous code is taken and the field is cleared before any early return, so an
            // empty or rejected new code still discards it.
            var rewriteOldResourceCode = oldResourceCode;
            oldResourceCode = string.Empty;
            // The old counter is captured before it is reassigned below, because it is needed to
            // find and delete this row's existing property lines.
            var OldOprRscCode= U_OprRscCode;
            if (string.IsNullOrEmpty(U_RscCode)) return;
            var resource = (Resource.IResource) UdoFactoryClass.CreateDocument(Token, ObjectTypes.Resource);
            try
            {
                // A non-zero lookup result or an exception ends the handler here and leaves the
                // row's other fields and properties unchanged.
                if (resource.GetByRscCode(U_RscCode) != 0) return;
            }
            catch
            {
                return;
            }

            try
            {
                ((Operation) BaseUdo).ChangingFromUdo=true;
                // The scan includes this row's own current counter, so the new value is above it.
                // For example, counters 0, 2 and 5 give 6.
                U_OprRscCode = getMaxNotUsedOprRscCode() + 1;
                if (OldOprRscCode != 0)
                    RemoveAllResourcePropertiesWith(OldOprRscCode);
                var baseDoc = (IOperation) BaseUdo;
                U_QueueTime = resource.U_QueueTime;
                U_RunRate = resource.U_RunRate;
                U_RunTime = resource.U_RunTime;
                U_SetupTime = resource.U_SetupTime;
                U_StockTime = resource.U_StockTime;
                U_StockRate = resource.U_StockRate;
                U_SetupRate = resource.U_SetupRate;
                // These two values are set through backing fields rather than properties, so the
                // property setters do not run for them.
                _u_QueueRate = resource.U_QueueRate;
                _u_IsDefault = "N";
                U_CycleCap = resource.U_CycleCap;
                U_HasCycles = resource.U_HasCycles;
                U_RscType = resource.U_RscType;
                U_IssueType = resource.U_IssueMthd;
                U_MachineCode = string.Empty;
                U_Remarks = resource.U_Remarks;
                U_Project = resource.U_Project;
                U_OcrCode = resource.U_OcrCode;
                U_OcrCode2 = resource.U_OcrCode2;
                U_OcrCode3 = resource.U_OcrCode3;
                U_OcrCode4 = resource.U_OcrCode4;
                U_OcrCode5 = resource.U_OcrCode5;
                for (var propertyIndex = 0; propertyIndex < resource.Properties.Count; propertyIndex++)
                {
                    resource.Properties.SetCurrentLine(propertyIndex);

                    if (!string.IsNullOrEmpty(resource.Properties.U_PrpCode))
                    {
                        // A line whose property code is blank is reused, so the first copied
                        // property fills an empty starting line rather than being added after it.
                        if (!string.IsNullOrEmpty(baseDoc.OperationResourceProperties.U_PrpCode))
                            baseDoc.OperationResourceProperties.Add();

                        baseDoc.OperationResourceProperties.U_OprRscCode = U_OprRscCode;
                        baseDoc.OperationResourceProperties.U_PrpCode = resource.Properties.U_PrpCode;
                        baseDoc.OperationResourceProperties.U_PrpConType = resource.Properties.U_PrpConType;
                        baseDoc.OperationResourceProperties.U_PrpConValue = resource.Properties.U_PrpConValue;
                        baseDoc.OperationResourceProperties.U_WordCode = resource.Properties.U_WordCode;
                        baseDoc.OperationResourceProperties.U_Remarks = resource.Properties.U_Remarks;
                        baseDoc.OperationResourceProperties.U_PrpConValueTo = resource.Properties.U_PrpConValueTo;
                        baseDoc.OperationResourceProperties.U_UnitOfMeasure = resource.Properties.U_UnitOfMeasure;
                        baseDoc.OperationResourceProperties.U_WordCode = resource.Properties.U_WordCode;
                        baseDoc.OperationResourceProperties.U_Remarks = resource.Properties.U_Remarks;
                        // Only user fields that exist on the target line are copied. A failure on
                        // any one field is swallowed so that the rest still copy.
                        foreach (var UDFName in resource.Properties.UDFItems.getUDFNames())
                            try
                            {
                                if (baseDoc.OperationResourceProperties.UDFItems.getUDFNames().Contains(UDFName))
                                    baseDoc.OperationResourceProperties.UDFItems.Item(UDFName).Value =
                                        resource.Properties.UDFItems.Item(UDFName).Value;
                            }
                            catch
                            {
                            }
                    }
                }
                if (!string.IsNullOrEmpty(rewriteOldResourceCode))
                {

                    // The backing field is written directly here, which again bypasses the
                    // property setter.
                    foreach (var operationResource in ((Operation) (BaseUdo)).OperationResources.Where(p => p.U_MachineCode == rewriteOldResourceCode))
                    {
                        ((OperationResources) operationResource)._u_MachineCode =
                            U_RscCode;
                    }
                }
            }
            finally
            {
                ((Operation) BaseUdo).ChangingFromUdo=false;
            }
        }

        /// <summary>
        /// The method deletes the first matching line and then restarts the scan from index zero
        /// through recursion, because a deletion shifts later lines down. It stops when a full pass
        /// finds no match, so the recursion depth equals the number of matching lines.
        /// </summary>
        private void RemoveAllResourcePropertiesWith(int OperResCode)
        {
            var baseDoc = (IOperation) BaseUdo;
            for (var propertyIndex = 0; propertyIndex < baseDoc.OperationResourceProperties.Count; propertyIndex++)
            {
                baseDoc.OperationResourceProperties.SetCurrentLine(propertyIndex);

                if (OperResCode == baseDoc.OperationResourceProperties.U_OprRscCode)
                {
                    baseDoc.OperationResourceProperties.DelRowAtPos(propertyIndex);
                    RemoveAllResourcePropertiesWith(OperResCode);
                    return;
                }
            }
        }

        // Calculate the max Not used Operation Routing Resource Code counter
        public int getMaxNotUsedOprRscCode()
        {
            var list = new List<int>();
            // Every row is scanned, including this one. With no rows the result is 0, so the first
            // counter handed out is 1.
            foreach (OperationResources operRes in MasterBean.Childs)
            {
                list.Add(operRes.U_OprRscCode);
            }

            return list.Count == 0 ? 0 : list.Max();
        }

        /// <summary>
        /// A row counts as filled only when its resource code is non-empty. Its other fields are
        /// not checked.
        /// </summary>
        public override bool IsRowFilled()
        {
            if (!string.IsNullOrEmpty(U_RscCode))
                return true;
            return false;
        }

        protected delegate void BeforeFieldChange(string new_value, out bool cancel);
    }
}
